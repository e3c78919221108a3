/*
 * View contract for a professionals tab: build the list with a flag that allows rating
 * professionals, show errors, and refresh one row by position.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.HotSite.Profissional
{
    public interface IProfissionaisDoHotSiteFragment
    {
        void ConstruirListaDeProfissionaisDoEstabelecimento(List<ProfissionalEstabelecimento> listaDeProfissionalEstabelecimento, bool permiteAvaliarProfissional);
        void ExibirErro(string mensagem);
        void AtualizarItem(int position);
    }
}
