/*
 * Carousel presenter contract: awaitable photo loading by establishment id, and a favorite toggle
 * for an establishment that cannot be awaited.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.HotSite.CarouselFotosEstabelecimento
{
    public interface ICarouselDeFotosDoEstabelecimentoPresenter
    {
        Task ObterFotosDoEstabelecimento(int idDoEstabelecimento);
        void MarcarOuDesmarcarEstabelecimentoFavorito(int id, bool ehFavorito);
    }
}
