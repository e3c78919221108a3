/*
 * Gives RespostaPaginada<Agendamento> a concrete name and adds no members.
 */
namespace Telbedex.Tellato.Agendamentos
{
    public class PaginaDeAgendamentos : RespostaPaginada<Agendamento>
    {
        
    }
}
