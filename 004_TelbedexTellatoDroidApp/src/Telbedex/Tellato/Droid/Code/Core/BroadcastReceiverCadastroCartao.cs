using System;
using Android.Content;

namespace Telbedex.Tellato.Droid.Code.Core
{
    /// <summary>
    /// Hears that a card was registered (EventosGlobais.CadastroCartaoRealizado) and hands the
    /// broadcast's intent to whoever subscribed, as the event's sender.
    /// </summary>
    public class BroadcastReceiverCadastroCartao : BroadcastReceiver
    {
        public event EventHandler OnCartaoReceived;

        public override void OnReceive(Context context, Intent intent)
        {
            OnCartaoReceived?.Invoke(intent, EventArgs.Empty);
        }
    }
}
