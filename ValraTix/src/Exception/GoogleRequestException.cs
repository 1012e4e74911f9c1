/*
 * Error raised by StaticGMap.Fetch that keeps the request URL; the inner exception is null for an
 * overlong URL and the WebException for a failed request.
 */
using System;

namespace ValraTix.Exception
{
    [Serializable]  
    public class GoogleRequestException: System.Exception
    {
        
        public GoogleRequestException(System.Exception innerException,string message,string URL):base(message,innerException)
        {
            this.URL = URL;
        }
        public string URL { get; set; }
    }
}
