/*
 * Establishment-services view contract: build the categories with their services, and show
 * messages.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;


namespace Telbedex.Tellato.Droid.App.ServicoDoEstabelecimento
{
    public interface IServicoDoEstabelecimentoFragment
    {
        void ConstruirListaDeCategoriasComServicos(List<CategoriaServicoEstabelecimento> listCategoriaServicoEstabelecimento);
        void ExibirMensagem(string mensagem);
    }
}
