/*
 * Sends this device's Firebase token, marked as Android, to the server for push notifications, but
 * only while a user is signed in.
 */
using Android.App;
using Android.Content;
using Firebase.Iid;
using Telbedex.Tellato.Dispositivos;
using Telbedex.Tellato.Dispositivos.Api;
using Telbedex.Tellato.Dispositivos.Enums;

namespace Telbedex.Tellato.Droid.Util
{
    /// <summary>
    /// Registers this device's push token for the signed-in user's notifications.
    /// </summary>
    [Service(Exported = false)]
    public class RegistrationIntentService : IntentService
    {
        public RegistrationIntentService() : base("RegistrationIntentService")
        {
        }

        protected override void OnHandleIntent(Intent intent)
        {
            if (!Usuario.Usuario.Logado)
                return;

            IDispositivoApiClient dispositivoApiClient = new DispositivoApiClient();
            // Wait holds the service's worker thread until the request ends, and a failed call
            // throws here as an AggregateException.
            dispositivoApiClient.CadastrarOuAtualizarDispositivoParaNotificacoes(new Dispositivo
            {
                Token = FirebaseInstanceId.Instance.Token,
                Plataforma = TipoPlataformaEnum.Android
            }).Wait();
        }
    }
}
