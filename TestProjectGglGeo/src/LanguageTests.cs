/*
 * Tests for GoogleLangAPI that only look for fragments of the JSON text it returns, such as
 * translatedText, language and responseStatus, instead of parsing it.
 */
using Bralania.Util.Google.Language;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace TestProjectGglGeo
{
    [TestClass]
    public class LanguageTests
    {
        [TestMethod]
        public void TranslateTextReturnsTheServiceJson()
        {
            StringAssert.Contains(GoogleLangAPI.TranslateText("hello world", "en|de"), "\"translatedText\":\"hallo welt\"");
            StringAssert.Contains(GoogleLangAPI.TranslateText("hello world", "en|xx"), "\"responseStatus\":400");
        }

        [TestMethod]
        public void DetectLangReturnsTheServiceJson()
        {
            StringAssert.Contains(GoogleLangAPI.DetectLang("bonjour le monde"), "\"language\":\"fr\"");
        }

        [TestMethod]
        public void EveryPairAndLanguageIsAccepted()
        {
            // Both validators are expected to accept anything, including an unknown code, a null
            // and an empty string.
            GoogleLangAPI api = new GoogleLangAPI();
            Assert.IsTrue(api.IsValidPair("xx", null));
            Assert.IsTrue(api.IsValidLang(""));
        }
    }
}
