/*
 * Service or product item kind; no member uses 0.
 */
namespace Telbedex.Tellato.ProgramaDeFidelidade.Enum
{
    public enum TipoDeItemConfiguradoEnum
    {
        Servico = 1,
        Produto = 2,
    }
}
