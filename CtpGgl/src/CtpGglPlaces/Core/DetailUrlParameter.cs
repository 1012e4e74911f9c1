using CtpGgl.Interface;

namespace CtpGglPlaces.Core
{
    /// <summary>
    /// A request for the details of the place that a search gave the Reference of.
    /// </summary>
    public class DetailUrlParameter
    {
        public IKeyProvider KeyProvider { get; set; }
        public string Reference { get; set; }
        public bool Sensor { get; set; }
    }
}
