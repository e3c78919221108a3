/*
 * View contract for an establishment location tab: show a point on the map, open a URL in a
 * browser, receive coordinates with name and address, and toggle loading, the container and
 * messages.
 */
using System;
namespace Telbedex.Tellato.Droid.App.HotSite.LocalizacaoEstabelecimento
{
    interface ILocalizacaoDoEstabelecimentoNoHotSiteFragment
    {
        void AbrirLoad();
        void MostrarEstabelecimentoNoMapa(double latitude, double longitude);
        void AbrirUrlNoNavegador(String urlString);
        void RetornarDadosEstabelecimento(double latitude, double longitude, String nome, String endereco);
        void OcultarContenedor();
        void MostrarContenedor();
        void FecharLoad();
        void ExibirMensagem(string mensagem);
    }
}
