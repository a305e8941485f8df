/*
 * Fetches a URL's body as UTF-8 text through WebDownload, using the cookie container from
 * CookieContainers.PublicCookieContainer, and returns the exception text instead of throwing on
 * failure.
 */
using System;
using System.Text;

namespace ClientCommonDLL
{
    public class HttpHelper
    {
        public static string GetUrl(string url)
        {
            return GetUrl(url, 120);
        }

        public static string GetUrl(string url, int timeoutSec)
        {
            string strWeb = "";
            try
            {
                // WebDownload takes milliseconds, so the 120-second default becomes 120000.
                using (var webC = new WebDownload(1000*timeoutSec))
                {
                    webC.Cookies = CookieContainers.PublicCookieContainer;
                    webC.Encoding = Encoding.GetEncoding("utf-8");
                    webC.Headers.Add("User-Agent", "velletix");
                    Byte[] data = webC.DownloadData(url);
                    strWeb = Encoding.UTF8.GetString(data);
                }
            }
            catch (Exception ex)
            {
                // The caller receives the exception text as the result string.
                strWeb = ex.ToString();
            }
            return strWeb;
        }
    }
}
