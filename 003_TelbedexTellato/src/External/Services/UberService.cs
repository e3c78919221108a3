using Flurl;
using Telbedex.Tellato.Properties;

namespace Telbedex.Tellato.External.Services
{
    public class UberService : IUberService
    {
        /// <summary>
        /// Gera Link para abrir o Aplicativo da Uber abrir com um destino pré-definido e solicitar a viagem.
        /// </summary>
        /// <param name="nomeDestino">Texto que será exibido no aplicativo da Uber como destino.</param>
        /// <param name="latitudeDestino">Latitude do destino.</param>
        /// <param name="longitudeDestino">Longitude do destino.</param>
        /// <param name="universalLink">Caso não queira que o aplicativo da Uber seja aberto utilizar essa opção, pois será enviado para a página web.</param>
        public string GerarLinkParaAplicativo(string nomeDestino, double? latitudeDestino, double? longitudeDestino, bool universalLink = false)
        {
            Url url;
            if (universalLink)
            {
                url = "https://m.uber.com/ul/";
            }
            else
            {
                url = "uber://";
            }

            // Pickup is always the user's current location, sent as "my_location".
            url = url.SetQueryParam("action", "setPickup")
                     .SetQueryParam("client_id", Resources.UberClientId)
                     .SetQueryParam("pickup", "my_location");

            // The dropoff is added only when both coordinates are present; otherwise the ride app
            // asks for a destination.
            if (latitudeDestino.HasValue && longitudeDestino.HasValue)
            {
                // ToString uses the current culture, so a decimal comma is swapped for a point.
                // For example, "-23,5" becomes "-23.5".
                var latitude = latitudeDestino.ToString().Replace(",", ".");
                var longitude = longitudeDestino.ToString().Replace(",", ".");

                url = url.SetQueryParam("dropoff[latitude]", latitude)
                         .SetQueryParam("dropoff[longitude]", longitude);
            }

            return url.ToString();
        }
    }
}
