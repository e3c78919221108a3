/*
 * Card brands numbered 0 to 16, where 0 is Desconhecido. The uppercase names are aliases sharing a
 * lowercase member's value, so MASTERCART, MASTERCARD and mastercard all parse to 2, but
 * converting 2 back to text may give any of these names.
 */
namespace Telbedex.Tellato.PagamentoOnline.Enums
{
    public enum BandeiraDoCartaoEnum
    {
        Desconhecido = 0,
        visa = 1,
        mastercard = 2,
        amex = 3,
        discover = 4,
        aura = 5,
        jcb = 6,
        hipercard = 7,
        elo = 8,
        diners = 9,
        enRoute = 10,
        vouyager = 11,
        HIPER = 12,
        CABAL = 13,
        MAIS = 14,
        BANESCARD = 15,
        CIELO_PROPRIO = 16,
        VISA = visa,
        MASTERCARD = mastercard,
        MASTERCART = mastercard,
        AMEX = amex,
        AMERICAN = amex,
        DINERS = diners,
        DINERSCLUB = diners,
        ELO = elo,
        HIPERCARD = hipercard
    }
}
