namespace Telbedex.Tellato.Droid.App
{
    /// <summary>
    /// What every screen offers its presenter: a loading popup and the API's alerts.
    /// </summary>
    public interface IBaseView
    {
        void AbrirPopupCarregando();
        void FecharPopupCarregando();
        void ExibirAlertaDaApi(string mensagem);
    }
}
