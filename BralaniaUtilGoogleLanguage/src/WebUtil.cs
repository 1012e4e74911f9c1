using System.Net;

namespace Bralania.Util
{
    /// <summary>
    /// HTTP helper shared by the web service clients.
    /// </summary>
    public class WebUtil
    {
        /// <summary>
        /// Sends a GET to the url and returns the response body as a string.
        /// </summary>
        public static string WebRequest(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
