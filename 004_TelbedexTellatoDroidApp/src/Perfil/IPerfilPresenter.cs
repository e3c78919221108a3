/*
 * Profile presenter contract: update a Perfil, await the current Perfil, fetch an
 * external-provider photo and upload photo bytes. Perfil is qualified because the bare name would
 * resolve to the enclosing Perfil namespace.
 */
using Telbedex.Tellato.Usuario;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.Perfil
{
    public interface IPerfilPresenter
    {
        void AlterarPerfil(Tellato.Usuario.Perfil perfilUsuario);
        Task<Tellato.Usuario.Perfil> ObterPerfil();
        void ObterFotoDeProvedorExterno();
        void AtualizarFotoDoPerfil(byte[] fotoBytes);
    }
}
