using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Bralania.Util;

namespace CtpGgl.API
{
    /// <summary>
    /// Reads a web service's JSON answer into a data contract type.
    /// </summary>
    internal static class JsonService
    {
        internal static T Get<T>(string url)
        {
            using (MemoryStream json = new MemoryStream(Encoding.UTF8.GetBytes(WebUtil.WebRequest(url))))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(json);
            }
        }
    }
}
