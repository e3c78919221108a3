/*
 * Booking statuses numbered 1 to 10, with no zero member, so default(AgendamentoStatusEnum) has no
 * name.
 */
namespace Telbedex.Tellato.Agendamentos.Enums
{
    public enum AgendamentoStatusEnum
    {
        Solicitado = 1,
        Aceito = 2,
        AguardandoConfirmacaoEstabelecimento = 3,
        Confirmado = 4,
        ClienteEmAtendimento = 5,
        ClienteNaoCompareceu = 6,
        EmAtendimento = 7,
        Finalizado = 8,
        Cancelado = 9,
        Pagado = 10,
    }
}
