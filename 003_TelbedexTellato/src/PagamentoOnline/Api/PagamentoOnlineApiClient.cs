/*
 * Posts an online payment to "pagamentos" with its own JSON settings and reads the reply as an
 * Envelope of RetornoDoPagamentoOnline.
 */
using Flurl.Http;
using Flurl.Http.Configuration;
using Newtonsoft.Json;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Model;
using System;
using System.Threading.Tasks;

namespace Telbedex.Tellato.PagamentoOnline.Api
{
    /// <summary>
    /// Classe cliente para PagamentoOnline
    /// </summary>
    public class PagamentoOnlineApiClient : Tellato.Api.BaseApiClient, IPagamentoOnlineApiClient
    {
        protected override string ResourceName
        {
            get { return "pagamentos"; }
        }

        public async Task<Envelope<RetornoDoPagamentoOnline>> RealizarPagamentoOnline(NovoPagamentoOnlineDTO NovoPagamento)
        {
            // Dates are written in ISO format and handled as local time. AllowHttpStatus lets 2xx,
            // 4xx and 5xx replies reach deserialization instead of throwing, so callers must check
            // the envelope to detect a failure.
            return await Executar(ResourceUrl.ConfigureClient(o =>
            {
                o.JsonSerializer = new NewtonsoftJsonSerializer(new JsonSerializerSettings
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    DateTimeZoneHandling = DateTimeZoneHandling.Local
                });
            }).AllowHttpStatus("2xx,4xx,5xx").PostJsonAsync(NovoPagamento).ReceiveJson<Envelope<RetornoDoPagamentoOnline>>());
        }
    }


}
