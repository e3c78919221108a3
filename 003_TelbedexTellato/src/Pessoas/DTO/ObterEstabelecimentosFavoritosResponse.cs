/*
 * Response type with no members, so it carries no data as written.
 */
namespace Telbedex.Tellato.Pessoas.DTO
{
    public class ObterEstabelecimentosFavoritosResponse
    {
    }
}
