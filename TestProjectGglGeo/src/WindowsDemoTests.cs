/*
 * Drives the Windows demo form from end to end. Each test shows a new Form2, finds its controls by
 * name, and calls the map's and links' protected On handlers through reflection instead of sending
 * real input. A timer closes any modal boxes the handlers open and collects their texts. The
 * clicks use fixed pixels where the start view places its markers, and the handlers call the live
 * services.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bralania.Demo.Cache;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValraTix.Core;
using ValraTix.Plus;
using ValraTix.Util;
using ValraTix.Windows.Control;
using windowsComponent;

namespace TestProjectGglGeo
{
    /// <summary>
    /// Form2 as Program starts it, driven through its controls' own handlers; needs a display.
    /// </summary>
    [TestClass]
    public class WindowsDemoTests
    {
        private Form2 form;
        private GStaticMap map;

        [TestInitialize]
        public void Start()
        {
            form = new Form2();
            form.Show();
            map = Find<GStaticMap>("map");
        }

        [TestCleanup]
        public void Stop()
        {
            form.Dispose();
        }

        /// <summary>
        /// Searches only the form's top-level controls. A missing name gives null, and a control of
        /// another type makes the cast throw.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        private static void Raise(Control control, string handler, EventArgs e)
        {
            // Looks up the non-public instance handler by name on the control's runtime type and
            // invokes it, as a real event would.
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private void Mouse(string handler, int x, int y)
        {
            // A double click gets a click count of 2 and every other handler gets 1; the button is
            // always the left one.
            Raise(map, handler, new MouseEventArgs(MouseButtons.Left, handler == "OnMouseDoubleClick" ? 2 : 1, x, y, 0));
        }

        /// <summary>
        /// Runs the action, closing each modal box that it opens, and gives the boxes' texts.
        /// </summary>
        private static List<string> ClosingBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // The Windows Forms timer ticks on the UI thread while a modal box runs its own
            // message loop, so the tick can close the box and let action return.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Reads the text from the box's private msgbox_text field, so this depends
                        // on that field existing on the box's runtime type.
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        [TestMethod]
        public void StartShowsTheGeocodedCityAndTheTitledMapFromTheCache()
        {
            Assert.AreEqual("New York, NY, USA(40.7143528,-74.0059731)", Find<TextBox>("textBox2").Text);
            Assert.AreEqual(new Size(640, 640), map.Size);
            Bitmap image = (Bitmap)map.BackgroundImage;
            PixelXY title = map.Gmap.GetItems().OfType<GMarkerPlus>().Single(m => m.Title == "cv").PixelXY;
            // Looks 8 rows below the cv marker's pixel, across 15 columns to its right, for any
            // colour that differs from the background at 5,5.
            Assert.IsTrue(Enumerable.Range(title.X, 15).Any(x => image.GetPixel(x, title.Y + 8) != image.GetPixel(5, 5)));
            Assert.IsNotNull(AppMapCache.Instance.GetImage(map.Gmap.GoogleRequestUrl));
        }

        [TestMethod]
        public void MarkerClickLogsItsAddressAndListsNearbyPlaces()
        {
            // 322,318 hits the marker labelled J. The click logs the point and label, then the
            // geocoded address, and fills lBPlaces with 6 places.
            ClosingBoxes(() => Mouse("OnMouseClick", 322, 318));
            StringAssert.StartsWith(Find<TextBox>("textBox1").Text, "Point: {X=322,Y=318}, Marker Label:J" + Environment.NewLine
                + "13 Doyers St, New York, NY 10013, USA" + Environment.NewLine);
            ListBox places = Find<ListBox>("lBPlaces");
            Assert.AreEqual(6, places.Items.Count);
            Assert.AreEqual("Nom Wah Tea Parlor", places.Items[0].ToString().Trim());
            ClosingBoxes(() => Mouse("OnMouseClick", 100, 100));
            StringAssert.EndsWith(Find<TextBox>("textBox1").Text, "13 Doyers St, New York, NY 10013, USA" + Environment.NewLine);
        }

        [TestMethod]
        public void HoverShowsTheMarkerLabelAndLeavingHidesIt()
        {
            Label label = Find<Label>("label2");
            Mouse("OnMouseMove", 324, 322);
            Assert.IsTrue(label.Visible);
            // The label shows the marker's coordinates and pixel, and is placed 5 pixels right of
            // and below the cursor: 324+5, 322+5.
            Assert.AreEqual("40.714728,-73.998672 : x:320, y320", label.Text);
            Assert.AreEqual(new Point(329, 327), label.Location);
            Mouse("OnMouseMove", 100, 100);
            Assert.IsFalse(label.Visible);
            Mouse("OnMouseMove", 320, 320);
            // The pointer is over the marker first, so the hidden label can only come from
            // OnMouseLeave.
            Raise(map, "OnMouseLeave", EventArgs.Empty);
            Assert.IsFalse(label.Visible);
        }

        [TestMethod]
        public void DoubleClickCentresTheMapThere()
        {
            // The target point is computed before the click, while the map is still at its start
            // zoom of 14.
            ValraTix.GeoPoint there = GeoUtil.CalculateGeoPointFromXY(map.Gmap, 14, new PixelXY(420, 220));
            Image before = map.BackgroundImage;
            Mouse("OnMouseDoubleClick", 420, 220);
            Assert.AreEqual(there, map.Gmap.Center);
            Assert.AreNotSame(before, map.BackgroundImage);
            Assert.AreEqual(new PixelXY(220, 420), map.Gmap.GetItems().OfType<ValraTix.Impl.GMarker>().First().PixelXY);
        }

        [TestMethod]
        public void ZoomLinksZoomOutAndIn()
        {
            LinkLabel zoomOut = Find<LinkLabel>("linkLabel1"), zoomIn = Find<LinkLabel>("linkLabel2");
            Image before = map.BackgroundImage;
            // Each link changes the zoom by one from 14: out to 13, then in twice to 15.
            Raise(zoomOut, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(zoomOut.Links[0]));
            Assert.AreEqual(13, map.Gmap.Zoom);
            Assert.AreNotSame(before, map.BackgroundImage);
            Raise(zoomIn, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(zoomIn.Links[0]));
            Raise(zoomIn, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(zoomIn.Links[0]));
            Assert.AreEqual(15, map.Gmap.Zoom);
        }

        [TestMethod]
        public void CleanLogEmptiesTheLog()
        {
            Find<TextBox>("textBox1").Text = "a line";
            Find<Button>("button1").PerformClick();
            Assert.AreEqual("", Find<TextBox>("textBox1").Text);
        }

        [TestMethod]
        public void ChoosingAPlaceShowsItsDetails()
        {
            List<string> shown = ClosingBoxes(() => Mouse("OnMouseClick", 320, 320));
            StringAssert.Contains(shown.Single(), "Nom Wah Tea Parlor");
            // Setting SelectedIndex runs the selection handler, which shows the fourth place's
            // name, vicinity, phone and address in one box.
            shown = ClosingBoxes(() => Find<ListBox>("lBPlaces").SelectedIndex = 3);
            Assert.AreEqual(" -- Columbus Park -- " + Environment.NewLine + Environment.NewLine
                + " Vicinity: Mulberry St & Bayard St, New York, NY 10013, USA" + Environment.NewLine
                + " Phone: (212) 639-9675" + Environment.NewLine
                + " Address: Mulberry St & Bayard St, New York, NY 10013, USA" + Environment.NewLine, shown.Single());
        }

        [TestMethod]
        public void NoMapRaisesOnGMapNotDefined()
        {
            CollectionAssert.AreEqual(new[] { "Gmap is not defined" }, ClosingBoxes(() => map.Gmap = null));
        }

        [TestMethod]
        public void LoggingShowsTheLogWindowWithTheLine()
        {
            Program.Logging("a line");
            // A null line still adds an empty line, as the expected text shows.
            Program.Logging(null);
            FormLog log = Application.OpenForms.OfType<FormLog>().Single();
            Assert.IsTrue(log.Visible);
            Assert.AreEqual("a line" + Environment.NewLine + Environment.NewLine, log.Controls["textLog"].Text);

            // Closing the log only hides it, so the next line shows the same window again with the
            // earlier text kept.
            log.Close();
            Program.Logging("after closing");
            Assert.IsFalse(log.IsDisposed);
            Assert.IsTrue(log.Visible);
            Assert.AreEqual("a line" + Environment.NewLine + Environment.NewLine + "after closing" + Environment.NewLine, log.Controls["textLog"].Text);
            log.Hide();
        }

        [TestMethod]
        public void AppMapCacheCopiesKeepsOneImagePerKeyAndEvictsAt500()
        {
            AppMapCache cache = AppMapCache.Instance;
            // AppMapCache is a singleton that the form shares, so it is emptied first.
            cache.Clean();
            using (Bitmap red = new Bitmap(2, 2), blue = new Bitmap(3, 3))
            {
                red.SetPixel(0, 0, Color.Red);
                cache.SetImage(red, "key");
                // A second image under the same key is ignored. The cache also stores a copy, so
                // turning red's pixel green afterwards leaves the cached pixel red.
                cache.SetImage(blue, "key");
                red.SetPixel(0, 0, Color.Green);
                Image copy = cache.GetImage("key");
                Assert.AreEqual(Color.Red.ToArgb(), ((Bitmap)copy).GetPixel(0, 0).ToArgb());
                // Each GetImage returns a separate copy, so disposing one leaves the cached image
                // usable.
                copy.Dispose();
                Assert.AreEqual(new Size(2, 2), cache.GetImage("key").Size);

                // Adding 500 more keys pushes out the first key, while key1 and key500 remain.
                for (int i = 1; i <= 500; i++)
                    cache.SetImage(blue, "key" + i);
                Assert.IsNull(cache.GetImage("key"));
                Assert.IsNotNull(cache.GetImage("key1"));
                Assert.IsNotNull(cache.GetImage("key500"));
                cache.Clean();
                Assert.IsNull(cache.GetImage("key1"));
            }
        }
    }
}
