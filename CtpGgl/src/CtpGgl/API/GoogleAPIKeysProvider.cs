using System.Configuration;
using CtpGgl.Interface;

namespace CtpGgl.API
{
    /// <summary>
    /// Gives the key of the appSettings entry GoogleAPIKey in the program's config file.
    /// </summary>
    public class GoogleAPIKeysProvider : IKeyProvider
    {
        public string GetKey()
        {
            return ConfigurationManager.AppSettings["GoogleAPIKey"];
        }
    }
}
