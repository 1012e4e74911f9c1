using System.Globalization;
using CtpGgl.API;
using CtpGglGeo.Core;

namespace CtpGglGeo.Ggl
{
    /// <summary>
    /// Turns an address into positions, or a position into addresses, through the geocoding service.
    /// </summary>
    public class Geocoder
    {
        public static string GOOGLE_GEOCODE_URL = "http://maps.google.com/maps/api/geocode/json";

        /// <summary>
        /// The address goes into the query as written, so it must already be URL-safe; without an
        /// address the LatLng is looked up in reverse. A null SpotInfo gives the blank result.
        /// </summary>
        public GeoResult GetGeoResult(SpotInfo info)
        {
            if (info == null)
            {
                return GeoResult.BlankResult;
            }
            string query = info.Address != null
                ? "address=" + info.Address
                : "latlng=" + info.LatLng.Lat.ToString(CultureInfo.InvariantCulture) + "," + info.LatLng.Lng.ToString(CultureInfo.InvariantCulture);
            return JsonService.Get<GeoResult>(GOOGLE_GEOCODE_URL + "?" + query + "&sensor=false");
        }
    }
}
