/*
 * Fetches an establishment's additional information and asks the information fragment to build
 * each section that the information object lists, in the order of that list. The container is
 * hidden and a loading dialog opened first. The container is shown again only after every section
 * is built, and the dialog closes in every outcome. Any failure, including one while a section is
 * being built, shows a generic message and leaves the container hidden.
 */
using System;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.Estabelecimentos.Enums;

namespace Telbedex.Tellato.Droid.App.HotSite.Informacao
{
    public class InformacoesDoHotSitePresenter : IInformacoesDoHotSitePresenter
    {
        private readonly IInformacoesDoHotSiteFragment view;

        public InformacoesDoHotSitePresenter(IInformacoesDoHotSiteFragment view)
        {
            this.view = view;
        }

        /// <summary>
        /// Builds the sections the core library says have content.
        /// </summary>
        public async void ObterInformacoes(int idDoEstabelecimento)
        {
            try
            {
                view.OcultarContenedor();
                view.AbrirLoad();
                var cliente = new EstabelecimentosApiClient();
                var informacoes = await cliente.ObterInformacoesAdicionaisDeEstabelecimento(idDoEstabelecimento);
                // Only the sections this list returns are built; a value that matches no case is
                // passed over without a call.
                foreach (var secao in informacoes.ObterInformacoesAExibir())
                {
                    switch (secao)
                    {
                        case InformacoesAdicionaisEnum.QuemSomos: view.ConstruirQuemSomos(informacoes.QuemSomos); break;
                        case InformacoesAdicionaisEnum.InstrucoesEspeciais: view.ConstruirInstrucoesEspeciais(informacoes.InstrucoesEspeciais); break;
                        case InformacoesAdicionaisEnum.PoliticaDeCancelamento: view.ConstruirPoliticaDeCancelamento(informacoes.PoliticaCancelamento); break;
                        case InformacoesAdicionaisEnum.Facilidades: view.ConstruirFacilidades(informacoes.Facilidades); break;
                        case InformacoesAdicionaisEnum.FormasDePagamento: view.ConstruirFormasDePagamento(informacoes.FormasDePagamento); break;
                        // The banner also needs the establishment's name, so a second request
                        // through the same client fetches the establishment data, but only when
                        // this section is listed; if it fails, the catch below handles it like any
                        // other error.
                        case InformacoesAdicionaisEnum.UrlEcommerce: view.ConstruirBannerEcommerce(informacoes.UrlEcommerce, (await cliente.ObterDadosDeEstabelecimento(idDoEstabelecimento)).Nome); break;
                        case InformacoesAdicionaisEnum.HorarioDeFuncionamento: view.ConstruirListaDeHorariosDeFuncionamento(informacoes.ObterHorarioDeFuncionamentoPorDia()); break;
                        case InformacoesAdicionaisEnum.Idiomas: view.ConstruirIdiomas(informacoes.Idiomas); break;
                        case InformacoesAdicionaisEnum.Telefones: view.ConstruirTelefone(informacoes.Telefones); break;
                        case InformacoesAdicionaisEnum.Site: view.ConstruirSite(informacoes.Website); break;
                    }
                }
                view.MostrarContenedor();
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
            finally
            {
                view.FecharLoad();
            }
        }
    }
}
