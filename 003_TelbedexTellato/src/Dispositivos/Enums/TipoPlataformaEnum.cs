/*
 * Platform codes that start at 1, unlike DevicePlatform, so casting between the two shifts values.
 */
namespace Telbedex.Tellato.Dispositivos.Enums
{
    public enum TipoPlataformaEnum
    {
        iOS = 1,
        Android = 2
    }
}
