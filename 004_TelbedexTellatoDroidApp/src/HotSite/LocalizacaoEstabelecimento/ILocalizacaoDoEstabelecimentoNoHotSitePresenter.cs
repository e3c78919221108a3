/*
 * Location presenter contract: set up by establishment id, center a mini map on coordinates, and
 * build an Uber URL according to a not-installed flag.
 */
using System;
namespace Telbedex.Tellato.Droid.App.HotSite.LocalizacaoEstabelecimento
{
    interface ILocalizacaoDoEstabelecimentoNoHotSitePresenter
    {
        void DefinirLocalizacaoEstabelecimento(int _idDoEstabelecimento);
        void ExibirEstabelecimentoNoMiniMapa(double latitude, double longitude);
        void ConstruirUrlUber(Boolean uberNaoInstalado);
    }
}
