/*
 * Registers a new credit card through the API client and reports the result to the activity.
 * CadastrarCartao awaits the client, then either passes the stored card to the activity or sends
 * an error message to MostrarError. MostrarError decides whether the form is reset so the user can
 * try again or the screen is closed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Util;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.PagamentoOnline.Api;
using Telbedex.Tellato.PagamentoOnline.DTO;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar
{
    internal class CadastroCartaoPresenter : ICadastroCartaoPresenter
    {
        private ICadastroCartaoActivity _iCadastroCartaoActivity;

        private ICartaoCreditoApiClient _iCartaoCreditoApiClient;
        /// <summary>
        /// The client is created on first access and kept, so every registration from this
        /// presenter uses the same instance.
        /// </summary>
        public ICartaoCreditoApiClient CartaoCreditoApiClient
        {
            get
            {
                if (_iCartaoCreditoApiClient == null)
                {
                    _iCartaoCreditoApiClient = new CartaoCreditoApiClient();
                }

                return _iCartaoCreditoApiClient;
            }
        }

        public CadastroCartaoPresenter(ICadastroCartaoActivity _iCadastroCartaoActivity)
        {
            this._iCadastroCartaoActivity = _iCadastroCartaoActivity;
        }

        /// <summary>
        /// Only FlurlHttpException and ValidationException are caught here; any other exception
        /// reaches the caller of this task.
        /// </summary>
        public async Task CadastrarCartao(NovoCartaoDeCreditoDTO CartaoDeCredito)
        {
            try
            {
                var CartaoCadastrado = await CartaoCreditoApiClient.CadastrarCartaoDeCredito(CartaoDeCredito);
                // Loading is closed before the result is checked, so it ends on the success path
                // and on the empty-reply path alike.
                _iCadastroCartaoActivity.FecharLoad();
                // A null reply or an IdCartao of 0 counts as failure and goes to MostrarError with
                // the generic message, which resets the form.
                if (CartaoCadastrado != null && CartaoCadastrado.IdCartao != 0)
                {
                    _iCadastroCartaoActivity.CadastroRealizado(CartaoCadastrado);
                    return;
                }

                Log.Error("CadastroCartaoPresenter", "Erro ao cadastrar cartao");
                MostrarError(Mensagens.ErroGenerico);
            }
            catch (FlurlHttpException httpException)
            {
                Log.Error("CadastroCartaoPresenter", "Erro ao cadastrar cartao", httpException.StackTrace);
                MostrarError(httpException.Message);
            }
            catch (ValidationException validationException)
            {
                Log.Error("CadastroCartaoPresenter", "Erro ao cadastrar cartao", validationException.StackTrace);
                // Only the first validation error is shown to the user.
                MostrarError(validationException.Erros.First().Mensagem);
            }
        }

        private void MostrarError(string mensagem)
        {
            _iCadastroCartaoActivity.FecharLoad();
            // A non-empty message keeps the screen open for another try. A null or empty message,
            // such as an HTTP exception with no text, shows the generic error and closes the
            // activity.
            if (!string.IsNullOrEmpty(mensagem))
            {
                _iCadastroCartaoActivity.MostrarMensagem(mensagem);
                _iCadastroCartaoActivity.Reset();
                return;
            }

            _iCadastroCartaoActivity.MostrarMensagem(Mensagens.ErroGenerico);
            _iCadastroCartaoActivity.FecharActivity();
        }
    }
}
