/*
 * Service-info view contract: loading toggles, messages, and filling in the service name, main
 * photo URL and description.
 */
namespace Telbedex.Tellato.Droid.App.MeusCompromisso.InformacoesServico
{
    public interface IInformacoesServicoActivity
    {
        void FecharLoad();
        void ExibirMensagem(string message);
        void AbrirLoad();
        void InserirInformacoesDoServico(string nome, string urlFotoPrincipal, string descricao);
    }
}
