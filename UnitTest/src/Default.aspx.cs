/*
 * Geocodes one hard-coded address on every page load and writes each formatted address the lookup
 * returns to the response. Page_Load calls TestGglGeo, which fills a SpotInfo, passes it to a
 * Geocoder and lists the results.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CtpGglGeo.Core;
using CtpGglGeo.Ggl;
using CtpGglGeo.Const;

namespace UnitTest
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            TestGglGeo();
        }

        private void TestGglGeo() {

            SpotInfo spot = new SpotInfo();
            spot.Address = "1600+Amphitheatre+Parkway,+Mountain+View,+CA";

            Geocoder gc = new Geocoder();
            GeoResult result = gc.GetGeoResult(spot);
            // If the status is anything other than OK, this test writes nothing to the page.
            if(GeoResultStatus.OK.Equals(result.Status)) {
                foreach(GeoObj o in result.Results) {
                    Response.Write(o.FormattedAddress + "<br>");
                }
            }
        }


    }
}
