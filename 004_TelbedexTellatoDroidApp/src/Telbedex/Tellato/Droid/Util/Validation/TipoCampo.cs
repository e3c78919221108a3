/*
 * Two-value field-type enum; by default numbering Masculino is 0 and Feminino is 1.
 */
namespace Telbedex.Tellato.Droid.Util.Validation
{
    public enum TipoCampo
    {
        Masculino,
        Feminino
    }
}
