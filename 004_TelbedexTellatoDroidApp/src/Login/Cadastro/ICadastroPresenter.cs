/*
 * Sign-up presenter contract: awaitable user creation, login with a NovoUsuario, and login through
 * an external provider.
 */
using Telbedex.Tellato.Usuarios;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.Login.Cadastro
{
    public interface ICadastroPresenter
    {
        Task CadastrarNovoUsuario(NovoUsuario novoUsuario);
        void RealizarLogin(NovoUsuario novoUsuario);
        void EfetuarLoginComTokenExterno(ProvedorExterno provedorExterno);
    }
}
