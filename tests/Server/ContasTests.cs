/*
 * Covers accounts against the test server: password, refresh and external-token login, sign-up
 * validation, profile and photo updates, password recovery and change, account deletion,
 * notifications, feedback and app data. Login returns a token that Entrar stores in the static
 * session through Sessao.Login, and later client calls run as that user. Sessao.Logout clears the
 * session. Token-endpoint failures arrive as FlurlHttpException with a JSON error body, while API
 * rule failures arrive as ValidationException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Flurl.Http;
using Telbedex.Tellato;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.App.Api;
using Telbedex.Tellato.Feedback;
using Telbedex.Tellato.Feedback.Api;
using Telbedex.Tellato.Notificacoes.Api;
using Telbedex.Tellato.oAuth;
using Telbedex.Tellato.oAuth.Api;
using Telbedex.Tellato.Usuario.Api;
using Telbedex.Tellato.Usuarios;
using Telbedex.Tellato.Usuarios.Api;
using Xunit;
using Sessao = Telbedex.Tellato.Usuario.Usuario;

namespace Tellato.Tests.Server
{
    public class ContasTests : IClassFixture<ServidorFixture>
    {
        /// <summary>
        /// Defaults to the first test user, and other tests pass the second user or a newly
        /// registered account.
        /// </summary>
        private static async Task Entrar(string email = "ana@exemplo.com.br", string senha = "segredo1")
        {
            await Sessao.Login(await new oAuthClient().EfetuarLogin(email, senha));
        }

        [Fact]
        public async Task Login_RenovacaoELoginExterno()
        {
            var token = await new oAuthClient().EfetuarLogin("ana@exemplo.com.br", "segredo1");
            Assert.Equal("bearer", token.TokenType);

            var renovado = await new oAuthClient().AtualizarToken(token.RefreshToken);
            Assert.NotEqual(token.AccessToken, renovado.AccessToken);
            // A refresh token works once, so the token already used for the renewal above is
            // refused with invalid_grant.
            var reuso = await Assert.ThrowsAsync<FlurlHttpException>(() => new oAuthClient().AtualizarToken(token.RefreshToken));
            Assert.Equal("invalid_grant", reuso.GetResponseJson<TokenErrorResponse>().Error);

            var externo = await new oAuthClient().EfetuarLoginComTokenExterno("fb", "fb-token-ana");
            await Sessao.Login(externo);
            Assert.Equal("Ana Souza", (await new UsuarioApiClient().ObterPerfilDoUsuario()).Nome);
            // An unrecognised external token fails at the token endpoint with FlurlHttpException.
            await Assert.ThrowsAsync<FlurlHttpException>(() => new oAuthClient().EfetuarLoginComTokenExterno("fb", "desconhecido"));
        }

        [Fact]
        public async Task SenhaErrada_DevolveInvalidGrantComDescricao()
        {
            var ex = await Assert.ThrowsAsync<FlurlHttpException>(() => new oAuthClient().EfetuarLogin("ana@exemplo.com.br", "errada"));

            var erro = ex.GetResponseJson<TokenErrorResponse>();
            Assert.Equal("invalid_grant", erro.Error);
            // The error description carries the user-facing message, not just the OAuth code.
            Assert.Equal("E-mail ou senha incorretos.", erro.ErrorDescription);
        }

        [Fact]
        public async Task Cadastro_DepoisLogin_EEmailRepetidoViraValidationException()
        {
            var novo = new NovoUsuario
            {
                Nome = "Carla Mendes", Email = "carla@exemplo.com.br", Senha = "segredo3", Sexo = "F",
                Telefones = new List<NovoTelefone> { new NovoTelefone { Ddd = "21", Numero = "988887777" } }
            };
            await new UsuariosApiClient().CadastrarNovoUsuario(novo);
            await Entrar("carla@exemplo.com.br", "segredo3");
            Assert.Equal("Carla Mendes", (await new UsuarioApiClient().ObterPerfilDoUsuario()).Nome);

            // Registering the same e-mail again, even after a successful login, fails with a
            // single error.
            var ex = await Assert.ThrowsAsync<ValidationException>(() => new UsuariosApiClient().CadastrarNovoUsuario(novo));
            Assert.Equal("Este e-mail já está cadastrado.", ex.Erros.Single().Mensagem);

            novo.Nome = "Jo";
            novo.Senha = "123";
            novo.Email = "outro@exemplo.com.br";
            ex = await Assert.ThrowsAsync<ValidationException>(() => new UsuariosApiClient().CadastrarNovoUsuario(novo));
            // With a short name and a three-character password, both rules fail at once and the
            // errors come back in that order.
            Assert.Equal(new[] { Mensagens.Perfil.InformeNomeESobrenome, Mensagens.Perfil.SenhaDeveTerNoMinimo6Caracteres }, ex.Erros.Select(e => e.Mensagem));
        }

        [Fact]
        public async Task Perfil_LeAtualizaEEnviaFoto()
        {
            await Entrar();
            var cliente = new UsuarioApiClient();
            var perfil = await cliente.ObterPerfilDoUsuario();
            perfil.Nome = "Ana Souza Prado";
            await cliente.AtualizarPerfil(perfil);
            Assert.Equal("Ana Souza Prado", (await cliente.ObterPerfilDoUsuario()).Nome);

            perfil.Email = "bruno@exemplo.com.br";
            // Changing the e-mail to one already used by another account is rejected.
            await Assert.ThrowsAsync<ValidationException>(() => cliente.AtualizarPerfil(perfil));

            // An empty byte array is rejected. Three bytes upload, and the returned URL serves
            // back those same bytes and is what the profile then reports.
            await Assert.ThrowsAsync<ValidationException>(() => cliente.AtualizarFotoDoPerfil(new byte[0], "vazia.jpg"));
            var foto = await cliente.AtualizarFotoDoPerfil(new byte[] { 1, 2, 3 }, "foto.jpg");
            Assert.EndsWith("?id=2", foto.UrlFoto);
            Assert.Equal(new byte[] { 1, 2, 3 }, await foto.UrlFoto.GetBytesAsync());
            Assert.Equal(foto.UrlFoto, (await cliente.ObterPerfilDoUsuario()).UrlFoto);
            Assert.Contains("facebook-ana", (await cliente.ObterFotoDeProvedorExterno()).UrlFoto);
        }

        [Fact]
        public async Task Senha_RecuperaETroca()
        {
            var cliente = new UsuarioApiClient();
            await cliente.RecuperarSenha("bruno@exemplo.com.br");
            // Recovery succeeds for a registered e-mail and throws for an unknown one.
            await Assert.ThrowsAsync<ValidationException>(() => cliente.RecuperarSenha("ninguem@exemplo.com.br"));

            await Entrar("bruno@exemplo.com.br", "segredo2");
            // A wrong current password fails first. The correct one with a three-character new
            // password then fails the six-character minimum.
            await Assert.ThrowsAsync<ValidationException>(() => cliente.SolicitarTrocaDeSenha("errada", "novasenha"));
            var curta = await Assert.ThrowsAsync<ValidationException>(() => cliente.SolicitarTrocaDeSenha("segredo2", "123"));
            Assert.Equal(Mensagens.Perfil.NovaSenhaDeveTerNoMinimo6Caracteres, curta.Erros.Single().Mensagem);
            await cliente.SolicitarTrocaDeSenha("segredo2", "novasenha");
            // Logging in with the new password confirms the change took effect.
            await Entrar("bruno@exemplo.com.br", "novasenha");
        }

        [Fact]
        public async Task ExclusaoNotificacoesFeedbackEComunicado()
        {
            // Without a session, the deletion request returns false instead of throwing, while the
            // notifications call throws.
            Sessao.Logout();
            Assert.False(await new UsuarioApiClient().SolicitarExclusaoDaConta());
            await Assert.ThrowsAsync<FlurlHttpException>(() => new NotificacoesApiClient().ObterNotificacoes());

            await Entrar();
            Assert.True(await new UsuarioApiClient().SolicitarExclusaoDaConta());
            var pagina = await new NotificacoesApiClient().ObterNotificacoes(1, 2);
            // Pages hold two each: there are 11 notifications in total, page 1 holds ids 2 and 1,
            // and page 2 holds ids 3 and 5.
            Assert.Equal(11, pagina.TotalRegistros);
            Assert.Equal(new[] { 2, 1 }, pagina.Registros.Select(n => n.Id));
            Assert.Equal(new[] { 3, 5 }, (await new NotificacoesApiClient().ObterNotificacoes(2, 2)).Registros.Select(n => n.Id));

            await new NotificacoesApiClient().CriarNotificacaoEstabelecimento(new Telbedex.Tellato.Notificacoes.Models.NotificacaoEstabelecimento { IdEstabelecimento = 1 });
            await new FeedbackApiClient().EnviarFeedbackDoAplicativo(new FeedbackDoUsuario { Texto = "Muito bom", App = "android" });
            Assert.Equal("natal-2026", (await new AppApiClient().ObterDadosDoApp()).Comunicado.Id);
        }
    }
}
