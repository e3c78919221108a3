/*
 * Profile view contract: the update result message, loading toggles and a new photo URL.
 */
namespace Telbedex.Tellato.Droid.App.Perfil
{
    public interface IPerfilActivity
    {
        void MensagemDeRetornoDaAtualizacaoDoPerfil(string mensagem);
        void AbrirLoad();
        void FecharLoad();
        void NovaFoto(string urlFoto);
    }
}
