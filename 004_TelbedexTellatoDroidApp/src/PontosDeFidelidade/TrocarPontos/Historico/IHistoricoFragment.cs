/*
 * Loyalty history view contract: add a page of movement records as an IEnumerable, close loading
 * and show messages.
 */
using Telbedex.Tellato.ProgramaDeFidelidade;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico
{
    interface IHistoricoFragment
    {
        void InserirEventos(IEnumerable<RegistroHistoricoDeMovimentacao> novaPaginaDeEventos);
        void FecharLoad();
        void ExibirMensagem(string mensagem);
    }
}
