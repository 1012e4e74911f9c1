/*
 * A marker that also carries a title, font and brush, which StaticGMapPlus draws onto the fetched
 * image at GetPointF.
 */
using System.Drawing;
using ValraTix.Impl;

namespace ValraTix.Plus
{
    public class GMarkerPlus:GMarker
    {   
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        public Brush TitleBrush { get; set; }

        public GMarkerPlus()
        {
            TitleFont = new Font("Tahoma", 10);
            TitleBrush = Brushes.Black;
        }

        public PointF GetPointF(Graphics g)
        {
            // At 96 DPI the offset is 72/96 = 0.75; with no position, PointF.Empty draws the title
            // at the top-left corner.
            if (PixelXY != null)
            {
                float x = PixelXY.X + (72f / g.DpiX);
                float y = PixelXY.Y + (72f / g.DpiY);
                return new PointF(x, y);
            }
            else
            {
                return PointF.Empty;
            }
        }
    }
}
