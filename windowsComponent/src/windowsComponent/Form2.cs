/*
 * Demo window that geocodes a fixed address into the read-only box. It then builds a static map
 * with several markers and hands that map, a key generator and the shared image cache to the map
 * control. Clicking a marker reverse-geocodes its point into the log box and searches for places
 * within 500 metres, which fills the list and placesPairs. Picking a list entry looks up its
 * reference and shows the place's details. The zoom links and double-click change gmap and then
 * assign it to map.Gmap again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ValraTix.Impl;
using ValraTix.Plus;
using ValraTix.Windows.Control;
using CtpGgglMapWinUI.Cache;
using Bralania.Demo.Cache;
using CtpGglGeo.Core;
using CtpGglGeo.Const;
using CtpGglGeo.Ggl;
using CtpGgl.Interface;
using CtpGgl.API;
using CtpGglPlaces;
using CtpGglPlaces.Core;
namespace windowsComponent
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// The single map model shared by the constructor and every handler; handlers change it in
        /// place and then reassign it to the control.
        /// </summary>
        private StaticGMapPlus gmap;
        IMapImageCache imagecache = AppMapCache.Instance;
        /// <summary>
        /// Stays null until the first marker click whose places search returns OK. Each such search
        /// replaces it, keyed by trimmed place name. When two names trim to the same text, the
        /// later reference wins.
        /// </summary>
        Dictionary<String, String> placesPairs;
        public Form2()
        {

            InitializeComponent();
            SpotInfo info = new SpotInfo();
            info.Address = "New York";
            Geocoder geo = new Geocoder();
            GeoResult result = geo.GetGeoResult(info);
            // On any other status the read-only box stays empty. The loop overwrites the text, so
            // with three results the box shows the third.
            if (GeoResultStatus.OK.Equals(result.Status))
            {
                foreach (GeoObj obj in result.Results)
                {
                    textBox2.Text = obj.FormattedAddress + "(" + obj.Geometry.Location.Lat + "," + obj.Geometry.Location.Lng + ")";
                }
            }
            // The map centre is the same coordinate as the first marker, labelled J.
            gmap = new StaticGMapPlus
            {
                Center = new GeoPointImpl(40.714728, -73.998672),
                Zoom = 14,
                Height = 666,
                Width = 922,
                Sensor = false,
                MarkersPathColor = "0xff0000ff",
                MarkersPathWeight = "2"
            };
            GMarker marker = new GMarker
            {
                Point = new GeoPointImpl(40.714728, -73.998672),
                Label = "J"
            };
            marker.SetMap(gmap);
           
            GMarker marker1 = new GMarker
            {
                Point = new GeoPointImpl(40.724728, -73.898672),
                Label = "M"
            };
            marker1.SetMap(gmap);

            GMarker marker2 = new GMarker
            {
                Point = new GeoPointImpl(40.715748, -73.996672),
                Label = "E"
            };
            marker2.SetMap(gmap);
            GMarker marker3 = new GMarker
            {
                Point = new GeoPointImpl(40.714728, -73.994672),
                Label = "F"
            };
            marker3.SetMap(gmap);

            GMarker marker4 = new GMarker
            {
                Point = new GeoPointImpl(40.715748, -73.992672),
                Label = "F"
            };
            marker4.SetMap(gmap);
            GMarkerPlus markerplus = new GMarkerPlus
            {
                Point = new GeoPointImpl(40.715748, -73.992672),
                Label = "F",
                Title = "cv",
            };
            markerplus.SetMap(gmap);
            // Shares its starting point with marker4 and markerplus but is shifted 20 pixels on
            // each axis when SetMap runs.
            GMarkerDelta markerd = new GMarkerDelta
            {
                Point = new GeoPointImpl(40.715748, -73.992672),
                Label = "D",
                Title = "delta",
                DeltaPixelX = 20,
                DeltaPixelY = 20
            };
            // markerd is declared as GMarkerDelta, so the hiding SetMap runs. It moves the point
            // using gmap.Zoom, which is 14 here, and the shift is not redone when the zoom later
            // changes.
            markerd.SetMap(gmap);

            map.OnGMarkerClick += new GStaticMap.OnGMarkerClickDelegate(onClickMarker);
            map.OnGMapNotDefined += new GStaticMap.OnGMapNotDefinedDelegate(onMapNotDefined);
            map.OnGMarkerMouseOver += new GStaticMap.OnGMapMarkerMouseOverDelegate(onOverMarker);
            map.OnGMarkerMouseOut += new GStaticMap.OnGMapMarkerMouseOutDelegate(onOutMarker);
            map.OnMapDoubleClick += new GStaticMap.OnGMapDoubleClickDelegate(onMapDoubleClick);
            map.MapKeyGen = new SimpleMapKeyGen();
            map.MapImageCache = AppMapCache.Instance;
            map.Gmap = gmap;
            
            
        }

        /// <summary>
        /// Recentres on the double-clicked point. It also turns AutoFit off, so the zoom links
        /// change Zoom rather than ZoomDelta from then on.
        /// </summary>
        protected void onMapDoubleClick(ValraTix.GeoPoint geoPoint, Point point)
        {
            gmap.Center = geoPoint;
            gmap.AutoFit = false;
            Console.WriteLine(geoPoint.Lat+","+geoPoint.Lng);
            map.Gmap = gmap;
        }

        protected void onMapNotDefined(StaticGMap map)
        {
            MessageBox.Show("Gmap is not defined");
        }
        protected void onClickMarker(GMarker marker, Point point)
        {
            
            textBox1.Text += "Point: " + point + ", Marker Label:"+marker.Label + System.Environment.NewLine;
            SpotInfo spotinfo = new SpotInfo();
            spotinfo.LatLng = new SpotLatLng(marker.Point.Lng,marker.Point.Lat);
            Geocoder geocoder = new Geocoder();
            GeoResult result = geocoder.GetGeoResult(spotinfo);
            // Count is checked before the first result is read, so an OK status with an empty list
            // adds nothing to the log.
            if (GeoResultStatus.OK.Equals(result.Status) && result.Results.Count >0)
            {
                    textBox1.Text += result.Results[0].FormattedAddress+System.Environment.NewLine;     
            }
            SearchUrlParameter parameter = new SearchUrlParameter();
            parameter.KeyProvider = new GoogleAPIKeysProvider();
            parameter.Location = new GeoPointImpl(marker.Point.Lat, marker.Point.Lng);
            // Search radius in metres; it matches the 500 shown in the label above the list.
            parameter.Radius = 500;
            parameter.Sensor = false;
            CtpGglPlaces.Impl.PlacesResult  placesresult = Searcher.GetPlaces(parameter, "json");
            // On any other status the list and placesPairs keep the contents of the previous
            // search.
            if (placesresult.Status == "OK")
            {
                List<String> list = new List<String>();
                placesPairs = new Dictionary<string, string>();
                foreach (var place in placesresult.Results)
                {
                    list.Add(place.Name + System.Environment.NewLine);
                    // Keys are trimmed so they match lBPlaces.Text.Trim() in the selection
                    // handler. For example, the list entry "Cafe" plus a newline becomes the key
                    // "Cafe".
                    placesPairs[place.Name.Trim()] = place.Reference.Trim();
                }
                // Assigning a new list replaces the whole list rather than appending to it.
                lBPlaces.DataSource = list;
                
            }
        }
        
        protected void onOverMarker(GMarker marker, Point point)
        {
            label2.Text = string.Format("{0},{1} : x:{2}, y{3}", 
                marker.Point.Lat, 
                marker.Point.Lng, 
                marker.PixelXY.X,marker.PixelXY.Y);
            // Puts the label 5 pixels right of and below the point the handler receives.
            label2.Location = new Point(point.X + 5, point.Y + 5);
            label2.Show();
        }
        protected void onOutMarker()
        {
            label2.Hide();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            textBox1.Text = string.Empty;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (gmap != null)
            {
                // With AutoFit on, zooming out lowers ZoomDelta; otherwise it lowers Zoom
                // directly.
                if (gmap.AutoFit)
                {
                    gmap.ZoomDelta--;
                }
                else
                {
                    gmap.Zoom--;
                }
                map.Gmap = gmap;
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (gmap != null)
            {
                // Mirrors the zoom-out handler: ZoomDelta rises under AutoFit, Zoom rises
                // otherwise.
                if (gmap.AutoFit)
                {
                    gmap.ZoomDelta++;
                }
                else
                {
                    gmap.Zoom++;
                }
                map.Gmap = gmap;
            }
        }

        private void lBPlaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Trimming removes the newline that each list entry carries, giving the same key that
            // was stored in placesPairs.
            String key = lBPlaces.Text.Trim();
            DetailUrlParameter parameter = new DetailUrlParameter();
            parameter.KeyProvider = new GoogleAPIKeysProvider();
            parameter.Reference = placesPairs[key];
            parameter.Sensor = false;
            // The detail lookup uses the reference saved for the chosen name; the fields of its
            // result are shown in the message box below.
            var result = Searcher.GetDetail(parameter, "json");
            System.Console.WriteLine(result.Result.FormattedAddress);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" -- "+result.Result.Name+" -- " +System.Environment.NewLine);
            sb.AppendLine(" Vicinity: "+result.Result.Vicinity);
            sb.AppendLine(" Phone: " + result.Result.FormattedPhoneNumber);
            sb.AppendLine(" Address: " + result.Result.FormattedAddress);
            MessageBox.Show(sb.ToString());
        }

        private void Form2_Load(object sender, EventArgs e)
        {

        }

    }
}
