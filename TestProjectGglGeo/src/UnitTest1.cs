using Microsoft.VisualStudio.TestTools.UnitTesting;
using CtpGglGeo.Ggl;
using CtpGglGeo.Core;

namespace TestProjectGglGeo
{
    [TestClass]
    public class UnitTest1
    {
        public UnitTest1()
        {
        }

        private TestContext testContextInstance;

        /// <summary>
        ///現在のテストの実行についての情報および機能を
        ///提供するテスト コンテキストを取得または設定します。
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        #region JUnit Geocoding Example

        /// <summary>
        ///     Error Case 1 (in C#)
        ///     Arguments set Null
        /// </summary> 
        [TestMethod]
        public void TestErrorCase1()
        {
            Geocoder geocoder = new Geocoder();

            // The expected key comes from GeoResult.BlankResult itself, so the test follows any
            // change to that status.
            string expect = GeoResult.BlankResult.Status.Key;

            // A null SpotInfo must return the blank result rather than throw.
            string actual = geocoder.GetGeoResult(null).Status.Key;

            Assert.AreEqual(expect, actual);
        }

        /// <summary>
        ///     Error Case 2 (in C#)
        ///     Something invalid address
        /// </summary> 
        [TestMethod]
        public void TestErrorCase2()
        {
            Geocoder geocoder = new Geocoder();

            string expect = GeoResult.BlankResult.Status.Key;

            // An address that cannot be resolved must also map to the blank status.
            string actual = geocoder.GetGeoResult(new SpotInfo
            {
                Address = "There is no such place called wonderland~ Alice"
            }).Status.Key;

            Assert.AreEqual(expect, actual);
        }

        /// <summary>
        ///     Get Geographic Location example (in C#)
        ///     Converting an address into a geographic coordinate using
        ///     the Geocoder google map api service.
        /// </summary>
        [TestMethod]
        public void TestGeoLatlng()
        {
            Geocoder geocoder = new Geocoder();

            // The first argument is -122.08 and the second 37.42, so the constructor is given the
            // longitude first; Assert.AreEqual then needs SpotLatLng's Equals to match these exact
            // values.
            SpotLatLng expect = new SpotLatLng(-122.0829964, 37.421708);

            // Results[0] throws if the lookup returns no results, so an unresolved address fails
            // this test with an exception rather than an assertion.
            SpotLatLng actual = geocoder.GetGeoResult(new SpotInfo
            {
                Address = "1600+Amphitheatre+Parkway,+Mountain+View,+CA"
            }).Results[0].Geometry.Location;

            Assert.AreEqual(expect, actual);
        }

        #endregion
    }
}
