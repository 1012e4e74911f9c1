using System;
using ValraTix.Util;

namespace ValraTix.Plus
{
    /// <summary>
    /// Marker with pixel delta
    /// </summary>
    public class GMarkerDelta : GMarkerPlus
    {
        /// <summary>
        /// delta in pixel x
        /// </summary>
        public Int32 DeltaPixelX;
        /// <summary>
        /// delta in pixel y
        /// </summary>
        public Int32 DeltaPixelY;

        public GMarkerDelta() : base() { 
        }

        /// <summary>
        /// The deltas shift the stored point once per call, so calling twice moves it twice; X
        /// adjusts longitude and Y adjusts latitude.
        /// </summary>
        public new void SetMap(IMap map)
        {
            base.SetMap(map);
            Point.Lat = GeoUtil.adjustLatByPixel(Point.Lat, DeltaPixelY, map.Zoom);
            Point.Lng = GeoUtil.adjustLngByPixel(Point.Lng, DeltaPixelX, map.Zoom);
        }

        /// <summary>
        /// base.PixelXY is built anew on each read, so the deltas added here are not kept: every read
        /// gives the same base pixel, which SetMap has already moved by the deltas.
        /// </summary>
        public new Core.PixelXY PixelXY
        {
            get
            {
                base.PixelXY.X += DeltaPixelX;
                base.PixelXY.Y += DeltaPixelY;
                return base.PixelXY;
            }
        }
    }
}
