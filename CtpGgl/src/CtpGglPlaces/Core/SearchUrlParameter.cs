using CtpGgl.Interface;
using ValraTix;

namespace CtpGglPlaces.Core
{
    /// <summary>
    /// A search for the places within Radius metres of Location.
    /// </summary>
    public class SearchUrlParameter
    {
        public IKeyProvider KeyProvider { get; set; }
        public GeoPoint Location { get; set; }
        public int Radius { get; set; }
        public bool Sensor { get; set; }
    }
}
