/*
 * Loyalty products view contract: add a page DTO, show messages and a no-points state, and close
 * loading.
 */
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos
{
    interface IProdutosFragment
    {
        void InserirProdutos(ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO novaPaginaDeProdutos);
        void ExibirMensagem(string mensagem);
        void ConstruirSemPontos();
        void FecharLoad();
    }
}
