/*
 * Calls the Google Places service through Flurl, using ResourceName "place". Each request passes
 * the API key and Portuguese as the language and is handed to Executar.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Core;
using System.Globalization;
using System.Threading.Tasks;

namespace Telbedex.Tellato.External.Api
{
    internal class PlacesApiClient : BaseApiClient
    {
        private const string GOOGLE_MAPS_BASE_URL = "https://maps.googleapis.com/maps/api";

        public PlacesApiClient() : base(Properties.Resources.GoogleMapsBaseAddress)
        {
        }

        protected override string ResourceName
        {
            get { return "place"; }
        }

        /// <summary>
        /// Asks for geocode-type predictions limited to Brazil through the "country:br" component.
        /// The Predictions list feeds the locator's text search.
        /// </summary>
        public async Task<GooglePlacesAutocompleteResults> Autocomplete(string input)
        {
            return await Executar(ResourceUrl
                .AppendPathSegment("autocomplete")
                .AppendPathSegment("json")
                .SetQueryParam("input", input)
                .SetQueryParam("key", Configuracoes.GoogleApiKey)
                .SetQueryParam("language", "pt-br")
                .SetQueryParam("type", "geocode")
                .SetQueryParam("components", "country:br")
                .GetJsonAsync<GooglePlacesAutocompleteResults>());
        }

        public async Task<GoogleGeocodingResults> ConsultaReversa(double latitude, double longitude)
        {
            // Coordinates are formatted with the invariant culture, so the decimal mark is always
            // ".": -23.55 and -46.63 become "-23.55,-46.63". Only sublocality results are
            // requested.
            return await Executar(ResourceUrl
                .AppendPathSegment("json")
                .SetQueryParam("latlng", string.Format(CultureInfo.InvariantCulture, "{0},{1}", latitude, longitude))
                .SetQueryParam("key", Configuracoes.GoogleApiKey)
                .SetQueryParam("language", "pt-br")
                .SetQueryParam("result_type", "sublocality")
                .GetJsonAsync<GoogleGeocodingResults>());
        }
    }
}
