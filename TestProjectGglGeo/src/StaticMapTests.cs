/*
 * Tests for the ValraTix static map classes. StaticGMap builds a request URL from its view
 * settings and linked markers and paths, and it can auto-fit or cluster them; Fetch downloads that
 * URL. GeoUtil's pixel math, GPath's point list and GBounds' box are also tested on their own. The
 * URLs are compared as exact strings, so the order of the parts matters: center, zoom, size,
 * maptype, sensor, markers, paths, and then the marker path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValraTix;
using ValraTix.Core;
using ValraTix.Exception;
using ValraTix.Impl;
using ValraTix.Plus;
using ValraTix.Util;

namespace TestProjectGglGeo
{
    [TestClass]
    public class StaticMapTests
    {
        private const string Base = "http://maps.google.com/maps/api/staticmap?";

        /// <summary>
        /// Sets the point and links the marker to the map in one call, and returns the marker as
        /// its own type, so a GMarkerPlus keeps its members.
        /// </summary>
        private static T Linked<T>(T marker, StaticGMap map, double lat, double lng) where T : GMarker
        {
            marker.Point = new GeoPointImpl(lat, lng);
            marker.SetMap(map);
            return marker;
        }

        [TestMethod]
        public void RequestUrlHoldsMapMarkersPathsAndMarkerPath()
        {
            // Width 800 is expected back as 640 in the size part, and the SATELITE type is
            // expected as maptype=satellite.
            StaticGMap map = new StaticGMap { Center = new GeoPointImpl(40.7, -74), Zoom = 14, Width = 800, Height = 300,
                MapType = ValraTix.Core.StaticMap.MapType.SATELITE, ShowMarkersPath = true, MarkersPathColor = "red", MarkersPathWeight = "2" };
            Linked(new GMarker { Label = "A", Color = "blue" }, map, 40.71, -74.01);
            // This marker has no label or color, so its part holds only its coordinates.
            Linked(new GMarker(), map, 40.72, -74.02);
            new GPath(new List<GeoPoint> { new GeoPointImpl(1, 2), new GeoPointImpl(3, 4) }) { Color = "green", FillColor = "white", Weight = "3" }.SetMap(map);

            // The URL is built under de-DE, so any number formatted with the current culture would
            // show a comma. The finally block restores the culture even if the assertion throws.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // With ShowMarkersPath, the last path joins the markers in the order they were
                // linked and uses MarkersPathColor and MarkersPathWeight.
                Assert.AreEqual(Base + "center=40.7,-74&zoom=14&size=640x300&maptype=satellite&sensor=false"
                    + "&markers=label:A|color:blue|40.71,-74.01&markers=40.72,-74.02&path=color:green|fillcolor:white|weight:3|1,2|3,4"
                    + "&path=color:red|weight:2|40.71,-74.01|40.72,-74.02", map.GoogleRequestUrl);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            // Without a center, both the URL and Fetch return null.
            map.Center = null;
            Assert.IsNull(map.GoogleRequestUrl);
            Assert.IsNull(map.Fetch());
        }

        [TestMethod]
        public void AutoFitCentresOnMarkersAndZoomsOneBelowTheFirstFitPlusDelta()
        {
            StaticGMap map = new StaticGMap { Width = 640, Height = 640, AutoFit = true };
            Linked(new GMarker(), map, 40.0, -74.0);
            Linked(new GMarker(), map, 40.1, -73.9);
            new GPath(new List<GeoPoint> { new GeoPointImpl(40.02, -73.98), new GeoPointImpl(40.08, -73.92) }).SetMap(map);

            // The center is the middle of the markers' box, 40.0 to 40.1 and -74.0 to -73.9.
            // Setting ZoomDelta to -2 moves the zoom from 11 to 9, so this first zoom used a delta
            // of 0.
            StringAssert.StartsWith(map.GoogleRequestUrl, Base + "center=40.05,-73.95&zoom=11&");
            map.ZoomDelta = -2;
            StringAssert.StartsWith(map.GoogleRequestUrl, Base + "center=40.05,-73.95&zoom=9&");
            // ZoomToFit rejects an empty item list.
            Assert.ThrowsExactly<ArgumentException>(() => GeoUtil.ZoomToFit(map, new List<IMapItem>()));
        }

        [TestMethod]
        public void FetchReturnsTheImageAndReportsFailures()
        {
            StaticGMap map = new StaticGMap { Center = new GeoPointImpl(40.7, -74), Zoom = 10, Width = 300, Height = 200 };
            using (Stream stream = map.Fetch())
            using (Image image = Image.FromStream(stream))
            {
                Assert.AreEqual(new Size(300, 200), image.Size);
            }

            // The failing download's WebException reaches the caller wrapped as the inner
            // exception of a GoogleRequestException.
            map.Width = 0;
            GoogleRequestException failed = Assert.ThrowsExactly<GoogleRequestException>(() => map.Fetch());
            Assert.IsInstanceOfType(failed.InnerException, typeof(System.Net.WebException));

            map.Width = 300;
            // With 120 markers the request is refused in a different way: the exception has no
            // inner exception and carries the URL that was built.
            for (int i = 0; i < 120; i++)
                Linked(new GMarker(), map, 40 + i / 1000.0, -74);
            GoogleRequestException tooLong = Assert.ThrowsExactly<GoogleRequestException>(() => map.Fetch());
            Assert.AreEqual(map.GoogleRequestUrl, tooLong.URL);
            Assert.IsNull(tooLong.InnerException);
        }

        [TestMethod]
        public void FetchBitmapDrawsMarkerTitles()
        {
            StaticGMapPlus map = new StaticGMapPlus { Center = new GeoPointImpl(40.7, -74), Zoom = 14, Width = 200, Height = 100 };
            GMarkerPlus marker = Linked(new GMarkerPlus { Title = "cv", TitleBrush = Brushes.Red }, map, 40.7, -74);
            using (Bitmap bitmap = map.FetchBitmap())
            {
                Assert.AreEqual(new Size(200, 100), bitmap.Size);
                // The pixel at 5,5 serves as the background. The marker's point equals Center, so
                // on a 200 by 100 map it sits at 100,50, and its title is searched for in the 20
                // by 15 box from there.
                Color background = bitmap.GetPixel(5, 5);
                bool titleDrawn = false;
                for (int x = 100; x < 120; x++)
                    for (int y = 50; y < 65; y++)
                        titleDrawn |= bitmap.GetPixel(x, y) != background;
                Assert.IsTrue(titleDrawn);
            }
        }

        [TestMethod]
        public void SimpleClusterKeepsTheRequestShortAndListsDroppedItems()
        {
            StaticGMap map = new StaticGMap { Center = new GeoPointImpl(40.7, -74), Zoom = 10, Width = 100, Height = 100, AutoFit = true };
            SimpleCluster cluster = new SimpleCluster();
            map.Cluster = cluster;
            for (int i = 0; i < 150; i++)
                Linked(new GMarker(), map, 40 + i / 1000.0, -74);

            string url = map.GoogleRequestUrl;
            // With a cluster set, the URL leaves out center and zoom and starts with size.
            StringAssert.StartsWith(url, Base + "size=100x100&sensor=false&markers=40,-74&markers=40.001,-74&");
            Assert.IsTrue(url.Length < 1960);
            // Splitting on & gives the base-and-size part, the sensor part and one part per
            // marker, so n markers give n+2 parts.
            Assert.AreEqual(url.Split('&').Length - 2, cluster.VisibleItems.Count);
            // Each of the 150 markers ends up in exactly one of the two lists.
            Assert.AreEqual(150, cluster.VisibleItems.Count + cluster.InvisibleItems.Count);
            Assert.IsTrue(cluster.InvisibleItems.Count > 0);
            Assert.ThrowsExactly<NotSupportedException>(() => new SimpleCluster().GetShortenUrl());
            map.Cluster = null;
            // Removing the cluster brings center back to the front of the URL.
            StringAssert.StartsWith(map.GoogleRequestUrl, Base + "center=");
        }

        [TestMethod]
        public void DistanceClusterMergesNearMarkersIntoNumberedMarkers()
        {
            StaticGMap map = new StaticGMap { Center = new GeoPointImpl(40.7, -74), Zoom = 14, Width = 640, Height = 640, ShowMarkersPath = true };
            DistanceCluster cluster = new DistanceCluster(20);
            map.Cluster = cluster;
            Linked(new GMarker { Label = "F" }, map, 40.71, -74.05);
            Linked(new GMarker { Label = "A" }, map, 40.7, -74);
            Linked(new GMarker { Label = "B" }, map, 40.7002, -74.0002);
            Linked(new GMarkerPlus { Label = "P" }, map, 40.69, -73.95);

            // A and B, 0.0002 degrees apart at zoom 14, become one blue marker labelled 2 at their
            // midpoint, 40.7001,-74.0001. F and P keep their labels, and the marker path runs
            // through the merged point.
            Assert.AreEqual(Base + "center=40.7,-74&zoom=14&size=640x640&sensor=false"
                + "&markers=label:F|40.71,-74.05&markers=label:2|color:blue|40.7001,-74.0001&markers=label:P|40.69,-73.95"
                + "&path=40.71,-74.05|40.7001,-74.0001|40.69,-73.95", map.GoogleRequestUrl);
            Assert.ThrowsExactly<NotSupportedException>(() => cluster.VisibleItems);
        }

        [TestMethod]
        public void PixelMathProjectsAndMeasuresOnTheMap()
        {
            // Longitude 180 maps to 536870912, and 0,0 maps to half of that on both axes.
            Assert.AreEqual(536870912, GeoUtil.LongToX(180));
            Assert.AreEqual(new PixelXY(268435456, 268435456), GeoUtil.GeoPointToXY(new GeoPointImpl(0, 0)));
            GeoPoint back = GeoUtil.XYToGeoPoint(GeoUtil.GeoPointToXY(new GeoPointImpl(40.7, -74)));
            Assert.AreEqual(40.7, back.Lat, 1e-5);
            Assert.AreEqual(-74, back.Lng, 1e-5);
            // Y grows southward, so a more northern latitude gives a smaller Y.
            Assert.IsTrue(GeoUtil.LatToY(60) < GeoUtil.LatToY(40));

            StaticGMap map = new StaticGMap { Center = new GeoPointImpl(40.7, -74), Zoom = 14, Width = 400, Height = 300 };
            GMarker centre = Linked(new GMarker(), map, 40.7, -74);
            // These helpers shift a coordinate by pixels at zoom 14. From the centre 200,150 on a
            // 400 by 300 map, this gives 300,150 for east and 200,200 for south.
            GMarker east = Linked(new GMarker(), map, 40.7, GeoUtil.adjustLngByPixel(-74, 100, 14));
            GMarker south = Linked(new GMarker(), map, GeoUtil.adjustLatByPixel(40.7, 50, 14), -74);
            Assert.AreEqual(new PixelXY(200, 150), centre.PixelXY);
            Assert.AreEqual(new PixelXY(300, 150), east.PixelXY);
            Assert.AreEqual(new PixelXY(200, 200), south.PixelXY);
            Assert.AreEqual(100, GeoUtil.CalculateDistance(centre.Point, east.Point, map));
            Assert.AreEqual(east.PixelXY, GeoUtil.CalculateRelativePixelXY(east.Point, map));
            // Its point is the centre, but DeltaPixelX moves where it is drawn by 100 pixels to
            // the right, onto east's pixel.
            GMarkerDelta shifted = new GMarkerDelta { Point = new GeoPointImpl(40.7, -74), DeltaPixelX = 100 };
            shifted.SetMap(map);
            Assert.AreEqual(east.PixelXY, ((GMarker)shifted).PixelXY);

            // The reverse mapping: pixel 300,150 gives back east's longitude and the centre
            // latitude.
            GeoPoint clicked = GeoUtil.CalculateGeoPointFromXY(map, 14, new PixelXY(300, 150));
            Assert.AreEqual(east.Point.Lng, clicked.Lng, 1e-6);
            Assert.AreEqual(40.7, clicked.Lat, 1e-6);
            // A marker that is not linked to a map has no PixelXY.
            Assert.IsNull(new GMarker { Point = new GeoPointImpl(1, 1) }.PixelXY);
            Assert.ThrowsExactly<ArgumentNullException>(() => GeoUtil.CalculateDistance(null, east.Point, map));
        }

        [TestMethod]
        public void GPathAddsEachPointOnceAndRemovesIt()
        {
            GPath path = new GPath(new List<GeoPoint>()) { Weight = "5" };
            path.AddPoint(new GeoPointImpl(1, 2));
            path.AddPoint(new GeoPointImpl(1, 2));
            path.AddPoint(new GeoPointImpl(3, 4));
            // A repeated point and a null are both skipped, and removing a point that is absent
            // does nothing.
            path.AddPoint(null);
            Assert.AreEqual("weight:5|1,2|3,4", path.GetUrl());
            path.RemovePoint(new GeoPointImpl(1, 2));
            path.RemovePoint(new GeoPointImpl(9, 9));
            Assert.AreEqual("weight:5|3,4", path.GetUrl());
        }

        [TestMethod]
        public void GBoundsBoxesMarkersAndPaths()
        {
            GMarker a = new GMarker { Point = new GeoPointImpl(10, 20) };
            GPath path = new GPath(new List<GeoPoint> { new GeoPointImpl(-5, 40), new GeoPointImpl(0, 30) });
            // The box spans latitudes -5 to 10 and longitudes 20 to 40. This gives NE 10,40, SW
            // -5,20 and a centre of 2.5,30.
            GBounds bounds = new GBounds(new List<IMapItem> { a, path });

            Assert.AreEqual(new GeoPointImpl(10, 40), bounds.NEBound);
            Assert.AreEqual(new GeoPointImpl(-5, 20), bounds.SWBound);
            Assert.AreEqual(new GeoPointImpl(2.5, 30), bounds.Center);
            Assert.IsTrue(bounds.Contains(new GeoPointImpl(0, 25)));
            // A point on the north edge, at latitude 10, counts as outside.
            Assert.IsFalse(bounds.Contains(new GeoPointImpl(10, 25)));
            Assert.IsFalse(bounds.Contains((GeoPoint)null));
            Assert.IsFalse(bounds.Contains(new GBounds(new List<GeoPoint> { new GeoPointImpl(0, 100) })));
            Assert.IsFalse(bounds.Contains(new GBounds(new List<GeoPoint> { new GeoPointImpl(11, 30) })));

            GBounds single = new GBounds(new List<IMapItem> { a });
            Assert.AreEqual(a.Point, single.NEBound);
            Assert.AreEqual(a.Point, single.SWBound);
            // An empty item list and a null point list are rejected with different exception
            // types.
            Assert.ThrowsExactly<ArgumentException>(() => new GBounds(new List<IMapItem>()));
            Assert.ThrowsExactly<ArgumentNullException>(() => new GBounds((List<GeoPoint>)null));
        }
    }
}
