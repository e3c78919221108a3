using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    /// <summary>
    /// The search's starting filter: the place selected, no other criteria.
    /// </summary>
    public class FiltroParaPesquisaEstabelecimentos
    {
        public FiltroPesquisaEstabelecimento RetornaFiltroELocalizacao()
        {
            return FiltroPesquisaEstabelecimento.CriarFiltroPorLocalSelecionado();
        }
    }
}
