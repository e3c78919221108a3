/*
 * Loads one establishment for the location tab. When it has both latitude and longitude, the
 * presenter passes its name and address to the fragment, places it on the map and reveals the tab.
 * The container starts hidden, the loading dialog always closes, and any failure shows a generic
 * message. The loaded establishment is kept so the ride link can later be built from its name and
 * coordinates.
 */
using System;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.External.Services;

namespace Telbedex.Tellato.Droid.App.HotSite.LocalizacaoEstabelecimento
{
    internal class LocalizacaoDoEstabelecimentoNoHotSitePresenter : ILocalizacaoDoEstabelecimentoNoHotSitePresenter
    {
        private readonly ILocalizacaoDoEstabelecimentoNoHotSiteFragment view;
        /// <summary>
        /// Null until a load succeeds; ConstruirUrlUber depends on it.
        /// </summary>
        private Estabelecimento estabelecimento;

        public LocalizacaoDoEstabelecimentoNoHotSitePresenter(ILocalizacaoDoEstabelecimentoNoHotSiteFragment view)
        {
            this.view = view;
        }

        /// <summary>
        /// An establishment with no coordinates keeps the tab hidden.
        /// </summary>
        public async void DefinirLocalizacaoEstabelecimento(int _idDoEstabelecimento)
        {
            try
            {
                view.OcultarContenedor();
                view.AbrirLoad();
                estabelecimento = await new EstabelecimentosApiClient().ObterDadosDeEstabelecimento(_idDoEstabelecimento);
                if (estabelecimento.Latitude.HasValue && estabelecimento.Longitude.HasValue)
                {
                    // The name is sent before the map is requested, so the marker title is already
                    // stored when the map calls back.
                    view.RetornarDadosEstabelecimento(estabelecimento.Latitude.Value, estabelecimento.Longitude.Value, estabelecimento.Nome, estabelecimento.Endereco);
                    ExibirEstabelecimentoNoMiniMapa(estabelecimento.Latitude.Value, estabelecimento.Longitude.Value);
                    view.MostrarContenedor();
                }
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

        public void ExibirEstabelecimentoNoMiniMapa(double latitude, double longitude)
        {
            view.MostrarEstabelecimentoNoMapa(latitude, longitude);
        }

        /// <summary>
        /// The value handed in is true when the ride app is NOT installed: then the web
        /// (universal) link is used, else the app link.
        /// </summary>
        public void ConstruirUrlUber(bool uberNaoInstalado)
        {
            // Before the load finishes, or after it fails, the field is null and a tap on the
            // button does nothing.
            if (estabelecimento != null)
                view.AbrirUrlNoNavegador(new UberService().GerarLinkParaAplicativo(estabelecimento.Nome, estabelecimento.Latitude, estabelecimento.Longitude, uberNaoInstalado));
        }
    }
}
