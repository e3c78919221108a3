/*
 * Reads the confirmation data passed in the intent and fills in the receipt: establishment,
 * amount, card and payment time. The finish button opens Home and closes the receipt.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.PagamentoOnline.DTO;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.ResultadoDoPagamento
{
    /// <summary>
    /// The receipt of a payment made in the app; it leads back to Home.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ResultadoPagamentoOnlineActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.resultado_pagamento_online_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // This key must match the one the opening screen used to store the DTO.
            var dados = NavigateApp.GetExtra<DadosParaConfirmacaoDoPagamentoDTO>(Intent, "RetornoDoPagamentoOnline.dadosParaConfirmacaoDoPagamentoDTO");
            FindViewById<TextView>(Resource.Id.resultado_pagamento_estabelecimento).Text = dados.NomeEstabelecimento;
            FindViewById<TextView>(Resource.Id.resultado_pagamento_valor).Text = dados.Valor.Formatar(true);
            // Prints the operator, then a mask, then the stored card digits: NumeroCartao "1234"
            // with operator X gives "X **** 1234".
            FindViewById<TextView>(Resource.Id.resultado_pagamento_cartao).Text = $"{dados.OperadoraDoCartao} **** {dados.NumeroCartao}";
            // The time is shown as day/month/year with 24-hour time.
            FindViewById<TextView>(Resource.Id.resultado_pagamento_data).Text = $"{dados.InformacoesDoPagamentoOnline.DataPagamento:dd/MM/yyyy HH:mm}";
            FindViewById<Button>(Resource.Id.resultado_pagamento_concluir).Click += (s, e) =>
            {
                StartActivity(new Intent(this, typeof(HomeActivity)));
                // Finishing keeps the receipt out of the back stack.
                Finish();
            };
        }
    }
}
