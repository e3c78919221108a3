using System;
using System.Linq;
using Android.Util;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Servicos.Api;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.InformacoesServico
{
    /// <summary>
    /// Loads one service's details and pushes them to the screen. The API client is created lazily
    /// on first use.
    /// </summary>
    public class InformacoesServicoPresenter : IInformacoesServicoPresenter
    {
		private IServicosApiClient _servicosClient;
		private IInformacoesServicoActivity _iInformacoesServicoActivity;

		private IServicosApiClient ServicosApiClient
		{
			get
			{
				if (_servicosClient == null)
				{
					_servicosClient = new ServicosApiClient();
				}

				return _servicosClient;
			}
		}

        public InformacoesServicoPresenter(IInformacoesServicoActivity iInformacoesServicoActivity)
		{
			_iInformacoesServicoActivity = iInformacoesServicoActivity;
		}

		/// <summary>
		/// async void, so exceptions not caught here go unobserved by the caller; a service without
		/// details shows its message. The loading dialog is always closed by the finally block.
		/// </summary>
		public async void ObterInformacoesDoServico(int idServicoEstabelecimento)
		{
			try
			{
				_iInformacoesServicoActivity.AbrirLoad();

				// The second argument is passed as 0.
				var detalheDoServicoEstabelecimento = await ServicosApiClient.ObterDetalhesDeUmServicoEstabelecimento(idServicoEstabelecimento, 0);

				if(detalheDoServicoEstabelecimento == null)
				{
					// Shown to the user by the catch below.
					throw new InvalidOperationException("Não foram encontrados dados para o serviço selecionado.");
				}

				_iInformacoesServicoActivity.InserirInformacoesDoServico(detalheDoServicoEstabelecimento.Nome, detalheDoServicoEstabelecimento.UrlFotoPrincipal, detalheDoServicoEstabelecimento.Descricao);
			}
			catch (ValidationException e)
			{
				Log.Error(nameof(InformacoesServicoPresenter), "Ocorreu um erro ao obter informações do servico", e.StackTrace);

                // Shows the first server error message, or the generic message when the list is
                // empty.
                var mensagem = e.Erros.Any() ? e.Erros.First().Mensagem : Mensagens.ErroGenerico;

				_iInformacoesServicoActivity.ExibirMensagem(mensagem);
			}
			catch (InvalidOperationException e)
			{
				_iInformacoesServicoActivity.ExibirMensagem(e.Message);
			}
			finally
			{
				_iInformacoesServicoActivity.FecharLoad();
			}
		}
	}
}
