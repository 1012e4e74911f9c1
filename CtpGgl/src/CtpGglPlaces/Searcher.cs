/*
 * Builds the places search and details URLs by string concatenation and hands each one to
 * JsonService, which downloads the answer and deserializes it. Both requests end with the same
 * sensor and key pair from Common. The key is read from the parameter's IKeyProvider on every
 * call.
 */
using System.Globalization;
using CtpGgl.API;
using CtpGglPlaces.Core;
using CtpGglPlaces.Impl;

namespace CtpGglPlaces
{
    /// <summary>
    /// Searches the places service; output is the answer's format, the last word of the path ("json").
    /// </summary>
    public class Searcher
    {
        public static string GOOGLE_PLACES_SEARCH_URL = "http://maps.googleapis.com/maps/api/place/search/";
        public static string GOOGLE_PLACES_DETAIL_URL = "http://maps.googleapis.com/maps/api/place/details/";

        public static PlacesResult GetPlaces(SearchUrlParameter parameter, string output)
        {
            // Coordinates use the invariant culture so that a comma-decimal culture cannot split
            // the pair: 40.714728 stays "40.714728", not "40,714728".
            return JsonService.Get<PlacesResult>(GOOGLE_PLACES_SEARCH_URL + output
                + "?location=" + parameter.Location.Lat.ToString(CultureInfo.InvariantCulture) + "," + parameter.Location.Lng.ToString(CultureInfo.InvariantCulture)
                + "&radius=" + parameter.Radius + Common(parameter.Sensor, parameter.KeyProvider.GetKey()));
        }

        public static DetailResult GetDetail(DetailUrlParameter parameter, string output)
        {
            return JsonService.Get<DetailResult>(GOOGLE_PLACES_DETAIL_URL + output
                + "?reference=" + parameter.Reference + Common(parameter.Sensor, parameter.KeyProvider.GetKey()));
        }

        private static string Common(bool sensor, string key)
        {
            // bool.ToString gives "True" or "False", so lowering it yields the "true" or "false"
            // the query expects.
            return "&sensor=" + sensor.ToString().ToLower() + "&key=" + key;
        }
    }
}
