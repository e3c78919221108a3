/*
 * View contract for past appointments, matching the current-appointments one but without
 * FecharActivity: pages of Agendamento with a total, loading, paging-loader removal and an empty
 * state.
 */
using Telbedex.Tellato.Agendamentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Passados
{
    public interface IMeusCompromissosPassadosFragment
    {
        void ExibirMensagem(string mensagem);
        void DevolverAgendamentos(List<Telbedex.Tellato.Agendamentos.Agendamento> registros, int totalRegistros);
        void ExibirLoad();
        void OcultarLoad();
        void RemoverLoadingPaginador();
        void ConstruirSemCompromissosPassados();
    }
}
