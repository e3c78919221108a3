namespace Telbedex.Tellato.App.BuscarEndereco.Cep
{
    /// <summary>
    /// View side of the search by CEP.
    /// </summary>
    public interface IBuscaDeEnderecoPorCepFragment
    {
        void InicializarLoading();
        void NavegarParaResultadoDaBuscaPorEndereco();
        void ExibirMensagem(string mensagem);
    }

    public interface IBuscaDeEnderecoPorCepPresenter
    {
        void BuscarPorCep(string cep);
    }
}
