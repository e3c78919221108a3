/*
 * View contract for an establishment package tab: loading toggles, a package list builder, general
 * and empty-result messages, and a flag telling whether an API query is running.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.HotSite.Pacote
{
    public interface IPacotesDoHotSiteFragment
    {
        void AbrirLoad();
        void FecharLoad();
        void ConstruirListaDePacotesDoEstabelecimento(List<PacoteServicoEstabelecimento> list);
        void ExibirMensagem(string mensagem);
        void ExibirMensagemDeNenhumPacoteEncontrado(string nenhumPacoteEncontrado);
        void ConsultandoApi(bool isConsulta);
    }
}
