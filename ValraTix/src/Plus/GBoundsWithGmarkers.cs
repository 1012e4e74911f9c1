/*
 * A group of markers together with its bounding box, used by DistanceCluster. Each added marker
 * rebuilds the GBounds from the whole list, so Center always reflects every marker added so far.
 */
using System.Collections.Generic;
using ValraTix.Impl;

namespace ValraTix.Plus
{
    public class GBoundsWithGmarkers
    {
        
        public GBoundsWithGmarkers(List<IMapItem> markers):this()
        {
            this.gmarkers = markers;
            // The count check matters because GBounds rejects an empty list; the given list is
            // kept, not copied, so AddMarker appends to it.
            if (gmarkers != null && gmarkers.Count > 0)
            {
                bounds = new GBounds(gmarkers);
            }
        }

        public GMarker CenterMarker
        {
            get;set;
        } 

        public GBoundsWithGmarkers()
        {
            // gmarkers is always null at this point, so this constructor leaves bounds unset.
            if (gmarkers != null)
            {
                 bounds = new GBounds(gmarkers);
            }
        }

        public void AddMarker(GMarker marker)
        {
            if (gmarkers == null)
            {
                this.gmarkers = new List<IMapItem>();
            }
            gmarkers.Add(marker);
            bounds = new GBounds(gmarkers);
        }

        public List<IMapItem> GMarkers
        {
            get
            {
                return gmarkers;
            }
        }

        /// <summary>
        /// One marker gives its own Point, since GBounds stores a lone marker twice; with no
        /// markers, GeoPointImpl.UNDEFINED is returned.
        /// </summary>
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
                    return GeoPointImpl.UNDEFINED;
                }
            }
        }

        private List<IMapItem> gmarkers;
        private GBounds bounds;
    }
}
