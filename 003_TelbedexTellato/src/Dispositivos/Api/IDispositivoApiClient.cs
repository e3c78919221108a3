/*
 * Registers or updates a Dispositivo for notifications; the task carries no result.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Dispositivos.Api
{
    public interface IDispositivoApiClient
    {
        Task CadastrarOuAtualizarDispositivoParaNotificacoes(Dispositivo dispositivo);
    }
}
