// Stand-in back end: sign-in (token endpoint, external login), the user's account, notifications,
// feedback and the app-wide announcement.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Telbedex.Tellato;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Feedback;
using Telbedex.Tellato.Notificacoes;
using Telbedex.Tellato.Notificacoes.Models;
using Telbedex.Tellato.oAuth;
using Telbedex.Tellato.Usuario;
using Telbedex.Tellato.Usuarios;
using static Tellato.Server.ServidorTellato;

namespace Tellato.Server
{
    public static class Contas
    {
        public static void Mapear(WebApplication app, Dados dados)
        {
            app.MapPost("/token", (HttpRequest req) => Token(dados, req.Form));
            app.MapPost("/api/externalLogin", (HttpRequest req) =>
            {
                var form = req.Form;
                if (form["client_id"] != dados.ClientId || form["client_secret"] != dados.ClientSecret)
                    return ErroDeToken("invalid_client", "Aplicativo não autorizado.");
                lock (dados)
                {
                    var usuario = form["provider"] == "fb" ? dados.Usuarios.FirstOrDefault(u => u.TokenFacebook != null && u.TokenFacebook == form["token"]) : null;
                    return usuario == null
                        ? ErroDeToken("invalid_grant", "Nenhuma conta está associada a este login do Facebook.")
                        : Json(EmitirToken(dados, usuario));
                }
            });

            app.MapPost("/api/usuarios", async (HttpRequest req) =>
            {
                var novo = await Ler<NovoUsuario>(req);
                lock (dados)
                {
                    var erros = ValidarDadosPessoais(dados, novo.Nome, novo.Email, null)
                        .Concat(ValidarSenha(novo.Senha, novo.ProvedorExterno != null, Mensagens.Perfil.SenhaDeveTerNoMinimo6Caracteres))
                        .ToList();
                    var telefone = novo.Telefones?.FirstOrDefault();
                    if (telefone == null || (telefone.Ddd ?? "").Length != 2 || (telefone.Numero ?? "").Length < 8)
                        erros.Add("Informe um telefone válido com DDD.");
                    if (erros.Any())
                        return Erros(erros.ToArray());

                    dados.Usuarios.Add(new UsuarioDados
                    {
                        Id = dados.Usuarios.Select(u => u.Id).DefaultIfEmpty().Max() + 1,
                        Senha = novo.Senha,
                        TokenFacebook = novo.ProvedorExterno?.Codigo == "fb" ? novo.ProvedorExterno.Token : null,
                        Perfil = new Perfil
                        {
                            Nome = novo.Nome.Trim(), Email = novo.Email.Trim(), Sexo = novo.Sexo, DataNascimento = novo.DataNascimento,
                            Newsletter = novo.Newsletter,
                            Telefones = novo.Telefones.Select((t, i) => new Telefone { Id = i + 1, DDD = t.Ddd, Numero = t.Numero }).ToList()
                        }
                    });
                    return Results.Ok();
                }
            });

            app.MapPost("/api/usuario/recuperarSenha", async (HttpRequest req) =>
            {
                var corpo = await Ler<Dictionary<string, string>>(req);
                var email = corpo.GetValueOrDefault("email");
                lock (dados)
                {
                    var usuario = dados.Usuarios.FirstOrDefault(u => string.Equals(u.Perfil.Email, email, StringComparison.OrdinalIgnoreCase));
                    if (usuario == null)
                        return Erros("Não encontramos uma conta com este e-mail.");
                    dados.EmailsEnviados.Add((usuario.Perfil.Email, "Recuperação de senha"));
                    return Results.Ok();
                }
            });

            app.MapGet("/fotos/{id}", (string id) =>
                dados.Fotos.TryGetValue(id, out var bytes) ? Results.File(bytes, "image/jpeg") : Results.NotFound());

            var usuario = app.MapGroup("/api/usuario");
            usuario.MapGet("/info", (HttpContext ctx) => ComUsuario(dados, ctx, u => Json(Informacoes(dados, u))));
            usuario.MapGet("", (HttpContext ctx) => ComUsuario(dados, ctx, u =>
            {
                u.Perfil.FacebookAssociado = u.TokenFacebook != null;
                return Json(u.Perfil);
            }));
            usuario.MapMethods("", new[] { "PATCH" }, async (HttpContext ctx) =>
            {
                var perfil = await Ler<PerfilParaAtualizacao>(ctx.Request);
                return ComUsuario(dados, ctx, u =>
                {
                    var erros = ValidarDadosPessoais(dados, perfil.Nome, perfil.Email, u).ToArray();
                    if (erros.Any())
                        return Erros(erros);
                    u.Perfil.Nome = perfil.Nome.Trim();
                    u.Perfil.Email = perfil.Email.Trim();
                    u.Perfil.Sexo = perfil.Sexo;
                    u.Perfil.Cpf = perfil.Cpf;
                    u.Perfil.DataNascimento = perfil.DataNascimento;
                    u.Perfil.Newsletter = perfil.Newsletter;
                    // A phone typed on the device comes with no id: the back end gives it one.
                    var ultimoId = dados.Usuarios.SelectMany(x => x.Perfil.Telefones).Select(t => t.Id ?? 0).DefaultIfEmpty().Max();
                    u.Perfil.Telefones = perfil.Telefones ?? new List<Telefone>();
                    foreach (var telefone in u.Perfil.Telefones.Where(t => t.Id == null))
                        telefone.Id = ++ultimoId;
                    return Results.Ok();
                });
            });
            usuario.MapPost("/foto", async (HttpContext ctx) =>
            {
                var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
                var arquivo = form?.Files["foto"];
                return ComUsuario(dados, ctx, u =>
                {
                    if (arquivo == null || arquivo.Length == 0)
                        return Erros(Mensagens.Perfil.NaoFoiPossivelEnviarSuaFoto);
                    using var memoria = new MemoryStream();
                    arquivo.CopyTo(memoria);
                    var id = Guid.NewGuid().ToString("N");
                    dados.Fotos[id] = memoria.ToArray();
                    u.Perfil.UrlFoto = $"{EnderecoBase(ctx.Request)}/fotos/{id}";
                    return Json(new NovaFotoUsuario { UrlFoto = u.Perfil.UrlFoto });
                });
            });
            usuario.MapPost("/foto/fb", (HttpContext ctx) => ComUsuario(dados, ctx, u =>
            {
                if (string.IsNullOrEmpty(u.UrlFotoFacebook))
                    return Erros("Sua conta não está associada a uma foto do Facebook.");
                u.Perfil.UrlFoto = u.UrlFotoFacebook;
                return Json(new NovaFotoUsuario { UrlFoto = u.Perfil.UrlFoto });
            }));
            usuario.MapMethods("/senha", new[] { "PATCH" }, async (HttpContext ctx) =>
            {
                var troca = await Ler<SolicitacaoDeTrocaDeSenha>(ctx.Request);
                return ComUsuario(dados, ctx, u =>
                {
                    if (troca.SenhaAtual != u.Senha)
                        return Erros("A senha atual não confere.");
                    var erros = ValidarSenha(troca.NovaSenha, false, Mensagens.Perfil.NovaSenhaDeveTerNoMinimo6Caracteres).ToArray();
                    if (erros.Any())
                        return Erros(erros);
                    u.Senha = troca.NovaSenha;
                    return Results.Ok();
                });
            });
            usuario.MapPost("/solicitacaoDeExclusao", (HttpContext ctx) => ComUsuario(dados, ctx, u =>
            {
                u.ExclusaoSolicitada = true;
                return Results.Ok();
            }));
            usuario.MapPost("/zerarqtdnotificacoes", (HttpContext ctx) => ComUsuario(dados, ctx, u =>
            {
                u.QtdNotificacoesNaoLidas = 0;
                return Results.Ok();
            }));

            app.MapGet("/api/notificacoes", (HttpContext ctx, int pagina, int quantidadeDeRegistros) => ComUsuario(dados, ctx, u =>
            {
                var minhas = dados.Notificacoes.Where(n => n.IdUsuario == u.Id).OrderByDescending(n => n.DataHora).ToList();
                return Json(new PaginaDeNotificacoes
                {
                    TotalRegistros = minhas.Count,
                    Registros = minhas.Skip((Math.Max(pagina, 1) - 1) * quantidadeDeRegistros).Take(quantidadeDeRegistros).ToList()
                });
            }));
            app.MapPost("/api/notificacoes", async (HttpContext ctx) =>
            {
                var aviso = await Ler<NotificacaoEstabelecimento>(ctx.Request);
                return ComUsuario(dados, ctx, u =>
                {
                    dados.AvisosAosEstabelecimentos.Add((u.Id, aviso));
                    return Results.Ok();
                });
            });
            app.MapPost("/api/feedback", async (HttpRequest req) =>
            {
                var feedback = await Ler<FeedbackDoUsuario>(req);
                if (string.IsNullOrWhiteSpace(feedback?.Texto))
                    return Erros("Escreva sua mensagem.");
                lock (dados)
                    dados.Feedbacks.Add(feedback);
                return Results.Ok();
            });
            app.MapGet("/api/app", () => Json(dados.App));
            app.MapPost("/api/dispositivos", async (HttpContext ctx) =>
            {
                var dispositivo = await Ler<Telbedex.Tellato.Dispositivos.Dispositivo>(ctx.Request);
                return ComUsuario(dados, ctx, u =>
                {
                    if (string.IsNullOrWhiteSpace(dispositivo?.Token))
                        return Erros("Informe o token do aparelho.");
                    foreach (var outro in dados.Usuarios)
                        outro.Dispositivos.RemoveAll(d => d.Token == dispositivo.Token);
                    u.Dispositivos.Add(dispositivo);
                    return Results.Ok();
                });
            });
        }

        private static IResult Token(Dados dados, IFormCollection form)
        {
            if (form["client_id"] != dados.ClientId || form["client_secret"] != dados.ClientSecret)
                return ErroDeToken("invalid_client", "Aplicativo não autorizado.");
            lock (dados)
            {
                switch (form["grant_type"].ToString())
                {
                    case "password":
                        var usuario = dados.Usuarios.FirstOrDefault(u => string.Equals(u.Perfil.Email, form["username"], StringComparison.OrdinalIgnoreCase));
                        if (usuario == null || usuario.Senha != form["password"])
                            return ErroDeToken("invalid_grant", "E-mail ou senha incorretos.");
                        return Json(EmitirToken(dados, usuario));
                    case "refresh_token":
                        if (!dados.TokensDeRenovacao.Remove(form["refresh_token"], out var idUsuario))
                            return ErroDeToken("invalid_grant", "Sua sessão expirou. Por favor, realize o login novamente.");
                        return Json(EmitirToken(dados, dados.Usuarios.First(u => u.Id == idUsuario)));
                    default:
                        return ErroDeToken("unsupported_grant_type", "Tipo de concessão não suportado.");
                }
            }
        }

        /// <summary>The user's last finished service and whether there are appointments today or before.</summary>
        private static InformacoesDoUsuario Informacoes(Dados dados, UsuarioDados u)
        {
            var meus = dados.Agendamentos.Where(a => a.IdUsuario == u.Id && a.Status != (int)AgendamentoStatusEnum.Cancelado).ToList();
            var ultimo = meus.Where(a => a.Status == (int)AgendamentoStatusEnum.Finalizado).OrderByDescending(a => a.DataHora).FirstOrDefault();
            var e = dados.Estabelecimentos.FirstOrDefault(x => x.Id == ultimo?.IdEstabelecimento);
            return new InformacoesDoUsuario
            {
                PossuiServicosNaDataAtual = meus.Any(a => a.DataHora.Date == DateTime.Today),
                PossuiServicosAnterioresADataAtual = meus.Any(a => a.DataHora.Date < DateTime.Today),
                PossuiCartaoCadastrado = u.Cartoes.Any(),
                UltimoServicoRealizado = e == null ? null : new UltimoServicoRealizado
                {
                    IdEstabelecimento = e.Id, NomeEstabelecimento = e.Nome, EnderecoEstabelecimento = e.Endereco,
                    IdServicoEstabelecimento = ultimo.IdServico, NomeServico = e.Servicos.First(s => s.Id == ultimo.IdServico).Nome,
                    IdProfissionalEstabelecimento = ultimo.IdProfissional, NomeProfissional = e.Profissionais.First(p => p.Id == ultimo.IdProfissional).Nome,
                    PermiteAgendamentoHotsite = e.Configuracoes.PermiteAgendamentoHotsite, PermiteBuscaHotsite = e.Configuracoes.PermiteBuscaHotsite
                }
            };
        }

        private static TokenResponse EmitirToken(Dados dados, UsuarioDados usuario)
        {
            var token = new TokenResponse
            {
                AccessToken = Guid.NewGuid().ToString("N"),
                TokenType = "bearer",
                SegundosParaExpirar = 3600,
                RefreshToken = Guid.NewGuid().ToString("N")
            };
            dados.TokensDeAcesso[token.AccessToken] = usuario.Id;
            dados.TokensDeRenovacao[token.RefreshToken] = usuario.Id;
            return token;
        }

        private static IResult ErroDeToken(string erro, string descricao) =>
            Json(new TokenErrorResponse { Error = erro, ErrorDescription = descricao }, 400);

        /// <summary>The user of the request's bearer token, or null.</summary>
        public static UsuarioDados UsuarioDoToken(Dados dados, HttpContext ctx)
        {
            var cabecalho = ctx.Request.Headers.Authorization.ToString();
            if (!cabecalho.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            lock (dados)
                return dados.TokensDeAcesso.TryGetValue(cabecalho.Substring(7).Trim(), out var id) ? dados.Usuarios.FirstOrDefault(u => u.Id == id) : null;
        }

        /// <summary>Runs the action for the signed-in user; 401 without a valid token.</summary>
        public static IResult ComUsuario(Dados dados, HttpContext ctx, Func<UsuarioDados, IResult> acao)
        {
            var usuario = UsuarioDoToken(dados, ctx);
            if (usuario == null)
                return Results.Unauthorized();
            lock (dados)
                return acao(usuario);
        }

        private static IEnumerable<string> ValidarDadosPessoais(Dados dados, string nome, string email, UsuarioDados atual)
        {
            var partes = (nome ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length < 2)
                yield return Mensagens.Perfil.InformeNomeESobrenome;
            else if (partes[0].Length < 3)
                yield return Mensagens.Perfil.NomeDeveTerNoMinimo3Caracteres;
            else if (partes.Last().Length < 3)
                yield return Mensagens.Perfil.SobrenomeDeveTerNoMinimo3Caracteres;

            if (string.IsNullOrWhiteSpace(email))
                yield return Mensagens.Perfil.EmailObrigatorio;
            else if (!email.Trim().IsValidEmail())
                yield return Mensagens.Perfil.EmailInvalido;
            else if (dados.Usuarios.Any(u => u != atual && string.Equals(u.Perfil.Email, email.Trim(), StringComparison.OrdinalIgnoreCase)))
                yield return "Este e-mail já está cadastrado.";
        }

        private static IEnumerable<string> ValidarSenha(string senha, bool loginExterno, string mensagemTamanho)
        {
            if (string.IsNullOrEmpty(senha))
            {
                if (!loginExterno)
                    yield return Mensagens.Perfil.SenhaObrigatoria;
            }
            else if (senha.Length < 6)
                yield return mensagemTamanho;
        }
    }
}
