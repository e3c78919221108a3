using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Core.Interfaces;

namespace Telbedex.Tellato.Droid.Code.Core
{
    /// <summary>
    /// Tells the app's screens, by local broadcasts named in EventosGlobais, that the user signed
    /// in or out or that the user's data changed.
    /// </summary>
    public class BroadcastService : IBroadcastService
    {
        public void BroadcastMessage(string message)
        {
            LocalBroadcastManager.GetInstance(Application.Context).SendBroadcast(new Intent(message));
        }

        public void DispararNotificacaoDeLoginOuLogout()
        {
            BroadcastMessage(EventosGlobais.LoginOuLogoutRealizado);
        }

        public void DispararNotificacaoDeAtualizacaoDosDadosDoUsuario()
        {
            BroadcastMessage(EventosGlobais.InformacoesDoUsuarioAtualizadas);
        }
    }
}
