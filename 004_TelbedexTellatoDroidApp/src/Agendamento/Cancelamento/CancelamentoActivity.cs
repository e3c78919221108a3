/*
 * Shows the appointment's service, establishment and time, taken from extras set by the details
 * screen, and asks for a reason. Cancelar checks that the reason is not blank, then calls the
 * cancel API with the trimmed text. On success it sets Result.Ok, with the returned status and the
 * trimmed reason as extras, and closes. Errors leave the screen open with a toast, and no result
 * is set.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos;
using Telbedex.Tellato.Agendamentos.Api;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.Agendamento.Cancelamento
{
    /// <summary>
    /// Cancels the appointment it is given, with the user's reason, and hands the new status and
    /// the reason back to the details screen.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CancelamentoActivity : BaseActivity
    {
        /// <summary>
        /// Kept after OnCreate because Cancelar needs its IdAgendamento.
        /// </summary>
        private AgendamentoServico servico;
        private EditText motivo;
        private ProgressDialog progressDialog;

        protected override int LayoutResource => Resource.Layout.cancelamento_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            // The establishment may be absent, so it is read with ?. below. The service is used
            // directly, so this screen requires that extra.
            var estabelecimento = NavigateApp.GetExtra<AgendamentoEstabelecimento>(Intent, "MeusCompromissosDetalhesActivity.AgendamentoEstabelecimento");
            servico = NavigateApp.GetExtra<AgendamentoServico>(Intent, "MeusCompromissosDetalhesActivity.AgendamentoServico");
            FindViewById<TextView>(Resource.Id.cancelamento_servico).Text = $"{servico.Nome} - {estabelecimento?.Nome} - {servico.Data:dd/MM/yyyy HH:mm}";
            motivo = FindViewById<EditText>(Resource.Id.cancelamento_motivo);
            FindViewById<Button>(Resource.Id.cancelamento_confirmar).Click += (s, e) => Cancelar();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        private async void Cancelar()
        {
            // An empty or whitespace-only reason is refused before any request is made.
            if (string.IsNullOrWhiteSpace(motivo.Text))
            {
                Mensagens.Agendamentos.MotivoCancelamentoObrigatoria.ToastShow(ToastLength.Long);
                return;
            }

            try
            {
                progressDialog.ConfigStartLoading();
                // The text is trimmed here and again for the result, so the server and the caller
                // get the same reason.
                var status = await new AgendamentosApiClient().CancelarAgendamento(servico.IdAgendamento, new AgendamentoCancelar { Motivo = motivo.Text.Trim() });
                var resultado = new Intent();
                NavigateApp.PutExtra(resultado, "MeusCompromissosDetalhesActivity.AgendamentoStatus", status);
                NavigateApp.PutExtra(resultado, "MeusCompromissosDetalhesActivity.MotivoDoCancelamento", motivo.Text.Trim());
                // The result is set only after the API call succeeds.
                SetResult(Result.Ok, resultado);
                Mensagens.Agendamentos.CancelamentoRealizadoComSucesso.ToastShow(ToastLength.Long);
                Finish();
            }
            catch (ValidationException ex)
            {
                ex.Erros.First().Mensagem.ToastShow(ToastLength.Long);
            }
            catch (Exception)
            {
                Mensagens.ErroGenerico.ToastShow(ToastLength.Long);
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }
    }
}
