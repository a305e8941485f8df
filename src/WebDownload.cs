using System;
using System.Net;

namespace ClientCommonDLL
{
    public class WebDownload : WebClient{
        private int _timeout;
        private CookieContainer cookieContainer;//cookie容器

        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }


        /// <summary>
        /// cookie
        /// </summary>
        public string Set_Cookie = "";

        /// <summary>
        /// 初始化
        /// </summary>
        public WebDownload()
        {
            _timeout = 300000;//过期时间为300秒，即5分钟
            cookieContainer = new CookieContainer();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public WebDownload(int timeout)
        {
            _timeout = timeout;
            cookieContainer = new CookieContainer();
        }

        /// <summary>
        /// 重载的GetWebRequest方法，自定义超时属性
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        protected override WebRequest GetWebRequest(Uri address)
        {
            // Every request made through this client gets the same timeout and this client's
            // current cookie container.
            WebRequest request = base.GetWebRequest(address);
            // Milliseconds; the parameterless constructor uses 300000, which is five minutes.
            request.Timeout = _timeout;//在 .NET Framework 中，该 Timeout 属性仅适用于同步请求。
            if (request is HttpWebRequest)
            {
                HttpWebRequest http = request as HttpWebRequest;
                http.CookieContainer = cookieContainer;
            }
            return request;
        }

        /// <summary>
        /// 获取响应信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            WebResponse response = null;
            try
            {
                response = base.GetWebResponse(request);
            }
            catch (WebException we)//http 错误状态码的异常处理
            {
                // An HTTP error status still returns a response, so its body can be read; a
                // WebException without a response is thrown on with its cause.
                HttpWebResponse resp = (HttpWebResponse)we.Response;
                if (resp == null)
                {
                    throw;
                }
                response = resp;
            }
            if (response != null)
            {
                // Keeps only the latest response's Set-Cookie header, overwriting the previous
                // value, and may become null when the header is absent.
                Set_Cookie = response.Headers.Get("Set-Cookie"); 
            }
            return response;
        }

        public CookieContainer Cookies
        {
            get { return cookieContainer; }
            // Replacing the container affects only requests created after the assignment.
            set { cookieContainer = value; }
        }
    }
}
