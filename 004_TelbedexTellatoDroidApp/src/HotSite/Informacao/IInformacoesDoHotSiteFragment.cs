/*
 * View contract for an establishment information tab: its methods fill sections such as
 * facilities, about text, special instructions, cancellation policy, payment methods, phones,
 * languages, site and daily opening hours, and toggle loading and the container.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.HotSite.Informacao
{
    public interface IInformacoesDoHotSiteFragment
    {
        void ConstruirFacilidades(List<string> listaDeFacilidades);
        void ConstruirQuemSomos(string textoComInformacoesIniciais);
        void ConstruirInstrucoesEspeciais(string textoComInstrucoesEspeciais);
        void ConstruirPoliticaDeCancelamento(string textoComPoliticasDeCancelamentos);
        void ConstruirFormasDePagamento(List<string> formasDePagamento);
        void ConstruirTelefone(List<string> telefones);
        void ConstruirIdiomas(List<string> textoComIdiomas);
        /// <summary>
        /// Takes both a URL and the establishment name, unlike ConstruirSite, which takes only a
        /// URL.
        /// </summary>
        void ConstruirBannerEcommerce(string urlEcommerce, string nomeEstabelecimento);
        void ConstruirSite(string urlDoSite);
        void ConstruirListaDeHorariosDeFuncionamento(List<HorarioDeFuncionamentoPorDia> listaDeHorariosDeFuncionamento);
        void ExibirMensagem(string mensagem);
        void AbrirLoad();
        void FecharLoad();
        void OcultarContenedor();
        void MostrarContenedor();
    }
}
