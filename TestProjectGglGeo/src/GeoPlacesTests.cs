/*
 * Integration tests that call the geocoding and places services through Geocoder and Searcher and
 * check the decoded answers. A setup and cleanup pair swaps the current culture around each test.
 * The places tests read their key through GoogleAPIKeysProvider, so they depend on the test
 * config's GoogleAPIKey entry.
 */
using System.Globalization;
using System.Linq;
using CtpGgl.API;
using CtpGglGeo.Const;
using CtpGglGeo.Core;
using CtpGglGeo.Ggl;
using CtpGglPlaces;
using CtpGglPlaces.Core;
using CtpGglPlaces.Impl;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValraTix.Impl;

namespace TestProjectGglGeo
{
    [TestClass]
    public class GeoPlacesTests
    {
        /// <summary>
        /// The culture in force before the test, which Restore puts back so later tests do not run
        /// in de-DE.
        /// </summary>
        private CultureInfo culture;

        /// <summary>
        /// Runs each test where a comma is the decimal separator, which the requests must not use.
        /// </summary>
        [TestInitialize]
        public void UseGerman()
        {
            culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        }

        [TestCleanup]
        public void Restore()
        {
            CultureInfo.CurrentCulture = culture;
        }

        [TestMethod]
        public void GeocodesAnAddressIntoPositions()
        {
            // The address already uses plus signs for spaces because Geocoder puts it into the
            // query without escaping it.
            GeoResult result = new Geocoder().GetGeoResult(new SpotInfo { Address = "Doyers+St,+New+York" });
            // AreSame holds because GeoResultStatus.Of returns the shared static instance for a
            // known key.
            Assert.AreSame(GeoResultStatus.OK, result.Status);
            Assert.AreEqual("13 Doyers St, New York, NY 10013, USA", result.Results.Single().FormattedAddress);
            // SpotLatLng takes longitude first, so -73.998147 is Lng; Equals compares both doubles
            // exactly.
            Assert.AreEqual(new SpotLatLng(-73.998147, 40.714246), result.Results[0].Geometry.Location);
        }

        [TestMethod]
        public void GeocodesAPositionInReverse()
        {
            // No Address is set, so Geocoder takes the latlng branch and writes "37.42,-122.08",
            // latitude first.
            GeoResult result = new Geocoder().GetGeoResult(new SpotInfo { LatLng = new SpotLatLng(-122.08, 37.42) });
            Assert.AreSame(GeoResultStatus.OK, result.Status);
            Assert.AreEqual("1600 Amphitheatre Parkway, Mountain View, CA 94043, USA", result.Results[0].FormattedAddress);
        }

        [TestMethod]
        public void FindsPlacesWithinTheRadiusNearestFirst()
        {
            // Sensor keeps its default of false, so Common appends sensor=false.
            SearchUrlParameter parameter = new SearchUrlParameter
            {
                KeyProvider = new GoogleAPIKeysProvider(),
                Location = new GeoPointImpl(40.714728, -73.998672),
                Radius = 100
            };
            PlacesResult result = Searcher.GetPlaces(parameter, "json");
            Assert.AreEqual("OK", result.Status);
            CollectionAssert.AreEqual(new[] { "Nom Wah Tea Parlor", "Church of the Transfiguration" }, result.Results.Select(p => p.Name).ToArray());
            Assert.AreEqual("ref-nom-wah", result.Results[0].Reference);

            // Moving to 0,0 keeps the radius and key; an empty area comes back as status
            // ZERO_RESULTS, not as an exception.
            parameter.Location = new GeoPointImpl(0, 0);
            Assert.AreEqual("ZERO_RESULTS", Searcher.GetPlaces(parameter, "json").Status);
        }

        [TestMethod]
        public void GivesAPlacesDetailsByReference()
        {
            DetailUrlParameter parameter = new DetailUrlParameter { KeyProvider = new GoogleAPIKeysProvider(), Reference = "ref-nom-wah" };
            Place place = Searcher.GetDetail(parameter, "json").Result;
            Assert.AreEqual("Nom Wah Tea Parlor", place.Name);
            Assert.AreEqual("(212) 962-6047", place.FormattedPhoneNumber);
            Assert.AreEqual("13 Doyers St, New York, NY 10013, USA", place.FormattedAddress);

            // An unknown reference must give a status and a null Result, not an exception.
            parameter.Reference = "no-such-place";
            DetailResult unknown = Searcher.GetDetail(parameter, "json");
            Assert.AreEqual("NOT_FOUND", unknown.Status);
            Assert.IsNull(unknown.Result);
        }
    }
}
