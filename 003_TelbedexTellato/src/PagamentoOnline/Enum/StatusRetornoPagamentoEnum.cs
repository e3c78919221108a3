/*
 * Payment result statuses with implicit values 0 to 6; inserting a member renumbers the ones after
 * it.
 */
namespace Telbedex.Tellato.PagamentoOnline.Enum
{
    public enum StatusRetornoPagamentoEnum
    {
        processing,
        authorized,
        paid,
        refunded,
        waiting_payment,
        pending_refund,
        refused
    }
}
