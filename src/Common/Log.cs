/*
 * Appends log lines to text files named after a level prefix and a caller-supplied name. Every
 * static writer goes through the shared Instance to GetFullPath. That method picks the folder from
 * the first non-empty setting among LogDir, LogDirWeb and LogDirApp, and creates the folder if it
 * is missing. Each write appends the message, a date label and the current time, then CRLF. Any
 * exception, including one from the path lookup, is swallowed, so logging never reaches the
 * caller.
 */
using System;
using System.IO;

namespace ClientCommonDLL.Common
{

    /// <summary>
    /// 2012-09-27新增日志类
    /// 写日志的操作统一由此文件。
    /// </summary>
    public class Log
    {

        /// <summary>
        /// Reads the application setting on every access, so a changed config value is used on the
        /// next write.
        /// </summary>
        public string LogDir
        {
            get
            {
                return System.Configuration.ConfigurationManager.AppSettings["LogDir"];
            }
        }

        public string LogDirWeb
        {
            get
            {
                return System.Configuration.ConfigurationManager.AppSettings["LogDirWeb"];
            }
        }

        public string LogDirApp
        {
            get
            {
                return System.Configuration.ConfigurationManager.AppSettings["LogDirApp"];
            }
        }


        /// <summary>
        /// The first non-empty setting wins, in the order LogDir, LogDirWeb, LogDirApp. With LogDir
        /// "logs" and name "ERROR_Order.txt" the result is "logs\ERROR_Order.txt". A name such as
        /// "sub\x.txt" also gets its "sub" folder created. With no setting, the bare name is
        /// returned, which resolves against the process's current directory.
        /// </summary>
        public string GetFullPath(string name)
        {
            string fullPath = name;
            if (!string.IsNullOrEmpty(LogDir))
            {
                fullPath = System.IO.Path.Combine(LogDir, name);
                string path = System.IO.Path.GetDirectoryName(fullPath);
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            else if (!string.IsNullOrEmpty(LogDirWeb))
            {
                // Maps the web-relative folder through the current HTTP request. Outside a request
                // HttpContext.Current is null, and the resulting exception is caught by the
                // writing methods.
                fullPath = System.IO.Path.Combine(System.Web.HttpContext.Current.Server.MapPath(LogDirWeb), name);
                string path = System.IO.Path.GetDirectoryName(fullPath);
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            else if (!string.IsNullOrEmpty(LogDirApp))
            {
                // Puts LogDirApp under the application base directory first, then appends the file
                // name.
                fullPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogDirApp);
                fullPath = System.IO.Path.Combine(fullPath, name);
                string path = System.IO.Path.GetDirectoryName(fullPath);
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            return fullPath;
        }

        private static Log _log;

        /// <summary>
        /// Created on first access. Log has no fields, so every instance resolves paths the same
        /// way.
        /// </summary>
        public static Log Instance
        {
            get {
                if (_log == null)
                {
                    _log = new Log();
                }
                return _log; 
            }
        }

        /// <summary>
        /// File name "ERROR_" + name + ".txt". AppendAllText creates the file if it is missing; the
        /// empty catch drops any I/O or path failure.
        /// </summary>
        public static void ERROR(string name, string msg)
        {
            try
            {
                string fullPath = Instance.GetFullPath("ERROR_" + name + ".txt");

                File.AppendAllText(fullPath, string.Format("{0} 日期:{1} \r\n", msg, DateTime.Now));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps with the "WARN_" prefix.
        /// </summary>
        public static void WARN(string name, string msg)
        {
            try
            {
                string fullPath = Instance.GetFullPath("WARN_" + name + ".txt");

                File.AppendAllText(fullPath, string.Format("{0} 日期:{1} \r\n", msg, DateTime.Now));
            }
            catch
            {
            }
        }

        public static void INFO(string name, string msg)
        {
            try
            {
                string fullPath = Instance.GetFullPath("INFO_" + name + ".txt");

                File.AppendAllText(fullPath, string.Format("{0} 日期:{1} \r\n", msg, DateTime.Now));
            }
            catch
            {
            }
        }

        public static void DEBUG(string name, string msg)
        {
            try
            {
                string fullPath = Instance.GetFullPath("DEBUG_" + name + ".txt");

                File.AppendAllText(fullPath, string.Format("{0} 日期:{1} \r\n", msg, DateTime.Now));
            }
            catch
            {
            }
        }






        /// <summary>
        /// Same append pattern as the level methods, with the "IP_die_" prefix; IP_alive below uses
        /// "IP_alive_".
        /// </summary>
        public static void IP_die(string name, string msg)
        {
            try
            {
                string fullPath = Instance.GetFullPath("IP_die_" + name + ".txt");

                File.AppendAllText(fullPath, string.Format("{0} 日期:{1} \r\n", msg, DateTime.Now));
            }
            catch
            {
            }
        }

        public static void IP_alive(string name, string msg)
        {
            try
            {
                string fullPath = Instance.GetFullPath("IP_alive_" + name + ".txt");

                File.AppendAllText(fullPath, string.Format("{0} 日期:{1} \r\n", msg, DateTime.Now));
            }
            catch
            {
            }
        }
    }
}
