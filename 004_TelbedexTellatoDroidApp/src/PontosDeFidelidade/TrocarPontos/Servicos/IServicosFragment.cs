/*
 * Loyalty services view contract: add a page DTO, toggle loading, and show messages and a
 * no-points state.
 */
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    interface IServicosFragment
    {
        void InserirServicos(ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO novaPaginaDeServicos);
        void FecharLoad();
        void AbrirLoad();
        void ExibirMensagem(string mensagem);
        void ConstruirSemPontos();
    }
}
