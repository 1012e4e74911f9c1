/*
 * Runs the Default page inside a hand-built HttpContext whose SimpleWorkerRequest writes the
 * response into a StringWriter. The test then compares the text the page wrote.
 */
using System.IO;
using System.Web;
using System.Web.Hosting;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace TestProjectGglGeo
{
    [TestClass]
    public class WebPageTests
    {
        [TestMethod]
        public void DefaultPageWritesTheGeocodedAddresses()
        {
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new SimpleWorkerRequest("/", Directory.GetCurrentDirectory(), "Default.aspx", "", output));
            new UnitTest._Default().ProcessRequest(context);
            // Flush moves the buffered response into the writer before it is read.
            context.Response.Flush();
            Assert.AreEqual("1600 Amphitheatre Parkway, Mountain View, CA 94043, USA<br>", output.ToString());
        }
    }
}
