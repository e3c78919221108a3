/*
 * Supplies a single integer through ObterValor.
 */
namespace Telbedex.Tellato.Core.Interfaces
{
    public interface IDimensaoBaseService
    {
        int ObterValor();
    }
}
