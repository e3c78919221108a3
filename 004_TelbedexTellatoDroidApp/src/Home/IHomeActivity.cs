/*
 * View contract for the home screen: it receives service categories, toggles a category loader
 * apart from the general loader, shows messages and opens the establishment search results.
 */
using Telbedex.Tellato.Servicos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.Home
{
    public interface IHomeActivity
    {
        void CarregaListaDeCategoriasDeServico(List<CategoriaServicoBusca> listaDeCategoriasDeServicos);
        void ExibirLoadCategoriaDeServico();
        void OcultarLoadCategoriaDeServico();

        void ExibirLoad();
        void OcultarLoad();

        void ExibirMensagem(string mensagem);
        void IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm();
    }
}
