namespace CtpGglGeo.Core
{
    /// <summary>
    /// What to geocode: an address, or else a position to look up in reverse.
    /// </summary>
    public class SpotInfo
    {
        public string Address { get; set; }
        public SpotLatLng LatLng { get; set; }
    }
}
