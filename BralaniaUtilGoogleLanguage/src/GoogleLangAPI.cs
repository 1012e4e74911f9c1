using System;
using System.Linq;
using System.Web;

namespace Bralania.Util.Google.Language 
{
    public class GoogleLangAPI : WebUtil
    {
        /// <summary>
        /// Requests are built by appending "?v=1.0&amp;q=..." to these URLs, so they must not
        /// already hold a query string.
        /// </summary>
        public static string GOOGLE_LANG_TRANSLATE_URL = "http://ajax.googleapis.com/ajax/services/language/translate";
        public static string GOOGLE_LANG_DETECT_URL = "http://ajax.googleapis.com/ajax/services/language/detect";
        /// <summary>
        /// Nothing in this class enforces this limit; longer text is sent unchanged.
        /// </summary>
        public static int GOOGLE_LANG_TEXT_MAXLENGTH = 500;

        public static string[] availibleLang;

        /// <summary>
        ///  Gets the json string.
        /// </summary>
        /// <param name="text">Text input to translate language.</param>
        /// <param name="langPair">Language pair for the translation.</param>
        public static string TranslateText(string text, string langPair)
        {
            // Only the text is URL-encoded; langPair goes into the query as given, so a pair
            // holding '&', '#' or spaces would alter the request.
            text = HttpUtility.UrlEncode(text);
            string realUrl = GOOGLE_LANG_TRANSLATE_URL + "?v=1.0&q="+text+"&langpair="+langPair;
            return WebRequest(realUrl);
        }

        /// <summary>
        /// Detect the given text's language.
        /// </summary>
        /// <param name="text">detect text</param>
        /// <returns>Json string.</returns>
        public static string DetectLang(string text)
        {
            text = HttpUtility.UrlEncode(text);
            string realUrl = GOOGLE_LANG_DETECT_URL+"?v=1.0&q=" +text;
            return WebRequest(realUrl);
        }

        public System.Boolean IsValidPair(System.String from, System.String to)
        {
            return true;
        }

        /// <summary>
        /// Accepts every code, including null and empty strings.
        /// </summary>
        public System.Boolean IsValidLang(System.String lang)
        {
            return true;
        }
    }
}
