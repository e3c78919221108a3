/*
 * Broadcasts a message string, with dedicated calls for the login or logout notification and the
 * user data notification.
 */
namespace Telbedex.Tellato.Core.Interfaces
{
    public interface IBroadcastService
    {
        void BroadcastMessage(string message);
        void DispararNotificacaoDeLoginOuLogout();
        void DispararNotificacaoDeAtualizacaoDosDadosDoUsuario();
    }
}
