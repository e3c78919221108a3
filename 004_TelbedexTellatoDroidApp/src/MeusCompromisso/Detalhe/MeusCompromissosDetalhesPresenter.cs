using System;
using Telbedex.Tellato.Agendamentos.Api;
using Telbedex.Tellato.External.Services;
using Telbedex.Tellato.Notificacoes.Api;
using Telbedex.Tellato.Notificacoes.Enums;
using Telbedex.Tellato.Notificacoes.Models;
using Telbedex.Tellato.Profissionais.Api;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe
{
    /// <summary>
    /// The appointment's details: loading it by id, the late notice to the establishment, the ride
    /// link and the professional's favourite mark.
    /// </summary>
    internal class MeusCompromissosDetalhesPresenter : IMeusCompromissosDetalhesPresenter
    {
        private readonly IMeusCompromissosDetalhesActivity view;

        public MeusCompromissosDetalhesPresenter(IMeusCompromissosDetalhesActivity view)
        {
            this.view = view;
        }

        /// <summary>
        /// The value handed in is the screen's UberNaoInstalado(), true when the ride app is NOT
        /// installed: then the web (universal) link is used, else the app link.
        /// </summary>
        public void ObterUrlDoUber(string nome, double? latitude, double? longitude, bool uberNaoInstalado)
        {
            view.AbrirUrlDoUber(new UberService().GerarLinkParaAplicativo(nome, latitude, longitude, uberNaoInstalado));
        }

        public async void NotificarOhEstabelecimentoSobreOhAtrasoDoCliente(DateTime dataDoAgendamentoDoServico, int idDoEstabelecimento)
        {
            try
            {
                await new NotificacoesApiClient().CriarNotificacaoEstabelecimento(new NotificacaoEstabelecimento
                {
                    IdEstabelecimento = idDoEstabelecimento,
                    DataHoraReferencia = dataDoAgendamentoDoServico,
                    TipoNotificacaoEstabelecimento = TipoNotificacaoEstabelecimentoEnum.VouAtrasar10Minutos
                });
                view.ExibirMensagem(Mensagens.MeusCompromissos.NotificacaoDeAtrasoCriadaComSucesso, false);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico, false);
            }
        }

        /// <summary>
        /// The screen hands in the mark as it was before the tap, so the opposite is saved.
        /// </summary>
        public async void FavoritarProfissional(int idProfissionalEstabelecimento, bool favorito)
        {
            try
            {
                await new ProfissionaisApiClient().MarcarOuDesmarcarComoFavorito(idProfissionalEstabelecimento, !favorito);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico, false);
            }
        }

        public async void ObterAgendamentoPorId(int id)
        {
            try
            {
                view.AtribuirPaginaDeAgendamentosPorId(await new AgendamentosApiClient().ObterAgendamentoPorId(id));
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.MeusCompromissos.AgendamentoNaoEstaMaisDisponivel, true);
            }
        }
    }
}
