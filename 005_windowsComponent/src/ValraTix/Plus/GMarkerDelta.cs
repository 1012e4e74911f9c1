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
        /// adjusts latitude and Y adjusts longitude.
        /// </summary>
        public new void SetMap(IMap map)
        {
            base.SetMap(map);
            Point.Lat = GeoUtil.adjustLatByPixel(Point.Lat, DeltaPixelX, map.Zoom);
            Point.Lng = GeoUtil.adjustLngByPixel(Point.Lng, DeltaPixelY, map.Zoom);
        }

        /// <summary>
        /// Each read adds the deltas to the base value again, so two reads move the pixel twice.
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
