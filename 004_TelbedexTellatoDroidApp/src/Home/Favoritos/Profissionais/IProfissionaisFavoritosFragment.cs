/*
 * View contract for favorite professionals, extending IBaseView: it receives a page of
 * professional-with-establishment records, refreshes one row by position, drops the paging loader
 * and shows a none-found message.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Profissionais
{
    public interface IProfissionaisFavoritosFragment : IBaseView
    {
        void MontarProfissionaisFavoritosPaginado(List<ProfissionalEstabelecimentoEDadosDoEstabelecimento> listaProfissionaisFavoritos);
        void AtualizarItemClicado(int position);
        void RemoverLoadingPaginador();
        void ExibirMensagemDeNenhumProfissionalEncontrado(string nenhumProfissionalFavoritoEncontrado);
    }
}
