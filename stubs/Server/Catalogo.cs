// Stand-in back end: establishments, services, professionals, states and cities, and the Google
// Maps and ViaCep paths answered from the gazetteer of the seed data.
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Servicos.DTO;
using Telbedex.Tellato.Ufs;
using static Tellato.Server.ServidorTellato;
using QSP = Telbedex.Tellato.Api.QueryStringParameters;

namespace Tellato.Server
{
    /// <summary>
    /// The Google and ViaCep routes here answer only from the seed data's places, so any address or
    /// CEP outside it gives ZERO_RESULTS or erro where the real services would find it, and no API
    /// key is read, whereas Google answers REQUEST_DENIED without a valid key.
    /// </summary>
    public static class Catalogo
    {
        public static void Mapear(WebApplication app, Dados dados)
        {
            var estabelecimentos = app.MapGroup("/api/estabelecimentos");
            estabelecimentos.MapGet("", (HttpContext ctx) => Locked(dados, () => Pesquisar(dados, ctx)));
            estabelecimentos.MapGet("/facilidades", () => Json(dados.Facilidades));
            estabelecimentos.MapGet("/promocoes", () => Locked(dados, () =>
                Json(dados.Estabelecimentos.Where(e => e.UrlPromocao != null).Select(e => new PromocaoEstabelecimento { UrlFoto = e.UrlPromocao }).ToList())));
            estabelecimentos.MapGet("/favoritos", (HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
                Json(Paginar(u.EstabelecimentosFavoritos.Select(id => dados.Estabelecimentos.FirstOrDefault(e => e.Id == id)).Where(e => e != null), ctx)
                    .Select(e => Favorito(dados, e, u)).ToList())));
            estabelecimentos.MapGet("/{id:int}", (int id, HttpContext ctx) => ComEstabelecimento(dados, id, e => Json(Estabelecimento(e, Contas.UsuarioDoToken(dados, ctx)))));
            estabelecimentos.MapGet("/{id:int}/servicos", (int id, HttpContext ctx) => ComEstabelecimento(dados, id, e =>
            {
                var servicos = ServicosFiltrados(dados, e, ctx.Request.Query, false).Select(Servico).ToList();
                return Json(new PaginaDeServicos { TotalRegistros = servicos.Count, Registros = Paginar(servicos, ctx).ToList() });
            }));
            estabelecimentos.MapGet("/{id:int}/servicosPorCategoria", (int id) => ComEstabelecimento(dados, id, e => Json(PorCategoria(dados, e.Servicos))));
            estabelecimentos.MapGet("/{id:int}/fotos", (int id) => ComEstabelecimento(dados, id, e => Json(e.Fotos.Select(f => new FotoEstabelecimento { Url = f }).ToList())));
            estabelecimentos.MapGet("/{id:int}/profissionais", (int id, HttpContext ctx) => ComEstabelecimento(dados, id, e =>
                Json(e.Profissionais.Select(p => Profissional(e, p, Contas.UsuarioDoToken(dados, ctx))).ToList())));
            estabelecimentos.MapGet("/{id:int}/pacotes", (int id) => ComEstabelecimento(dados, id, e => Json(e.Pacotes)));
            estabelecimentos.MapGet("/{id:int}/informacoes", (int id) => ComEstabelecimento(dados, id, e =>
            {
                var informacoes = e.Informacoes;
                informacoes.Facilidades = dados.Facilidades.Where(f => e.Facilidades.Contains(f.Id)).Select(f => f.Descricao).ToList();
                informacoes.HorariosDeFuncionamento = e.Horarios.OrderBy(h => h.DiaDaSemana).ToList();
                return Json(informacoes);
            }));
            estabelecimentos.MapGet("/{id:int}/avaliacoes", (int id, HttpContext ctx) =>
            {
                var usuario = Contas.UsuarioDoToken(dados, ctx);
                lock (dados)
                {
                    var e = dados.Estabelecimentos.FirstOrDefault(x => x.Id == id);
                    if (e == null)
                        return Json(new PaginaDeAvaliacoesDeEstabelecimento(), 404);
                    var avaliacoes = e.Avaliacoes.OrderByDescending(a => a.DataHora).ToList();
                    return Json(new PaginaDeAvaliacoesDeEstabelecimento
                    {
                        TotalRegistros = avaliacoes.Count,
                        Avaliado = usuario != null && avaliacoes.Any(a => a.IdUsuario == usuario.Id),
                        Registros = Paginar(avaliacoes, ctx).Select(a => new AvaliacaoEstabelecimento
                        {
                            NomeUsuario = a.NomeUsuario, Avaliacao = a.Avaliacao, TextoAvaliacao = a.TextoAvaliacao, DataHora = a.DataHora,
                            UrlFotoUsuario = dados.Usuarios.FirstOrDefault(x => x.Id == a.IdUsuario)?.Perfil.UrlFoto
                        }).ToList()
                    });
                }
            });
            estabelecimentos.MapPost("/{id:int}/avaliacoes", async (int id, HttpContext ctx) =>
            {
                var nova = await Ler<NovaAvaliacaoDeEstabelecimento>(ctx.Request);
                return Contas.ComUsuario(dados, ctx, u =>
                {
                    var e = dados.Estabelecimentos.FirstOrDefault(x => x.Id == id);
                    if (e == null)
                        return Results.NotFound();
                    if (!e.Configuracoes.PermiteAvaliarEstabelecimento)
                        return Erros("Este estabelecimento não recebe avaliações.");
                    if (nova == null || nova.Avaliacao < 1 || nova.Avaliacao > 5)
                        return Erros("Selecione de 1 a 5 estrelas.");
                    e.Avaliacoes.RemoveAll(a => a.IdUsuario == u.Id);
                    e.Avaliacoes.Add(new AvaliacaoDados { IdUsuario = u.Id, IdHorario = nova.IdHorario, NomeUsuario = u.Perfil.Nome, Avaliacao = nova.Avaliacao, TextoAvaliacao = nova.TextoAvaliacao, DataHora = DateTime.UtcNow });
                    return Results.Ok();
                });
            });
            estabelecimentos.MapGet("/{id:int}/avaliacao", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
            {
                var avaliacao = dados.Estabelecimentos.FirstOrDefault(x => x.Id == id)?.Avaliacoes.FirstOrDefault(a => a.IdUsuario == u.Id);
                return avaliacao == null ? Results.NotFound() : Json(new AvaliacaoDoClienteParaEstabelecimento { Avaliacao = avaliacao.Avaliacao, TextoAvaliacao = avaliacao.TextoAvaliacao });
            }));
            estabelecimentos.MapGet("/{id:int}/informacoesParaAvaliacao", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
            {
                var e = dados.Estabelecimentos.FirstOrDefault(x => x.Id == id);
                var ids = ctx.Request.Query[QSP.ObterInformacoesParaAvaliacao.IdsHorario].Select(int.Parse).ToList();
                var agendamentos = dados.Agendamentos.Where(a => a.IdUsuario == u.Id && a.IdEstabelecimento == id && ids.Contains(a.Id)).ToList();
                if (e == null || !agendamentos.Any())
                    return Erros("Nenhum atendimento encontrado para avaliação.");
                return Json(new DadosEstabelecimentoParaAvaliacaoPorAgendamento
                {
                    Estabelecimento = Estabelecimento(e, u),
                    ListaProfissionalEstabelecimento = agendamentos.Select(a => a.IdProfissional).Distinct()
                        .Select(p => Profissional(e, e.Profissionais.First(x => x.Id == p), u)).ToList()
                });
            }));
            estabelecimentos.MapPut("/{id:int}/favorito", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u => MarcarFavorito(u.EstabelecimentosFavoritos, id, true)));
            estabelecimentos.MapDelete("/{id:int}/favorito", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u => MarcarFavorito(u.EstabelecimentosFavoritos, id, false)));

            var servicos = app.MapGroup("/api/servicos");
            servicos.MapGet("/categorias", () => Json(dados.Categorias));
            servicos.MapGet("/{id:int}", (int id, int? idProfissionalEstabelecimento) => Locked(dados, () =>
            {
                var (e, s) = BuscarServico(dados, id);
                if (s == null)
                    return Erros(Telbedex.Tellato.Mensagens.Agendamentos.NenhumServicoEncontrado);
                if (idProfissionalEstabelecimento > 0 && !s.Profissionais.Contains(idProfissionalEstabelecimento.Value))
                    return Erros(Telbedex.Tellato.Mensagens.Agendamentos.ProfissionalNaoAtendeServico);
                return Json(new Telbedex.Tellato.Servicos.DetalheServicoEstabelecimento
                {
                    Id = s.Id, Nome = s.Nome, Descricao = s.Descricao, IdPrecoTipo = s.IdPrecoTipo, NomePrecoTipo = ((PrecoTipo)s.IdPrecoTipo).ToString(),
                    ExibePreco = s.ExibePreco, PrecoFixo = s.IdPrecoTipo != 2, Preco = s.Preco, PrecoAnterior = s.PrecoAnterior, PercentualDesconto = s.PercentualDesconto,
                    DuracaoEmMinutos = s.DuracaoEmMinutos, Disponibilidade = s.Disponibilidade, UrlFotoPrincipal = e.UrlFoto,
                    Configuracoes = new Telbedex.Tellato.Servicos.ConfiguracoesAgendamentoServico { LegendaCampoObservacao = Telbedex.Tellato.Mensagens.Agendamentos.TextoPadraoDosComentariosDoAgendamento },
                    PromocoesServico = new List<Telbedex.Tellato.Servicos.PromocaoServicoEstabelecimento>()
                });
            }));
            servicos.MapGet("/{id:int}/profissionais", (int id, string data, int? idProfissionalEstabelecimento, HttpContext ctx) =>
            {
                if (!DateTime.TryParseExact(data, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dia))
                    return Erros(Telbedex.Tellato.Mensagens.Agendamentos.DataInvalida);
                var usuario = Contas.UsuarioDoToken(dados, ctx);
                lock (dados)
                {
                    var (e, s) = BuscarServico(dados, id);
                    var profissionais = s == null ? new List<ProfissionalEstabelecimentoDisponivelDTO>() : s.Profissionais
                        .Where(p => idProfissionalEstabelecimento == null || p == idProfissionalEstabelecimento)
                        .Select(p => e.Profissionais.First(x => x.Id == p))
                        .Select(p => new ProfissionalEstabelecimentoDisponivelDTO
                        {
                            Id = p.Id, Nome = p.Nome, UrlFoto = p.UrlFoto, Recomendacoes = p.Recomendacoes,
                            Favorito = usuario?.ProfissionaisFavoritos.Contains(p.Id) == true,
                            ExibeAvaliacoesDosProfissionais = e.Configuracoes.PermiteAvaliarProfissionais,
                            PermiteAgendamentoOnlineDoServico = e.Configuracoes.PermiteAgendamentoHotsite,
                            Horarios = HorariosLivres(dados, e, s, p.Id, dia).Select(h => h.ToString("HH:mm")).ToList()
                        })
                        .Where(p => p.Horarios.Any()).ToList();
                    return profissionais.Any() ? Json(profissionais) : Results.NotFound();
                }
            });

            var profissionais = app.MapGroup("/api/profissionais");
            profissionais.MapGet("/favoritos", (HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
                Json(Paginar(dados.Estabelecimentos.SelectMany(e => e.Profissionais.Select(p => (e, p))).Where(x => u.ProfissionaisFavoritos.Contains(x.p.Id)), ctx)
                    .Select(x => new ProfissionalEstabelecimentoEDadosDoEstabelecimento
                    {
                        idProfissionalEstabelecimento = x.p.Id, Nome = x.p.Nome, UrlFoto = x.p.UrlFoto, Recomendacoes = x.p.Recomendacoes, Favorito = true, Tags = x.p.Tags,
                        IdEstabelecimento = x.e.Id, NomeEstabelecimento = x.e.Nome, EnderecoEstabelecimento = x.e.Endereco,
                        ExibeAvaliacoesDosProfissionais = x.e.Configuracoes.PermiteAvaliarProfissionais,
                        PermiteAgendamentoHotsite = x.e.Configuracoes.PermiteAgendamentoHotsite, PermiteBuscaHotsite = x.e.Configuracoes.PermiteBuscaHotsite
                    }).ToList())));
            profissionais.MapGet("/{id:int}/servicosPorCategoria", (int id) => Locked(dados, () =>
            {
                var e = dados.Estabelecimentos.FirstOrDefault(x => x.Profissionais.Any(p => p.Id == id));
                return e == null ? Results.NotFound() : Json(PorCategoria(dados, e.Servicos.Where(s => s.Profissionais.Contains(id))));
            }));
            profissionais.MapPut("/{id:int}/favorito", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u => MarcarFavorito(u.ProfissionaisFavoritos, id, true)));
            profissionais.MapDelete("/{id:int}/favorito", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u => MarcarFavorito(u.ProfissionaisFavoritos, id, false)));

            app.MapGet("/api/ufs", () => Json(dados.Ufs.Select(u => new Uf { Id = u.Id, Nome = u.Nome, Sigla = u.Sigla }).ToList()));
            app.MapGet("/api/ufs/{id:int}/cidades", (int id) =>
            {
                var uf = dados.Ufs.FirstOrDefault(u => u.Id == id);
                return uf == null ? Results.NotFound() : Json(new PaginaDeCidades { TotalRegistros = uf.Cidades.Count, Registros = uf.Cidades.OrderBy(c => c.Nome).ToList() });
            });

            // With latlng, this gives at most one street_address place within 2 km of the point,
            // whereas Google's reverse geocoding usually returns several results of differing
            // types for the same point. A latlng that is not two comma-separated numbers makes
            // double.Parse throw here, where Google answers with status INVALID_REQUEST.
            app.MapGet("/google/maps/api/geocode/json", (string address, string latlng) =>
            {
                IEnumerable<LugarDados> lugares;
                if (latlng != null)
                {
                    var partes = latlng.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    lugares = dados.Lugares.Where(l => l.Tipo == "street_address")
                        .Select(l => (l, d: DistanciaEmKm(partes[0], partes[1], l.Latitude, l.Longitude))).Where(x => x.d <= 2)
                        .OrderBy(x => x.d).Take(1).Select(x => x.l);
                }
                else
                    lugares = dados.Lugares.Where(l => Contem(l.Endereco + " " + l.CEP, address));
                // Each result carries only formatted_address, place_id and geometry.location,
                // while Google's results also carry address_components, types and geometry fields
                // such as location_type and viewport. The place_id is not a Google place ID but a
                // hex hash of the normalized address, and because string.GetHashCode in .NET Core
                // is randomized per process, the same address gets a different id after each
                // server restart.
                var resultados = lugares.Select(l => new
                {
                    formatted_address = l.Endereco, place_id = Normalizar(l.Endereco).GetHashCode().ToString("x"),
                    geometry = new { location = new { lat = l.Latitude, lng = l.Longitude } }
                }).ToList();
                // Only OK and ZERO_RESULTS are ever returned, unlike Google, which can also answer
                // INVALID_REQUEST, REQUEST_DENIED or OVER_QUERY_LIMIT.
                return Json(new { results = resultados, status = resultados.Any() ? "OK" : "ZERO_RESULTS" });
            });
            // Like Google, this returns at most five predictions, but each has only description
            // and place_id, without the structured_formatting, terms, types and matched_substrings
            // that Google's predictions include. A place matches when every word of the input
            // occurs anywhere in its address, ignoring accents and case, rather than by Google's
            // own ranking.
            app.MapGet("/google/maps/api/place/autocomplete/json", (string input) =>
            {
                var previsoes = dados.Lugares.Where(l => Contem(l.Endereco, input)).Take(5)
                    .Select(l => new { description = l.Endereco, place_id = Normalizar(l.Endereco).GetHashCode().ToString("x") }).ToList();
                return Json(new { predictions = previsoes, status = previsoes.Any() ? "OK" : "ZERO_RESULTS" });
            });
            // As with ViaCep, a CEP that is not exactly eight digits gets 400 and an unknown one
            // gets an erro object, but a found place returns only cep, logradouro, complemento
            // (always empty), bairro, localidade and uf, omitting the ibge, gia, ddd and siafi
            // fields ViaCep includes.
            app.MapGet("/viacep/ws/{cep}/json", (string cep) =>
            {
                var digitos = new string(cep.Where(char.IsDigit).ToArray());
                if (digitos.Length != 8 || digitos.Length != cep.Length)
                    return Results.BadRequest();
                var lugar = dados.Lugares.FirstOrDefault(l => l.CEP != null && l.CEP.Replace("-", "") == digitos);
                return lugar == null
                    ? Json(new { erro = true })
                    : Json(new { cep = lugar.CEP, logradouro = lugar.Logradouro, complemento = "", bairro = lugar.Bairro, localidade = lugar.Cidade, uf = lugar.UF });
            });
        }

        private enum PrecoTipo { PrecoFixo = 1, ApartirDe = 2, PrecoPromocional = 3, Gratuito = 4 }

        private static IResult Locked(Dados dados, Func<IResult> acao)
        {
            lock (dados)
                return acao();
        }

        private static IResult ComEstabelecimento(Dados dados, int id, Func<EstabelecimentoDados, IResult> acao) => Locked(dados, () =>
        {
            var e = dados.Estabelecimentos.FirstOrDefault(x => x.Id == id);
            return e == null ? Results.NotFound() : acao(e);
        });

        private static IResult MarcarFavorito(List<int> favoritos, int id, bool marcar)
        {
            favoritos.Remove(id);
            if (marcar)
                favoritos.Add(id);
            return Results.Ok();
        }

        private static IEnumerable<T> Paginar<T>(IEnumerable<T> itens, HttpContext ctx)
        {
            int.TryParse(ctx.Request.Query[QSP.Paginacao.Pagina], out var pagina);
            if (!int.TryParse(ctx.Request.Query[QSP.Paginacao.QuantidadeDeRegistros], out var quantidade) || quantidade <= 0)
                return itens;
            return itens.Skip((Math.Max(pagina, 1) - 1) * quantidade).Take(quantidade);
        }

        private static IResult Pesquisar(Dados dados, HttpContext ctx)
        {
            var query = ctx.Request.Query;
            var usuario = Contas.UsuarioDoToken(dados, ctx);
            double? latitude = Numero(query[QSP.PesquisaEstabelecimento.Latitude]), longitude = Numero(query[QSP.PesquisaEstabelecimento.Longitude]);
            var area = Numero(query[QSP.PesquisaEstabelecimento.AreaDeBusca]) ?? 0;
            var facilidades = query[QSP.PesquisaEstabelecimento.Facilidades].Select(int.Parse).ToList();
            var somenteOnline = Sim(query[QSP.PesquisaEstabelecimento.SomenteComPagamentoOnline]);

            var encontrados = dados.Estabelecimentos
                .Where(e => e.Configuracoes.PermiteBuscaHotsite)
                .Where(e => !somenteOnline || e.PagamentoOnline)
                .Where(e => facilidades.All(e.Facilidades.Contains))
                .Select(e => (e, servicos: ServicosFiltrados(dados, e, query, true).ToList(),
                              distancia: latitude.HasValue && longitude.HasValue ? DistanciaEmKm(latitude.Value, longitude.Value, e.Latitude, e.Longitude) : (double?)null))
                .Where(x => x.servicos.Any())
                .Where(x => area <= 0 || x.distancia <= area)
                .OrderBy(x => x.distancia ?? 0).ThenBy(x => x.e.Nome)
                .ToList();

            return Json(new PaginaDeEstabelecimentos
            {
                TotalRegistros = encontrados.Count,
                Registros = Paginar(encontrados, ctx).Select(x => new EstabelecimentoPesquisa
                {
                    Id = x.e.Id, Nome = x.e.Nome, UrlFoto = x.e.UrlFoto, Endereco = x.e.Endereco, Latitude = x.e.Latitude, Longitude = x.e.Longitude,
                    TotalAvaliacoes = x.e.Avaliacoes.Count, TotalEstrelas = Estrelas(x.e),
                    PossuiAgendamentoOnline = x.e.Configuracoes.PermiteAgendamentoHotsite, PermiteBuscaHotsite = x.e.Configuracoes.PermiteBuscaHotsite,
                    ExibeAvaliacoesEstabelecimento = x.e.Configuracoes.ExibeAvaliacoesEstabelecimento,
                    Favorito = usuario?.EstabelecimentosFavoritos.Contains(x.e.Id) == true,
                    TotalServicos = x.servicos.Count, Servicos = x.servicos.Select(Servico).ToList(),
                    UltimoServicoRealizado = UltimoServico(dados, x.e, usuario) is var (a, s) && s != null
                        ? new UltimoServicoRealizadoPesquisa { Id = s.Id, Nome = s.Nome, DuracaoEmMinutos = s.DuracaoEmMinutos, IdProfissionalEstabelecimento = a.IdProfissional, NomeProfissional = x.e.Profissionais.First(p => p.Id == a.IdProfissional).Nome }
                        : null
                }).ToList()
            });
        }

        /// <summary>The services that pass the category, price, discount and text filters of the query.</summary>
        private static IEnumerable<ServicoDados> ServicosFiltrados(Dados dados, EstabelecimentoDados e, IQueryCollection query, bool textoPodeSerDoEstabelecimento)
        {
            var idCategoria = Numero(query[QSP.PesquisaEstabelecimento.IdCategoria]);
            var precoInicial = Numero(query[QSP.PesquisaEstabelecimento.PrecoInicial]);
            var precoFinal = Numero(query[QSP.PesquisaEstabelecimento.PrecoFinal]);
            var somenteComDesconto = Sim(query[QSP.PesquisaEstabelecimento.SomenteComDesconto]);
            string texto = query[QSP.PesquisaEstabelecimento.Texto];
            var textoNoEstabelecimento = textoPodeSerDoEstabelecimento && Contem(e.Nome, texto);
            return e.Servicos.Where(s =>
                (idCategoria == null || s.IdCategoria == idCategoria) &&
                (precoInicial == null || (s.Preco ?? 0) >= (decimal)precoInicial) &&
                (precoFinal == null || (s.Preco ?? 0) <= (decimal)precoFinal) &&
                (!somenteComDesconto || s.PercentualDesconto > 0) &&
                (string.IsNullOrWhiteSpace(texto) || textoNoEstabelecimento || Contem(s.Nome, texto)));
        }

        private static ServicoEstabelecimento Servico(ServicoDados s) => new ServicoEstabelecimento
        {
            Id = s.Id, Nome = s.Nome, IdPrecoTipo = s.IdPrecoTipo, NomePrecoTipo = ((PrecoTipo)s.IdPrecoTipo).ToString(), DuracaoEmMinutos = s.DuracaoEmMinutos,
            ExibePreco = s.ExibePreco, Preco = s.Preco, PrecoAnterior = s.PrecoAnterior, PercentualDesconto = s.PercentualDesconto, PrecoFixo = s.IdPrecoTipo != 2
        };

        private static List<CategoriaServicoEstabelecimento> PorCategoria(Dados dados, IEnumerable<ServicoDados> servicos) =>
            servicos.GroupBy(s => s.IdCategoria).Select(g => new CategoriaServicoEstabelecimento
            {
                Id = g.Key, Descricao = dados.Categorias.FirstOrDefault(c => c.Id == g.Key)?.Nome, Servicos = g.Select(Servico).ToList()
            }).OrderBy(c => c.Descricao).ToList();

        public static Estabelecimento Estabelecimento(EstabelecimentoDados e, UsuarioDados usuario) => new Estabelecimento
        {
            Id = e.Id, Nome = e.Nome, Endereco = e.Endereco, Latitude = e.Latitude, Longitude = e.Longitude, TotalAvaliacoes = e.Avaliacoes.Count,
            TotalEstrelas = Estrelas(e), UrlHotsite = e.UrlHotsite, Configuracoes = e.Configuracoes,
            Favorito = usuario?.EstabelecimentosFavoritos.Contains(e.Id) == true
        };

        private static ProfissionalEstabelecimento Profissional(EstabelecimentoDados e, ProfissionalDados p, UsuarioDados usuario) => new ProfissionalEstabelecimento
        {
            idProfissionalEstabelecimento = p.Id, Nome = p.Nome, UrlFoto = p.UrlFoto, NomeEstabelecimento = e.Nome, Recomendacoes = p.Recomendacoes, Tags = p.Tags,
            Favorito = usuario?.ProfissionaisFavoritos.Contains(p.Id) == true, Estabelecimento = Estabelecimento(e, usuario)
        };

        private static EstabelecimentoFavorito Favorito(Dados dados, EstabelecimentoDados e, UsuarioDados u)
        {
            var (a, s) = UltimoServico(dados, e, u);
            return new EstabelecimentoFavorito
            {
                Id = e.Id, Nome = e.Nome, UrlFoto = e.UrlFoto, Endereco = e.Endereco, Latitude = e.Latitude, Longitude = e.Longitude,
                TotalEstrelas = Estrelas(e), TotalAvaliacoes = e.Avaliacoes.Count, PossuiAgendamentoOnline = e.Configuracoes.PermiteAgendamentoHotsite,
                ExibeAvaliacoesEstabelecimento = e.Configuracoes.ExibeAvaliacoesEstabelecimento, PermiteBuscaHotsite = e.Configuracoes.PermiteBuscaHotsite,
                UltimoServicoRealizado = s == null ? null : new ServicoRealizado
                {
                    Id = s.Id, Nome = s.Nome, DuracaoEmMinutos = s.DuracaoEmMinutos, IdProfissionalEstabelecimento = a.IdProfissional,
                    NomeProfissional = e.Profissionais.First(p => p.Id == a.IdProfissional).Nome
                }
            };
        }

        /// <summary>The user's most recent finished appointment at the establishment and its service.</summary>
        public static (AgendamentoDados, ServicoDados) UltimoServico(Dados dados, EstabelecimentoDados e, UsuarioDados u)
        {
            var a = u == null ? null : dados.Agendamentos
                .Where(x => x.IdUsuario == u.Id && x.IdEstabelecimento == e.Id && x.Status == (int)AgendamentoStatusEnum.Finalizado)
                .OrderByDescending(x => x.DataHora).FirstOrDefault();
            return (a, a == null ? null : e.Servicos.FirstOrDefault(s => s.Id == a.IdServico));
        }

        private static int Estrelas(EstabelecimentoDados e) => e.Avaliacoes.Any() ? (int)Math.Round(e.Avaliacoes.Average(a => a.Avaliacao), MidpointRounding.AwayFromZero) : 0;

        public static (EstabelecimentoDados, ServicoDados) BuscarServico(Dados dados, int idServico)
        {
            var e = dados.Estabelecimentos.FirstOrDefault(x => x.Servicos.Any(s => s.Id == idServico));
            return (e, e?.Servicos.First(s => s.Id == idServico));
        }

        /// <summary>
        /// Starts every 30 minutes within the day's opening hours where the service fits, the
        /// professional has no other appointment and the time has not passed.
        /// </summary>
        public static IEnumerable<DateTime> HorariosLivres(Dados dados, EstabelecimentoDados e, ServicoDados s, int idProfissional, DateTime dia, int? exceto = null)
        {
            var disponivel = new[] { s.Disponibilidade.Domingo, s.Disponibilidade.SegundaFeira, s.Disponibilidade.TercaFeira, s.Disponibilidade.QuartaFeira,
                                     s.Disponibilidade.QuintaFeira, s.Disponibilidade.SextaFeira, s.Disponibilidade.Sabado }[(int)dia.DayOfWeek];
            var horario = e.Horarios.FirstOrDefault(h => h.DiaDaSemana == (int)dia.DayOfWeek + 1);
            if (!disponivel || horario == null || string.IsNullOrEmpty(horario.HoraAbertura) || string.IsNullOrEmpty(horario.HoraFechamento))
                yield break;
            var ocupados = dados.Agendamentos.Where(a => a.IdProfissional == idProfissional && a.Id != exceto && a.DataHora.Date == dia.Date && a.Status != (int)AgendamentoStatusEnum.Cancelado).ToList();
            var fim = dia.Date + TimeSpan.Parse(horario.HoraFechamento, CultureInfo.InvariantCulture);
            for (var inicio = dia.Date + TimeSpan.Parse(horario.HoraAbertura, CultureInfo.InvariantCulture); inicio.AddMinutes(s.DuracaoEmMinutos) <= fim; inicio = inicio.AddMinutes(30))
            {
                var termino = inicio.AddMinutes(s.DuracaoEmMinutos);
                if (inicio > DateTime.Now && !ocupados.Any(a => a.DataHora < termino && inicio < a.DataHora.AddMinutes(a.DuracaoEmMinutos)))
                    yield return inicio;
            }
        }

        public static double DistanciaEmKm(double lat1, double lon1, double lat2, double lon2)
        {
            double Rad(double graus) => graus * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
            return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private static bool Sim(string valor) => string.Equals(valor, "true", StringComparison.OrdinalIgnoreCase);

        private static double? Numero(string valor) =>
            double.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out var numero) ? numero : (double?)null;

        /// <summary>Every word of the text, without accents or case, stands in the value.</summary>
        private static bool Contem(string valor, string texto)
        {
            var palavras = Normalizar(texto).Split(new[] { ' ', ',', '-' }, StringSplitOptions.RemoveEmptyEntries);
            var normalizado = Normalizar(valor);
            return palavras.Any() && palavras.All(normalizado.Contains);
        }

        private static string Normalizar(string texto) =>
            new string((texto ?? "").Normalize(NormalizationForm.FormD).Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).ToLowerInvariant();
    }
}
