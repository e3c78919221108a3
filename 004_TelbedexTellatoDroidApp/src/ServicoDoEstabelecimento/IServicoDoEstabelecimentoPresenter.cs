/*
 * Presenter contract with one void fetch of services by establishment id.
 */
namespace Telbedex.Tellato.Droid.App.ServicoDoEstabelecimento
{
    public interface IServicoDoEstabelecimentoPresenter
    {
        void RecuperarServicosDeEstabelecimentoPorCategoria(int idEstabelecimento);
    }
}
