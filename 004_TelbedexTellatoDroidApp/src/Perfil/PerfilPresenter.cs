/*
 * Connects a profile screen to a user API client. The profile and photo update actions show a
 * loading indicator on the view, await the API, close the loader and report a message back through
 * view callbacks. Successful updates are also written to Usuario.Usuario. The API client is a
 * lazily created static instance shared by every presenter. The update methods are async void, so
 * callers cannot await them and learn the outcome only through the view.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Usuario;
using Telbedex.Tellato.Usuario.Api;

namespace Telbedex.Tellato.Droid.App.Perfil
{
    public class PerfilPresenter : IPerfilPresenter
    {
        private IPerfilActivity iPerfilView;

        private static IUsuarioApiClient usuarioApiClient;
        /// <summary>
        /// Created on first access without any locking, then reused by all PerfilPresenter
        /// instances.
        /// </summary>
        public static IUsuarioApiClient UsuarioApi
        {
            get
            {
                if (usuarioApiClient == null)
                {
                    usuarioApiClient = new UsuarioApiClient();
                }
                return usuarioApiClient;
            }
        }

        public PerfilPresenter(IPerfilActivity iPerfilView)
        {
            this.iPerfilView = iPerfilView;
        }

        public async void AlterarPerfil(Telbedex.Tellato.Usuario.Perfil perfil)
        {
            string resultado = "";
            try
            {
                iPerfilView.AbrirLoad();
                await UsuarioApi.AtualizarPerfil(perfil);
                resultado = Mensagens.Perfil.PerfilAtualizadoComSucesso;
                Usuario.Usuario.AtualizarNomeEhFotoDoUsuario(perfil.Nome, perfil.UrlFoto);
            }
            catch (ValidationException erroValidacao)
            {
                // Only the first validation error's message is shown. A validation exception with
                // no errors falls back to a photo-related message.
                if (erroValidacao.Erros.Any())
                {
                    resultado = erroValidacao.Erros.ElementAt(0).Mensagem;
                }
                else
                {
                    resultado = "Ocorreu um erro ao enviar sua foto. Por favor, tente novamente.";
                }
            }
            catch (Exception){
                resultado = "Ocorreu um erro ao atualizar seu perfil. Tente novamente mais tarde.";
            }
            finally
            {
                iPerfilView.FecharLoad();
            }
            // Runs after the finally block, so on success or on a caught failure the view gets its
            // message after the loader is closed.
            iPerfilView.MensagemDeRetornoDaAtualizacaoDoPerfil(resultado);
        }

        public async Task<Telbedex.Tellato.Usuario.Perfil> ObterPerfil()
        {
            // Opens no loader and catches nothing, so API exceptions propagate to the awaiting
            // caller.
            return (await UsuarioApi.ObterPerfilDoUsuario());
        }

        public async void ObterFotoDeProvedorExterno()
        {
            try
            {
                iPerfilView.AbrirLoad();
                var novaFoto = await UsuarioApi.ObterFotoDeProvedorExterno();
                // AtualizarFoto closes the loader itself, and the finally closes it again, so
                // FecharLoad can run more than once per call.
                AtualizarFoto(novaFoto);
            }
            catch (Exception ex)
            {
                iPerfilView.FecharLoad();
                iPerfilView.MensagemDeRetornoDaAtualizacaoDoPerfil(ex.Message);
            }
            finally
            {
                iPerfilView.FecharLoad();
            }
        }

        public async void AtualizarFotoDoPerfil(byte[] fotoBytes)
        {
            try
            {
                iPerfilView.AbrirLoad();
                // The API always receives this fixed file name, whatever format the bytes hold.
                string nomeDaFoto = "foto.jpg";
                var novaFoto = await UsuarioApi.AtualizarFotoDoPerfil(fotoBytes, nomeDaFoto);
                AtualizarFoto(novaFoto);
            }
            catch (Exception ex)
            {
                iPerfilView.FecharLoad();
                iPerfilView.MensagemDeRetornoDaAtualizacaoDoPerfil(ex.Message);
            }
            finally
            {
                iPerfilView.FecharLoad();
            }
        }

        private void AtualizarFoto(NovaFotoUsuario novaFoto)
        {
            // A null result or an empty URL counts as failure and is reported with the generic
            // error message.
            if (novaFoto != null && !string.IsNullOrEmpty(novaFoto.UrlFoto))
            {
                iPerfilView.NovaFoto(novaFoto.UrlFoto);
                // Keeps the currently stored name and replaces only the photo URL.
                Usuario.Usuario.AtualizarNomeEhFotoDoUsuario(Usuario.Usuario.Nome, novaFoto.UrlFoto);
                iPerfilView.FecharLoad();
            }
            else
            {
                iPerfilView.FecharLoad();
                iPerfilView.MensagemDeRetornoDaAtualizacaoDoPerfil(Mensagens.ErroGenerico);
            }
        }
    }
}
