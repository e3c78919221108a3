/*
 * Carries out the rating screen's API calls and reports the results to its view. It holds the
 * establishment id and the optional appointment id given at construction, and sends both with a
 * new rating. It keeps the loaded professionals in Profissionais, so that a favourite toggle can
 * update the matching entry by its position. A successful save closes the view, and failures
 * become messages shown by the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.Profissionais.Api;

namespace Telbedex.Tellato.Droid.App.Avaliacoes.Avaliar
{
    /// <summary>
    /// Reads and saves the user's rating of an establishment, and marks the professionals who
    /// served them as favourites.
    /// </summary>
    public class AvaliarOhEstabelecimentoPresenter : IAvaliarOhEstabelecimentoPresenter
    {
        private readonly AvaliacoesActivity view;
        private readonly int idDoEstabelecimento;
        private readonly int? idDoHorario;
        /// <summary>
        /// One client is reused for all establishment calls; the favourite toggle creates its own
        /// ProfissionaisApiClient.
        /// </summary>
        private readonly IEstabelecimentosApiClient estabelecimentosApiClient = new EstabelecimentosApiClient();

        /// <param name="idDoHorario">The appointment rated, or null when the rating comes from the establishment's page.</param>
        public AvaliarOhEstabelecimentoPresenter(AvaliacoesActivity view, int idDoEstabelecimento, int? idDoHorario)
        {
            this.view = view;
            this.idDoEstabelecimento = idDoEstabelecimento;
            this.idDoHorario = idDoHorario;
        }

        /// <summary>
        /// The professionals of the given appointments, once loaded.
        /// </summary>
        public List<ProfissionalEstabelecimento> Profissionais { get; private set; } = new List<ProfissionalEstabelecimento>();

        /// <summary>
        /// The id argument shadows the field, and the argument is the one used. A null rating
        /// leaves the view as it is.
        /// </summary>
        public async void RecuperarAhAvaliacaoDoEstabelecimento(int idDoEstabelecimento)
        {
            try
            {
                var avaliacao = await estabelecimentosApiClient.ObterAvaliacaoDoClienteParaEstabelecimento(idDoEstabelecimento);
                if (avaliacao != null)
                    view.ExibirAvaliacao(avaliacao.Avaliacao, avaliacao.TextoAvaliacao);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
        }

        public async void SalvarAvaliacaoDoEstabelecimento(string comentario, int numeroDeEstrelas)
        {
            try
            {
                view.AbrirLoad();
                // IdHorario is null for a rating from the establishment's page, and holds the
                // appointment otherwise.
                await estabelecimentosApiClient.SalvarAvaliacaoParaEstabelecimento(idDoEstabelecimento, new NovaAvaliacaoDeEstabelecimento { Avaliacao = numeroDeEstrelas, IdHorario = idDoHorario, TextoAvaliacao = comentario });
                view.ExibirMensagem(Mensagens.Hotsite.AvaliacaoEnviadaComSucesso);
                // The view closes only after a successful send; FecharLoad still runs afterwards
                // in finally.
                view.Finish();
            }
            catch (ValidationException ex)
            {
                // Only the first validation error is shown.
                view.ExibirMensagem(ex.Erros.First().Mensagem);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroAoEnviarAvaliacao);
            }
            finally
            {
                view.FecharLoad();
            }
        }

        public async void ObterInformacoesParaAvaliacao(int idEstabelecimento, List<int> idsHorario)
        {
            try
            {
                // Replaces the whole list, so the positions used by
                // MarcarOuDesmarcarProfissionalFavorito refer to this load.
                Profissionais = (await estabelecimentosApiClient.ObterInformacoesParaAvaliacao(idEstabelecimento, idsHorario)).ListaProfissionalEstabelecimento;
                view.ExibirProfissionais(Profissionais);
            }
            catch (ValidationException ex)
            {
                view.ExibirMensagem(ex.Erros.First().Mensagem);
            }
        }

        /// <summary>
        /// The API call goes first, so a failure throws before the local list changes. A position
        /// outside the list, such as -1, skips the local update after the server has already
        /// changed.
        /// </summary>
        public async Task MarcarOuDesmarcarProfissionalFavorito(int idDoProfissional, bool ehFavorito, int position)
        {
            await new ProfissionaisApiClient().MarcarOuDesmarcarComoFavorito(idDoProfissional, ehFavorito);
            if (position >= 0 && position < Profissionais.Count)
                Profissionais[position].Favorito = ehFavorito;
        }
    }
}
