/*
 * Presenter contract for address search; the Set methods take the chosen UF, city and street, and
 * no method returns a value to the caller.
 */
namespace Telbedex.Tellato.Droid.App.BuscarEndereco.Busca
{
    public interface IBuscaDeEnderecoPresenter
    {
        void RecuperarListaDeUfs();
        void RecuperarListaDeCidadesPorUf();
        void SetCidadeSelecionada(string cidadeSelecionada);
        void SetUfSelecionada(string ufSelecionada);
        void SetLogradouroBuscado(string logradouro);
        void BuscarEndereco();
    }
}
