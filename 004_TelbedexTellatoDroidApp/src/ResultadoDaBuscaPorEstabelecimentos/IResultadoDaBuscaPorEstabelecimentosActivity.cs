/*
 * View contract for establishment search results: it mirrors filter state back into the controls,
 * including nullable price bounds, km area options, discount and online-payment switches,
 * facilities and the applied-filter count. It also builds the result list, toggles loading, clears
 * a row's favorite check, removes the paging loader and updates one establishment.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    public interface IResultadoDaBuscaPorEstabelecimentosActivity
    {
        void ErroNoResultadoDaBuscaPorEstabelecimentos(string message);
        void SetValorMinimoDoPreco(decimal? precoInicial);
        void SetValorMaximoDoPreco(decimal? precoFinal);
        void MontarListaDeAreaDeBuscaPorKm(List<string> listaDeAreaDeBusca);
        void SetSomenteComDesconto(bool somenteComDesconto);
        void SetSomenteComPagamentoOnline(bool somenteComPagamentoOnline);
        void MontarListaDeFacilidades(List<string> listaDeFacilidades);
        void SetNumeroDeFiltrosAplicados(int numeroDeFiltrosAplicados);
        void ConstroiEstabelecimentosPesquisados(List<EstabelecimentoPesquisa> registros);
        void AbrirPopupCarregando();
        void FecharPopupCarregando();
        void DesmarcarCheckDeFavorito(int position);
        void RemoverLoadDePaginacao();
        void ConstruirRecycle();
        void ExibirMensagemEstabelecimentoNaoEncontrado();

        void AtualizarEstabelecimento(Estabelecimento estabelecimento);
    }
}
