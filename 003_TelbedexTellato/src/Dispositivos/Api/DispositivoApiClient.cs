using Flurl.Http;
using System.Threading.Tasks;
using Telbedex.Tellato.Api;

namespace Telbedex.Tellato.Dispositivos.Api
{
    public class DispositivoApiClient : BaseApiClient, IDispositivoApiClient
    {
        protected override string ResourceName
        {
            get { return "dispositivos"; }
        }

        /// <summary>
        /// Sends the device's token and platform; posting the same token again updates it.
        /// </summary>
        public async Task CadastrarOuAtualizarDispositivoParaNotificacoes(Dispositivo dispositivo)
        {
            await Executar(ResourceUrl.PostJsonAsync(dispositivo));
        }
    }
}
