/*
 * Card types: credit is 1 and debit is 2, and there is no zero member.
 */
namespace Telbedex.Tellato.PagamentoOnline.Enums
{
    public enum TipoDeCartaoEnum
    {
        Credito = 1,
        Debito = 2
    }
}
