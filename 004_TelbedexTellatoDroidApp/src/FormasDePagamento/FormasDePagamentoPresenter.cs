/*
 * Presenter for the card list screen: it calls the card API client and drives the screen through
 * `IFormasDePagamentoActivity`. Both public operations are `async void`, so callers cannot await
 * them, and each one catches its own failures. The API client is created lazily on first use and
 * then reused.
 */
using Android.Util;
using Flurl.Http;
using Telbedex.Tellato.PagamentoOnline.Api;
using Telbedex.Tellato.PagamentoOnline.DTO;
using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.FormasDePagamento
{
    class FormasDePagamentoPresenter : IFormasDePagamentoPresenter
    {
        IFormasDePagamentoActivity _iFormasDePagamentoActivity;
        ICartaoCreditoApiClient _iCartaoCreditoApiClient;

        public FormasDePagamentoPresenter(IFormasDePagamentoActivity iFormasDePagamentoActivity)
        {
            this._iFormasDePagamentoActivity = iFormasDePagamentoActivity;
        }

        /// <summary>
        /// Created on first access and cached in `_iCartaoCreditoApiClient` for all later calls.
        /// </summary>
        public ICartaoCreditoApiClient CartaoCreditoApiClient
        {
            get
            {
                if(_iCartaoCreditoApiClient == null)
                {
                    _iCartaoCreditoApiClient = new CartaoCreditoApiClient();
                }
                return _iCartaoCreditoApiClient;
            }
        }

        /// <summary>
        /// The load overlay opens before the request. A non-empty result goes to the list, and an
        /// empty one to the no-cards view; both paths then close the overlay. Any failure is
        /// logged, the generic error is shown and the screen is closed.
        /// </summary>
        public async void ObterFormasDePagamentoAsync()
        {
            try
            {
                _iFormasDePagamentoActivity.AbrirLoad();
                ICollection<CartaoDeCreditoDTO> cartoes = await CartaoCreditoApiClient.ObterCartoesDoUsuario();
                if (cartoes.Count > 0)
                {
                    _iFormasDePagamentoActivity.MontarListaDeFormasDePagamento(cartoes);
                    _iFormasDePagamentoActivity.FecharLoad();
                }
                else
                {
                    _iFormasDePagamentoActivity.ConstruirSemCartoes();
                    _iFormasDePagamentoActivity.FecharLoad();
                }
            }
            catch (FlurlHttpException ex)
            {
                Log.Error("TRINKSAPP", "[FormasDePagamentoPresenter] Erro ao obter formas de pagamento. Mensagem: {0}, StackTrace: {1}", ex.Message, ex.StackTrace);

                // The HTTP exception's inner exceptions are logged down to two levels, where
                // present.
                if (ex.InnerException != null)
                {
                    Log.Error("TRINKSAPP", "InnerException Message: {0}, StackTrace: {1}", ex.InnerException.Message, ex.InnerException.StackTrace);

                    if (ex.InnerException.InnerException != null)
                    {
                        Log.Error("TRINKSAPP", "InnerException.InnerException Message: {0}, StackTrace: {1}", ex.InnerException.InnerException.Message, ex.InnerException.InnerException.StackTrace);
                    }
                }
                MostrarMensagemEhFecharActivity();
            }
            catch (Exception ex)
            {
                Log.Error("TRINKSAPP", "[FormasDePagamentoPresenter] Erro ao obter formas de pagamento. Mensagem: {0}, StackTrace: {1}", ex.Message, ex.StackTrace);
                MostrarMensagemEhFecharActivity();
            }
        }

        private void MostrarMensagemEhFecharActivity()
        {
            this.MostrarMensagemGenerico();
            this._iFormasDePagamentoActivity.FinalizarActivity();
        }

        /// <summary>
        /// A null card or an id of zero or less shows the generic error without calling the API. On
        /// success the row is removed before the confirmation toast; a false result shows the
        /// generic error. Unlike a load failure, a delete failure leaves the screen open.
        /// </summary>
        public async void ExcluirCartao(CartaoDeCreditoDTO cartao)
        {
            try
            {
                _iFormasDePagamentoActivity.AbrirLoad();
                if (cartao == null || cartao.IdCartao <= 0)
                {
                    this.MostrarMensagemGenerico();
                    return;
                }

                bool excluido = await this.CartaoCreditoApiClient.ExcluirCartaoDeCredito(cartao.IdCartao);
                _iFormasDePagamentoActivity.FecharLoad();
                if (excluido)
                {
                    this._iFormasDePagamentoActivity.CartaoExcluido();
                    this._iFormasDePagamentoActivity.MostrarMensagem("Cartão excluído.");
                }
                else
                {
                    this._iFormasDePagamentoActivity.MostrarMensagem(Mensagens.ErroGenerico);
                }
            }
            catch (FlurlHttpException fe)
            {
                Log.Error("FormasDePagamentoPresenter", "Erro ao eliminar cartao", fe.StackTrace);
                this.MostrarMensagemGenerico();
            }
            catch (Exception e)
            {
                Log.Error("FormasDePagamentoPresenter", "Erro ao eliminar cartao", e.StackTrace);
                this.MostrarMensagemGenerico();
            }

        }

        /// <summary>
        /// Closes the load overlay before the toast, so every error path here also hides the
        /// progress dialog.
        /// </summary>
        private void MostrarMensagemGenerico()
        {
            _iFormasDePagamentoActivity.FecharLoad();
            _iFormasDePagamentoActivity.MostrarMensagem(Mensagens.ErroGenerico);
        }
    }
}
