/*
 * Presenter contract for establishment search: fetches by text, category or location; separate Set
 * methods for area, non-nullable price bounds, switches and facilities; a refetch when filters
 * change; one-page-at-a-time paging with a reset; a favorite toggle with row position; and loading
 * of one establishment.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
	public interface IResultadoDaBuscaPorEstabelecimentosPresenter
	{
		void RecuperarEstabelecimentosPorTextoPesquisado(string textoPesquisado);
		void RecuperarEstabelecimentosPorCategoria(int idCategoria);
		void SetAreaDaBuscaSelecionada(string areaSelecionada);
		void SetPrecoMinimo(decimal precoMininoSelecionado);
		void SetPrecoMaximo(decimal precoMaximoSelecionado);
		void SetSomenteComDesconto(bool somenteComDesconto);
		void SetSomenteComPagamentoOnline(bool somenteComPagamentoOnline);
		void SetFacilidadesSelecionadas(List<string> facilidadesSelecionadas);
		/// <summary>
		/// Returns void, so the count is not handed back to the caller.
		/// </summary>
		void GetNumeroDeFiltrosAplicados();
		void RecuperarEstabelecimentosQuandoOhFiltroForAlterado();
		void MarcarOuDesmarcarEstabelecimentoFavorito(int id, bool favorito, int position);
		void RecuperarEstabelecimentosPorLocalizacao();
		void RecuperarMaisUmPaginaDeEstabelecimentos();
        void ResetarPaginaAtual();
        void ObterDadosDeEstabelecimento(int idEstabelecimento);
    }
}
