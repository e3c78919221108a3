/*
 * Loyalty-points view contract: list establishments with their points, show a no-points state,
 * toggle loading, close the screen and show messages.
 */
using Telbedex.Tellato.ProgramaDeFidelidade;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade
{
    public interface IPontosDeFidelidadeActivity
    {
        void MontarListaDeEstabelecimentosComPontos(IEnumerable<EstabelecimentoComPontosFidelidade> estabelecimentos);
        void ConstruirSemPontos();
        void AbrirLoad();
        void FecharLoad();
        void FecharActivity();
        void ExibirMensagem(string mensagem);
    }
}
