using System.Collections.Generic;
using ValraTix.Impl;

namespace ValraTix.Plus
{
    /// <summary>
    /// One cluster: its markers and the box around them, rebuilt each time a marker is added.
    /// </summary>
    public class GBoundsWithGmarkers
    {
        
        public GBoundsWithGmarkers(List<IMapItem> markers):this()
        {
            this.gmarker = markers;
            if (gmarker != null && gmarker.Count > 0)
            {
                bounds = new GBounds(gmarker);
            }
        }

        public GMarker CenterMarker
        {
            get;set;
        } 

        public GBoundsWithGmarkers()
        {
            // gmarker is always null at this point, so this constructor leaves bounds unset.
            if (gmarker != null)
            {
                 bounds = new GBounds(gmarker);
            }
        }

        public void AddMarker(GMarker marker)
        {
            if (gmarker == null)
            {
                this.gmarker = new List<IMapItem>();
            }
            gmarker.Add(marker);
            bounds = new GBounds(gmarker);
        }

        public List<IMapItem> GMarkers
        {
            get
            {
                return gmarker;
            }
        }

        public GeoPoint Center
        {
            get
            {
                if (bounds != null)
                {
                    return bounds.Center;
                }
                else
                {
                    // Center of an empty cluster is the UNDEFINED placeholder.
                    return GeoPointImpl.UNDEFINED;
                }
            }
        }

        private List<IMapItem> gmarker;
        private GBounds bounds;
    }
}
