/*
 * Collects the current password, the new one and its confirmation, checks them against rules kept
 * by the base screen, and sends the change to the user API. Each rule pairs a field and its label
 * with a test and a message. A successful call toasts a confirmation and closes the screen.
 * Server-side validation errors show their first message, and any other failure shows the generic
 * error and leaves the screen open.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.Util.Validation;
using Telbedex.Tellato.Usuario.Api;

namespace Telbedex.Tellato.Droid.App.Perfil.TrocaSenha
{
    /// <summary>
    /// Changes the signed-in user's password: the current one, the new one and its confirmation.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TrocarSenhaActivity : ViewWithValidationHelper
    {
        private EditText senhaAtual;
        private EditText novaSenha;
        private EditText confirmacao;
        private ProgressDialog progressDialog;

        protected override int LayoutResource => Resource.Layout.trocar_senha_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            senhaAtual = FindViewById<EditText>(Resource.Id.trocar_senha_atual);
            novaSenha = FindViewById<EditText>(Resource.Id.trocar_senha_nova);
            confirmacao = FindViewById<EditText>(Resource.Id.trocar_senha_confirmacao);
            var labelAtual = FindViewById<TextInputLayout>(Resource.Id.trocar_senha_label_atual);
            var labelNova = FindViewById<TextInputLayout>(Resource.Id.trocar_senha_label_nova);
            var labelConfirmacao = FindViewById<TextInputLayout>(Resource.Id.trocar_senha_label_confirmacao);

            // The rules are added in this order, with each field's required test before its other
            // test.
            ValidationRules.Add(new ValidationRule<EditText>(senhaAtual, labelAtual, v => !string.IsNullOrEmpty(v.Text), Mensagens.Perfil.InformeASenhaAtual));
            ValidationRules.Add(new ValidationRule<EditText>(novaSenha, labelNova, v => !string.IsNullOrEmpty(v.Text), Mensagens.Perfil.InformeANovaSenha));
            // The new password needs at least six characters: five fails and six passes.
            ValidationRules.Add(new ValidationRule<EditText>(novaSenha, labelNova, v => v.Text.Length >= 6, Mensagens.Perfil.NovaSenhaDeveTerNoMinimo6Caracteres));
            ValidationRules.Add(new ValidationRule<EditText>(confirmacao, labelConfirmacao, v => !string.IsNullOrEmpty(v.Text), Mensagens.Perfil.InformeAConfirmacaoDaNovaSenha));
            // The confirmation is compared with the new password's text when the rule runs, not
            // when it is added.
            ValidationRules.Add(new ValidationRule<EditText>(confirmacao, labelConfirmacao, v => v.Text == novaSenha.Text, Mensagens.Perfil.NovaSenhaDeveSerIgualAConfirmacao));

            FindViewById<Button>(Resource.Id.trocar_senha_confirmar).Click += (s, e) => TrocarSenha();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        private async void TrocarSenha()
        {
            // When Valid() returns false, nothing is sent and no dialog opens.
            if (!Valid())
                return;

            try
            {
                progressDialog.ConfigStartLoading();
                // The API receives the current password and the new one; the confirmation is only
                // checked here on the screen.
                await new UsuarioApiClient().SolicitarTrocaDeSenha(senhaAtual.Text, novaSenha.Text);
                Mensagens.Perfil.SenhaAtualizadaComSucesso.ToastShow();
                // The screen closes only on success; the finally block still dismisses the dialog
                // first.
                Finish();
            }
            catch (ValidationException ex)
            {
                // Only the first of the server's validation errors is shown.
                ex.Erros.First().Mensagem.ToastShow(ToastLength.Long);
            }
            catch (Exception)
            {
                // Any other failure leaves the fields as typed, so the user can retry.
                Mensagens.ErroGenerico.ToastShow(ToastLength.Long);
            }
            finally
            {
                // Runs on every path after the dialog was opened, failures included.
                progressDialog.Dismiss();
            }
        }
    }
}
