/*
 * View contract for favorite places, extending IBaseView: it receives a page of search results and
 * updates or removes entries by their list position.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares
{
    public interface ILugaresFavoritosFragment : IBaseView
    {
        void MontarEstabelecimentosFavoritosPaginado(List<EstabelecimentoPesquisa> listaEstabelecimentosFavoritos);
        void AtualizarCheckBox(int position);
        void RemoverLoadingPaginador();
        void RemoverEstabelecimento(int position);
    }
}
