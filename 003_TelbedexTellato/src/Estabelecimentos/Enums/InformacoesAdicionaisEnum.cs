/*
 * Kinds of additional information numbered 0 to 9; QuemSomos is 0, so it is also the enum's
 * default value.
 */
namespace Telbedex.Tellato.Estabelecimentos.Enums
{
    public enum InformacoesAdicionaisEnum
    {
        QuemSomos = 0,
        InstrucoesEspeciais = 1,
        PoliticaDeCancelamento = 2,
        Facilidades = 3,
        UrlEcommerce = 4,
        FormasDePagamento = 5,
        Telefones = 6,
        HorarioDeFuncionamento = 7,
        Idiomas = 8,
        Site = 9
    }
}
