/*
 * Appointment-details view contract: a message display that can finish the screen, opening an Uber
 * URL, and receiving a PaginaDeAgendamentos.
 */
using Telbedex.Tellato.Agendamentos;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe
{
    interface IMeusCompromissosDetalhesActivity
    {        
        void ExibirMensagem(string message, bool isFinish);
        void AbrirUrlDoUber(string urlString);
        void AtribuirPaginaDeAgendamentosPorId(PaginaDeAgendamentos paginaDeAgendamentos);
    }
}
