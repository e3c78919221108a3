/*
 * JSON shape of one geocoding result. The snake_case fields are mapped by JsonProperty, while
 * Geometry, Location, Lat and Lng bind by property name.
 */
using Newtonsoft.Json;

namespace Telbedex.Tellato.External
{
    internal class GoogleGeocodingResult
    {
        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("place_id")]
        public string PlaceId { get; set; }

        public GoogleGeocodingGeometry Geometry { get; set; }
    }

    internal class GoogleGeocodingGeometry
    {
        public GoogleGeocodingGeometryLocation Location { get; set; }
    }

    internal class GoogleGeocodingGeometryLocation
    {
        /// <summary>
        /// Lat and Lng are decimal degrees and are copied into ResultadoBuscaLocalizacao by the
        /// locator.
        /// </summary>
        public double Lat { get; set; }
        public double Lng { get; set; }
    }
}
