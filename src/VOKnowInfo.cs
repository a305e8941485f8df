namespace ClientCommonDLL
{
    public class VOKnowInfo
    {
        public VOKnowInfo()
        {
            // Starts at 6000 until the server's value replaces it; nothing here limits the range.
            CheckTimerInterval = 6000;
        }

        /// <summary>
        /// 获取所在QQ群
        /// </summary>
        public string QQGroup { get; set; }

        /// <summary>
        /// 获取所在最后机器代号
        /// </summary>
        public string LastMachineCode { get; set; }
        /// <summary>
        /// 获取返回结果
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 获取检查间隔
        /// </summary>
        public int CheckTimerInterval { get; set; }

        /// <summary>
        /// 获取语音信息
        /// </summary>
        public string VoiceMsg { get; set; }

    }
}
