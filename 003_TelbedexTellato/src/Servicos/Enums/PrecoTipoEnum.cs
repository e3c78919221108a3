/*
 * Price kinds; Normal and Faixa alias PrecoFixo and ApartirDe.
 */
namespace Telbedex.Tellato.Servicos.Enums
{
    public enum PrecoTipoEnum
    {
        PrecoFixo = 1,
        ApartirDe = 2,
        PrecoPromocional = 3,
        Gratuito = 4,
        Normal = PrecoFixo,
        Faixa = ApartirDe
    }

}
