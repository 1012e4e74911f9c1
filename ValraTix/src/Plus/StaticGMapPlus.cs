/*
 * Fetches the static map image and draws marker titles on top of it. The downloaded image is
 * copied into a new 32-bit ARGB bitmap, a format Graphics.FromImage can draw on whatever format
 * the service returned. Each GMarkerPlus title is then drawn at the marker's pixel position.
 */
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ValraTix.Impl;

namespace ValraTix.Plus
{
    public class StaticGMapPlus:StaticGMap
    {
        public Bitmap FetchBitmap()
        {
            using (Stream stream=Fetch())
            {
                if (stream != null)
                {
                    // Image.FromStream needs its stream open while the image is in use, which the
                    // nested using blocks ensure.
                    using (System.Drawing.Image mapImage = System.Drawing.Image.FromStream(stream))
                    {
                        Bitmap bmpImgMap = new Bitmap(mapImage.Width,mapImage.Height, PixelFormat.Format32bppArgb);
                        using(Graphics gPhoto   =   Graphics.FromImage(bmpImgMap))   
                        {   
                             gPhoto.InterpolationMode   =   InterpolationMode.HighQualityBicubic;   
                             gPhoto.SmoothingMode   =   SmoothingMode.HighQuality;   
                             gPhoto.CompositingQuality   =   CompositingQuality.HighQuality;   
                             gPhoto.DrawImage(mapImage, 0, 0); 
                             if (this.GetItems() != null && this.GetItems().Count>0)
                             {
                                  foreach(IMapItem item in GetItems())
                                  {
                                      // Only the exact GMarkerPlus type is drawn; subclasses are
                                      // skipped.
                                      if (item != null && item.GetType() == typeof(GMarkerPlus))
                                      {
                                          GMarkerPlus marker = item as GMarkerPlus;
                                          gPhoto.DrawString(marker.Title, marker.TitleFont, marker.TitleBrush, marker.GetPointF(gPhoto));
                                      }
                                  }
                             }
                             // The caller owns the returned bitmap; the source image, the Graphics
                             // and the stream are disposed on the way out.
                             return bmpImgMap;
                        }
                    }
                }
            }
            // Returns null when Fetch returned no stream.
            return null;
        }
    }
}
