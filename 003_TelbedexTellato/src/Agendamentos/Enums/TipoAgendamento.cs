/*
 * How a booking is made; AgendamentoModel starts out as NaoDefinido (0).
 */
namespace Telbedex.Tellato.Agendamentos.Enums
{
    public enum TipoAgendamento
    {
        NaoDefinido = 0,
        PorEstabelecimento = 1,
        PorProfissional = 2
    }
}
