/*
 * View contract for current appointments: it receives a page of Agendamento records with the total
 * count, shows an empty state, toggles loading, drops the paging loader and closes the screen.
 */
using Telbedex.Tellato.Agendamentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais
{
    public interface IMeusCompromissosAtuaisFragment
    {
        void ExibirMensagem(string mensagem);
        void DevolverAgendamentos(List<Telbedex.Tellato.Agendamentos.Agendamento> registros, int totalRegistros);
        void ConstruirSemCompromissosAtuais();
        void ExibirLoad();
        void OcultarLoad();
        void RemoverLoadingPaginador();
        void FecharActivity();
    }
}
