/*
 * Callbacks for an address-search view: it fills the state and city lists, enables or disables the
 * city picker and street input, shows errors and loading, and navigates to the results.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.BuscarEndereco.Busca
{
    public interface IBuscaDeEnderecoFragment
    {
        void ConstruirListaDeUfs(IList<string> listaDeUfs);
        void ConstruirListaDeCidades(IList<string> listaDeCidades);
        void HabilitarEhDesabilitaSelectCidade(bool controlador);
        void HabilitarEhDesabilitaInputDeLogradouro(bool controlador);
        void ExibirErro(string message);
        void InicializarLoading();
        void FinalizarLoading();
        void NavegarParaResultadoDaBuscaPorEndereco();
        void NavegarParaResultadoDaBuscaPorEstabelecimentoEhAlterarTextoDoBuscarEm();
    }
}
