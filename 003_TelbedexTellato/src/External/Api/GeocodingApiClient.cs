/*
 * Calls Google Geocoding through Flurl. Address search and reverse lookup both build a URL from
 * ResourceUrl with ResourceName "geocode", append "json", and add the API key from Configuracoes
 * and Portuguese as the language. Each then hands the JSON request to Executar, which yields
 * GoogleGeocodingResults.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Core;
using System.Threading.Tasks;

namespace Telbedex.Tellato.External.Api
{
    internal class GeocodingApiClient : BaseApiClient
    {
        private const string GOOGLE_MAPS_BASE_URL = "https://maps.googleapis.com/maps/api";

        public GeocodingApiClient() : base(Properties.Resources.GoogleMapsBaseAddress)
        {
        }

        protected override string ResourceName
        {
            get { return "geocode"; }
        }

        public async Task<GoogleGeocodingResults> ConsultarEndereco(string endereco)
        {
            return await Executar(ResourceUrl
                .AppendPathSegment("json")
                .SetQueryParam("address", endereco)
                .SetQueryParam("key", Configuracoes.GoogleApiKey)
                .SetQueryParam("language", "pt-br")
                .GetJsonAsync<GoogleGeocodingResults>());
        }

        public async Task<GoogleGeocodingResults> ConsultaReversa(double latitude, double longitude)
        {
            // A number format with "." as decimal separator keeps -23.5 from being written as
            // "-23,5" under a comma culture, which would break the "lat,lng" pair.
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";

            // The result_type parameter limits the reverse lookup to street addresses.
            return await Executar(ResourceUrl
                .AppendPathSegment("json")
                .SetQueryParam("latlng", latitude.ToString(nfi) + "," + longitude.ToString(nfi))
                .SetQueryParam("key", Configuracoes.GoogleApiKey)
                .SetQueryParam("language", "pt-br")
                .SetQueryParam("result_type", "street_address")
                .GetJsonAsync<GoogleGeocodingResults>());
        }
    }

}
