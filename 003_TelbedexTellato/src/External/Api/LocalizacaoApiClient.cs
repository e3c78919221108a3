/*
 * Turns postal codes, free text and coordinates into named positions by combining three HTTP
 * clients, each created on first use and then reused by this instance. A postal code goes through
 * ViaCep, and its composed address text is then geocoded. Free text goes through Places
 * autocomplete, and the description of each suggestion is geocoded. Coordinates go through reverse
 * geocoding. Every path ends in ResultadoBuscaLocalizacao values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Telbedex.Tellato.External.Api
{
    public class LocalizacaoApiClient : ILocalizacaoApiClient
    {
        #region Client Properties
        /// <summary>
        /// Backing field for the ViaCep client; it stays null until the property below is first
        /// read.
        /// </summary>
        private ViaCepApiClient _viaCepApiClient;
        private ViaCepApiClient ViaCepApiClient
        {
            get
            {
                if (_viaCepApiClient == null)
                {
                    _viaCepApiClient = new ViaCepApiClient();
                }
                return _viaCepApiClient;
            }
        }

        /// <summary>
        /// Backing field for the geocoding client; it is built on first read of GeocodingApiClient.
        /// </summary>
        private GeocodingApiClient _geocodingApiClient;
        private GeocodingApiClient GeocodingApiClient
        {
            get
            {
                if (_geocodingApiClient == null)
                {
                    _geocodingApiClient = new GeocodingApiClient();
                }
                return _geocodingApiClient;
            }
        }

        /// <summary>
        /// Backing field for the Places client; it is built on first read of PlacesApiClient.
        /// </summary>
        private PlacesApiClient _placesApiClient;
        private PlacesApiClient PlacesApiClient
        {
            get
            {
                if (_placesApiClient == null)
                {
                    _placesApiClient = new PlacesApiClient();
                }
                return _placesApiClient;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Looks the postal code up in ViaCep and places its address through geocoding; null when
        /// the code is unknown or its address has no position.
        /// </summary>
        public async Task<ResultadoBuscaLocalizacao> BuscarLocalizacaoPorCEP(string cep)
        {
            var endereco = await ViaCepApiClient.ConsultarCEP(cep);
            // A null response, or one flagged Erro, ends the lookup with null before any geocoding
            // request is made.
            if (endereco == null || endereco.Erro)
                return null;

            // Only the first geocoding match is kept.
            return (await BuscarLocalizacao(endereco.DisplayName)).FirstOrDefault();
        }

        public async Task<List<ResultadoBuscaLocalizacao>> BuscarLocalizacao(string texto)
        {
            var googleGeocodingResults = await GeocodingApiClient.ConsultarEndereco(texto);

            var lista = new List<ResultadoBuscaLocalizacao>();

            // Each geocoding result becomes one entry, in response order, with its location and
            // formatted address. When there are no results the method returns an empty list, not
            // null.
            if (googleGeocodingResults.Results.Any())
            {
                lista.AddRange(googleGeocodingResults.Results.Select(x => new ResultadoBuscaLocalizacao
                {
                    Latitude = x.Geometry.Location.Lat,
                    Longitude = x.Geometry.Location.Lng,
                    Nome = x.FormattedAddress
                }));
            }

            return lista;
        }

        public async Task<List<ResultadoBuscaLocalizacao>> BuscarPorTexto(string texto)
        {
            // Each suggestion of the autocomplete is placed through geocoding.
            var sugestoes = await PlacesApiClient.Autocomplete(texto);
            var lista = new List<ResultadoBuscaLocalizacao>();
            // Predictions are geocoded one at a time, one request each. A null prediction list
            // counts as empty. Take(1) keeps at most the first match, so a suggestion with no
            // match adds nothing.
            foreach (var sugestao in sugestoes.Predictions ?? new List<GooglePlacesAutocompleteResult>())
                lista.AddRange((await BuscarLocalizacao(sugestao.Description)).Take(1));

            return lista;
        }

        public async Task<ResultadoBuscaLocalizacao> BuscarPorCoordenadas(double latitude, double longitude)
        {
            try
            {
                var googleGeocodingResults = await GeocodingApiClient.ConsultaReversa(latitude, longitude);

                // The name comes from the first result, but the returned position is the caller's
                // own coordinates, not the result's location.
                if (googleGeocodingResults.Results.Any())
                {
                    var resultado = googleGeocodingResults.Results.First();

                    return new ResultadoBuscaLocalizacao
                    {
                        Latitude = latitude,
                        Longitude = longitude,
                        Nome = resultado.FormattedAddress
                    };
                }

                return null;
            }
            catch (Exception) { }
            return null;
        }
        #endregion
    }
}
