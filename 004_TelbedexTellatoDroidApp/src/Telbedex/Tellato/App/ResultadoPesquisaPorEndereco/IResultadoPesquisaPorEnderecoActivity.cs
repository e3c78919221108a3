using System.Collections.Generic;

namespace Telbedex.Tellato.App.ResultadoPesquisaPorEndereco
{
    /// <summary>
    /// View side of the list of addresses found for a street or a CEP.
    /// </summary>
    public interface IResultadoPesquisaPorEnderecoActivity
    {
        void AbrirPopupCarregando();
        void FecharPopupCarregando();
        void ConstruirListaDeEnderecosPesquisados(IList<string> enderecos);
        void ExibirErro(string mensagem);
        void IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm();
    }

    public interface IResultadoPesquisaPorEnderecoPresenter
    {
        void RecuperarResultadoDaPesquisaPorTipoDeEndereco();
        void SetarEnderecoSelecionado(string enderecoEscolhido);
    }
}
