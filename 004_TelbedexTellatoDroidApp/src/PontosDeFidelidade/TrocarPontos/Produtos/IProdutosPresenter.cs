/*
 * Products presenter contract: an awaitable load by establishment id and an explicit page number.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos
{
    interface IProdutosPresenter
    {
        Task ObterProdutosPaginadosAsync(int idEstabelecimento, int pagina);
    }
}
