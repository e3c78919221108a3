/*
 * Shows the fixed error text for a prepaid payment that failed, with one button that leaves the
 * screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.ErroNoProcessamento
{
    /// <summary>
    /// Tells that the payment could not be processed; going back returns to the payment.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ErroNoProcessamentoDoPagamentoActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.erro_no_processamento_do_pagamento_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            FindViewById<TextView>(Resource.Id.erro_pagamento_mensagem).Text = Mensagens.ErroGenericoPagamentoAntecipado;
            // This only finishes this screen, which returns to whichever screen opened it.
            FindViewById<Button>(Resource.Id.erro_pagamento_voltar).Click += (s, e) => Finish();
        }
    }
}
