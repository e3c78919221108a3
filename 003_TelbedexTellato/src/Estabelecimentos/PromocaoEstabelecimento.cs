/*
 * Holds only the photo URL of one establishment promotion.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class PromocaoEstabelecimento
    {
        public string UrlFoto { get; set; }
    }
}
