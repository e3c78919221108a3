// Stand-in back end: appointments, what is due and its online payment, the user's cards, and the
// loyalty programme.
using System.Globalization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Telbedex.Tellato;
using Telbedex.Tellato.Agendamentos;
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Enums;
using Telbedex.Tellato.PagamentoOnline.Helpers;
using Telbedex.Tellato.PagamentoOnline.Model;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using static Tellato.Server.ServidorTellato;
using QSP = Telbedex.Tellato.Api.QueryStringParameters;

namespace Tellato.Server
{
    public static class Agenda
    {
        private static readonly Dictionary<AgendamentoStatusEnum, (string Descricao, string Cor)> status = new()
        {
            [AgendamentoStatusEnum.Solicitado] = ("Solicitado", "#FFC107"),
            [AgendamentoStatusEnum.Aceito] = ("Aceito", "#4CAF50"),
            [AgendamentoStatusEnum.AguardandoConfirmacaoEstabelecimento] = ("Aguardando confirmação", "#FFC107"),
            [AgendamentoStatusEnum.Confirmado] = ("Confirmado", "#4CAF50"),
            [AgendamentoStatusEnum.ClienteEmAtendimento] = ("Em atendimento", "#2196F3"),
            [AgendamentoStatusEnum.ClienteNaoCompareceu] = ("Não compareceu", "#9E9E9E"),
            [AgendamentoStatusEnum.EmAtendimento] = ("Em atendimento", "#2196F3"),
            [AgendamentoStatusEnum.Finalizado] = ("Finalizado", "#9E9E9E"),
            [AgendamentoStatusEnum.Cancelado] = ("Cancelado", "#F44336"),
            [AgendamentoStatusEnum.Pagado] = ("Pago", "#4CAF50"),
        };

        public static void Mapear(WebApplication app, Dados dados)
        {
            var agendamentos = app.MapGroup("/api/Agendamentos");
            agendamentos.MapGet("", (HttpContext ctx, bool antigos) => Contas.ComUsuario(dados, ctx, u =>
            {
                var meus = dados.Agendamentos.Where(a => a.IdUsuario == u.Id && Passado(a) == antigos);
                var ordenados = (antigos ? meus.OrderByDescending(a => a.DataHora) : meus.OrderBy(a => a.DataHora)).ToList();
                int.TryParse(ctx.Request.Query[QSP.Paginacao.Pagina], out var pagina);
                int.TryParse(ctx.Request.Query[QSP.Paginacao.QuantidadeDeRegistros], out var quantidade);
                return Json(new PaginaDeAgendamentos
                {
                    TotalRegistros = ordenados.Count,
                    Registros = ordenados.Skip((Math.Max(pagina, 1) - 1) * quantidade).Take(quantidade > 0 ? quantidade : ordenados.Count).Select(a => Agendamento(dados, a)).ToList()
                });
            }));
            agendamentos.MapGet("/{id:int}", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
            {
                var a = dados.Agendamentos.FirstOrDefault(x => x.Id == id && x.IdUsuario == u.Id);
                return a == null ? Results.NotFound() : Json(new PaginaDeAgendamentos { TotalRegistros = 1, Registros = new List<Agendamento> { Agendamento(dados, a) } });
            }));
            agendamentos.MapPost("", async (HttpContext ctx) =>
            {
                var novo = await Ler<NovoAgendamento>(ctx.Request);
                return Contas.ComUsuario(dados, ctx, u => Salvar(dados, u, novo, new AgendamentoDados { IdUsuario = u.Id, CriadoEm = DateTime.Now }));
            });
            agendamentos.MapPut("/{id:int}", async (int id, HttpContext ctx) =>
            {
                var novo = await Ler<NovoAgendamento>(ctx.Request);
                return Contas.ComUsuario(dados, ctx, u =>
                {
                    var a = dados.Agendamentos.FirstOrDefault(x => x.Id == id && x.IdUsuario == u.Id);
                    return a == null ? Results.NotFound() : Salvar(dados, u, novo, a);
                });
            });
            agendamentos.MapDelete("/{id:int}", async (int id, HttpContext ctx) =>
            {
                var cancelar = await Ler<AgendamentoCancelar>(ctx.Request);
                return Contas.ComUsuario(dados, ctx, u =>
                {
                    var a = dados.Agendamentos.FirstOrDefault(x => x.Id == id && x.IdUsuario == u.Id);
                    if (a == null)
                        return Results.NotFound();
                    if (a.Status != (int)AgendamentoStatusEnum.Confirmado && a.Status != (int)AgendamentoStatusEnum.AguardandoConfirmacaoEstabelecimento)
                        return Erros(Mensagens.Agendamentos.MensagemStatusIncorretoDuranteCancelamento);
                    if (string.IsNullOrWhiteSpace(cancelar?.Motivo))
                        return Erros(Mensagens.Agendamentos.MotivoCancelamentoObrigatoria);
                    a.Status = (int)AgendamentoStatusEnum.Cancelado;
                    a.DetalheCancelamento = cancelar.Motivo.Trim();
                    a.QuemEfetuouCancelamento = "Cliente";
                    a.DataHoraCancelamento = DateTime.Now;
                    return Json(Status(a));
                });
            });
            agendamentos.MapGet("/dadosParaPagamento", (HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
            {
                var query = ctx.Request.Query;
                List<AgendamentoDados> aPagar;
                if (int.TryParse(query[QSP.PesquisaAgendamentos.IdAgendamento], out var idAgendamento))
                    aPagar = dados.Agendamentos.Where(a => a.Id == idAgendamento && a.IdUsuario == u.Id).ToList();
                else if (int.TryParse(query[QSP.PesquisaAgendamentos.IdEstabelecimento], out var idEstabelecimento) &&
                         DateTime.TryParseExact(query[QSP.PesquisaAgendamentos.DataAgendamento], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dia))
                    aPagar = dados.Agendamentos.Where(a => a.IdUsuario == u.Id && a.IdEstabelecimento == idEstabelecimento && a.DataHora.Date == dia).ToList();
                else
                    return Erros("Informe o agendamento, ou o estabelecimento e a data.");
                aPagar = aPagar.Where(a => !a.Pago && a.Status != (int)AgendamentoStatusEnum.Cancelado).ToList();
                if (!aPagar.Any())
                    return Erros("Não há serviços a pagar.");
                var e = dados.Estabelecimentos.First(x => x.Id == aPagar[0].IdEstabelecimento);
                if (!e.PagamentoOnline)
                    return Json(new Telbedex.Tellato.Api.ErroDeValidacao { Mensagem = "Este estabelecimento não aceita pagamento online." }, 500);

                var servicos = aPagar.Select(a => Devido(dados, a)).ToList();
                var beneficios = servicos.Any(s => s.DataExpiracaoBeneficios > DateTime.Now);
                return Json(new DadosParaPagamentoDeServicosDTO
                {
                    IdEstabelecimento = e.Id,
                    Beneficios = new BeneficiosPagamentoOnlineDTO { PercentualDescontoPorServico = e.PercentualDescontoPagamentoOnline, PontosNoProgramaDeFidelidade = e.PontosPorPagamentoOnline },
                    BeneficiosDisponiveis = beneficios,
                    CartoesDeCreditoCadastrados = Cartoes(u),
                    UltimaTransacaoRealizada = u.UltimoCartaoUsado.HasValue ? new UltimaTransacaoRealizadaDTO { IdCartao = u.UltimoCartaoUsado.Value } : null,
                    Servicos = servicos,
                    Valores = new ValorPagamentoDTO { TotalOriginal = servicos.Sum(s => s.ValorOriginal), TotalComDesconto = servicos.Sum(AValor) }
                });
            }));

            app.MapPost("/api/pagamentos", async (HttpContext ctx) =>
            {
                var pagamento = await Ler<NovoPagamentoOnlineDTO>(ctx.Request);
                return Contas.ComUsuario(dados, ctx, u =>
                {
                    var aPagar = (pagamento.AgendamentosSendoPago ?? new List<int>())
                        .Select(id => dados.Agendamentos.FirstOrDefault(a => a.Id == id && a.IdUsuario == u.Id && !a.Pago && a.Status != (int)AgendamentoStatusEnum.Cancelado)).ToList();
                    var cartao = u.Cartoes.FirstOrDefault(c => c.IdCartao == pagamento.IdCartao);
                    var erro = !aPagar.Any() || aPagar.Contains(null) ? "Não há serviços a pagar."
                        : cartao == null ? "Cartão não encontrado."
                        : cartao.ValidoAte < DateTime.Today ? "Pagamento recusado: o cartão está vencido."
                        : aPagar.Select(a => AValor(Devido(dados, a))).Sum() != pagamento.ValorTotal ? "O valor informado não confere com o valor devido."
                        : null;
                    if (erro != null)
                        return Json(new Envelope<RetornoDoPagamentoOnline> { Resultado = new RetornoDoPagamentoOnline { PagamentoRealizado = false }, MensagemDeErro = erro, DataHoraCriacao = DateTime.Now });

                    foreach (var a in aPagar)
                    {
                        var e = dados.Estabelecimentos.First(x => x.Id == a.IdEstabelecimento);
                        a.Pago = a.PagoAntecipadamente = true;
                        if (e.PontosPorPagamentoOnline > 0)
                            dados.MovimentosDePontos.Add(new MovimentoDePontosDados
                            {
                                IdUsuario = u.Id, IdEstabelecimento = e.Id, Data = DateTime.Now, Pontos = e.PontosPorPagamentoOnline,
                                Tipo = (int)TipoRegistroHistoricoDeMovimentacaoDTOEnum.GanhoDePontos, Texto = "Pagamento pelo app", Validade = DateTime.Today.AddMonths(6)
                            });
                    }
                    u.UltimoCartaoUsado = cartao.IdCartao;
                    return Json(new Envelope<RetornoDoPagamentoOnline> { Resultado = new RetornoDoPagamentoOnline { PagamentoRealizado = true, DataPagamento = DateTime.Now }, DataHoraCriacao = DateTime.Now });
                });
            });

            var cartoes = app.MapGroup("/api/cartoes");
            cartoes.MapGet("", (HttpContext ctx) => Contas.ComUsuario(dados, ctx, u => Json(Cartoes(u))));
            cartoes.MapPost("", async (HttpContext ctx) =>
            {
                var novo = await Ler<NovoCartaoDeCreditoDTO>(ctx.Request);
                return Contas.ComUsuario(dados, ctx, u =>
                {
                    var numero = ValidarNumeroCartao.NormalizeCardNumber(novo.Numero);
                    var bandeira = numero.Length == 0 ? BandeiraDoCartaoEnum.Desconhecido : ValidarNumeroCartao.GetCardType(numero);
                    var erros = new List<string>();
                    if (string.IsNullOrWhiteSpace(novo.Titular))
                        erros.Add("Informe o nome do titular como está no cartão.");
                    if (numero.Length < 13 || !ValidarNumeroCartao.IsCardNumberValid(numero) || bandeira == BandeiraDoCartaoEnum.Desconhecido)
                        erros.Add("O número do cartão não é válido.");
                    var validade = Validade(novo.Expiracao);
                    if (validade == null || validade < DateTime.Today)
                        erros.Add("A data de validade do cartão não é válida.");
                    if (string.IsNullOrEmpty(novo.CVV) || !novo.CVV.All(char.IsDigit) || novo.CVV.Length < 3 || novo.CVV.Length > 4)
                        erros.Add("O código de segurança não é válido.");
                    if (erros.Any())
                        return Erros(erros.ToArray());

                    var cartao = new CartaoDados
                    {
                        IdCartao = dados.Usuarios.SelectMany(x => x.Cartoes).Select(c => c.IdCartao).DefaultIfEmpty().Max() + 1,
                        Titular = novo.Titular.Trim().ToUpperInvariant(), UltimosDigitos = numero.Substring(numero.Length - 4), Bandeira = (int)bandeira, ValidoAte = validade.Value
                    };
                    u.Cartoes.Add(cartao);
                    return Json(new CartaoDeCreditoCadastradoDTO { IdCartao = cartao.IdCartao, Titular = cartao.Titular, UltimosDigitos = cartao.UltimosDigitos, Bandeira = bandeira });
                });
            });
            cartoes.MapDelete("/{id:int}", (int id, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
                u.Cartoes.RemoveAll(c => c.IdCartao == id) > 0 ? Results.Ok() : Results.NotFound()));

            var fidelidade = app.MapGroup("/api/programaDeFidelidade/estabelecimentos");
            fidelidade.MapGet("", (HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
            {
                var comPontos = dados.Estabelecimentos.Where(e => dados.MovimentosDePontos.Any(m => m.IdUsuario == u.Id && m.IdEstabelecimento == e.Id)).ToList();
                return comPontos.Any() ? Json(comPontos.Select(e =>
                {
                    var movimentos = dados.MovimentosDePontos.Where(m => m.IdUsuario == u.Id && m.IdEstabelecimento == e.Id).ToList();
                    var aExpirar = movimentos.Where(m => m.Validade >= DateTime.Today && m.Validade <= DateTime.Today.AddDays(30)).ToList();
                    return new EstabelecimentoComPontosFidelidade
                    {
                        Id = e.Id, Nome = e.Nome, UrlFoto = e.UrlFoto, Endereco = e.Endereco, Latitude = e.Latitude, Longitude = e.Longitude,
                        SaldoDePontos = movimentos.Sum(m => m.Pontos), Disponibilidade = e.DisponibilidadeDaFidelidade,
                        PontosAExpirar = new PontosAExpirarEmDiasDoClienteDTO { Pontos = aExpirar.Sum(m => m.Pontos), Dias = aExpirar.Any() ? (aExpirar.Min(m => m.Validade.Value) - DateTime.Today).Days : 0 }
                    };
                }).ToList()) : Results.NotFound();
            }));
            fidelidade.MapGet("/{id:int}/historico", (int id, int pagina, int quantidadeDeRegistros, HttpContext ctx) => Contas.ComUsuario(dados, ctx, u =>
            {
                var movimentos = dados.MovimentosDePontos.Where(m => m.IdUsuario == u.Id && m.IdEstabelecimento == id).OrderByDescending(m => m.Data).ToList();
                // The text holds its highlight, the points moved, as the app marks it inside the text.
                return movimentos.Any() ? Json(movimentos.Skip((Math.Max(pagina, 1) - 1) * quantidadeDeRegistros).Take(quantidadeDeRegistros).Select(m => new RegistroHistoricoDeMovimentacao
                {
                    Data = m.Data, Texto = m.Pontos == 0 ? m.Texto : $"{m.Texto}: {Math.Abs(m.Pontos)} pontos", Destaque = $"{Math.Abs(m.Pontos)} pontos", TipoDoRegistro = (TipoRegistroHistoricoDeMovimentacaoDTOEnum)m.Tipo,
                    Detalhe = m.Validade.HasValue ? $"Válidos até {m.Validade:dd/MM/yyyy}" : null
                }).ToList()) : Results.NotFound();
            }));
            fidelidade.MapGet("/{id:int}/servicos", (int id, int pagina, int quantidadeDeRegistros) => Itens(dados, id, 1, pagina, quantidadeDeRegistros));
            fidelidade.MapGet("/{id:int}/produtos", (int id, int pagina, int quantidadeDeRegistros) => Itens(dados, id, 2, pagina, quantidadeDeRegistros));
        }

        private static IResult Itens(Dados dados, int idEstabelecimento, int tipo, int pagina, int quantidade)
        {
            lock (dados)
            {
                var e = dados.Estabelecimentos.FirstOrDefault(x => x.Id == idEstabelecimento && x.Configuracoes.PossuiProgramaFidelidade);
                var itens = e?.ItensDeFidelidade.Where(i => (int)i.Tipo == tipo).OrderBy(i => i.PontosParaResgate).ToList();
                if (itens == null || !itens.Any())
                    return Results.NotFound();
                return Json(new ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO { TotalRegistros = itens.Count, Registros = itens.Skip((Math.Max(pagina, 1) - 1) * quantidade).Take(quantidade).ToList() });
            }
        }

        private static bool Passado(AgendamentoDados a) =>
            a.DataHora < DateTime.Now || a.Status == (int)AgendamentoStatusEnum.Finalizado || a.Status == (int)AgendamentoStatusEnum.Cancelado || a.Status == (int)AgendamentoStatusEnum.ClienteNaoCompareceu;

        private static IResult Salvar(Dados dados, UsuarioDados u, NovoAgendamento novo, AgendamentoDados a)
        {
            var (e, s) = Catalogo.BuscarServico(dados, novo.IdServicoEstabelecimento);
            if (s == null)
                return Erros(Mensagens.Agendamentos.NenhumServicoEncontrado);
            if (!s.Profissionais.Contains(novo.IdProfissional))
                return Erros(Mensagens.Agendamentos.ProfissionalNaoAtendeServico);
            if (!Catalogo.HorariosLivres(dados, e, s, novo.IdProfissional, novo.DataHora.Date, a.Id).Contains(novo.DataHora))
                return Erros("O horário escolhido não está mais disponível. Por favor, escolha outro horário.");

            if (a.Id == 0)
            {
                a.Id = dados.Agendamentos.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                dados.Agendamentos.Add(a);
            }
            a.IdEstabelecimento = e.Id;
            a.IdServico = s.Id;
            a.IdProfissional = novo.IdProfissional;
            a.DataHora = novo.DataHora;
            a.DuracaoEmMinutos = s.DuracaoEmMinutos;
            a.Comentarios = novo.Comentarios;
            a.Origem = (int)novo.Origem;
            a.Status = (int)AgendamentoStatusEnum.Confirmado;
            var status = Status(a);
            return Json(new StatusAgendamento
            {
                Id = status.Id, Descricao = status.Descricao, Cor = status.Cor, IdAgendamento = a.Id,
                InformacoesDePagamento = new InformacoesDoPagamentoOnline
                {
                    PermitePagarOnline = e.PagamentoOnline,
                    MensagemPagamentoOnline = e.PagamentoOnline && e.PercentualDescontoPagamentoOnline > 0 ? $"Pague pelo app e ganhe {e.PercentualDescontoPagamentoOnline:0}% de desconto." : null,
                    DataExpiracaoBeneficios = e.PagamentoOnline ? a.DataHora : null
                }
            });
        }

        private static AgendamentoStatus Status(AgendamentoDados a)
        {
            var (descricao, cor) = status[(AgendamentoStatusEnum)a.Status];
            return new AgendamentoStatus { Id = a.Status, Descricao = descricao, Cor = cor };
        }

        private static Agendamento Agendamento(Dados dados, AgendamentoDados a)
        {
            var e = dados.Estabelecimentos.First(x => x.Id == a.IdEstabelecimento);
            var s = e.Servicos.First(x => x.Id == a.IdServico);
            var p = e.Profissionais.First(x => x.Id == a.IdProfissional);
            var usuario = dados.Usuarios.First(x => x.Id == a.IdUsuario);
            return new Agendamento
            {
                Id = a.Id, Data = a.DataHora,
                Estabelecimento = new AgendamentoEstabelecimento { Id = e.Id, Nome = e.Nome, Endereco = e.Endereco, Telefone = e.Informacoes.Telefones.FirstOrDefault(), Latitude = e.Latitude, Longitude = e.Longitude },
                Servicos = new List<AgendamentoServico>
                {
                    new AgendamentoServico
                    {
                        IdAgendamento = a.Id, IdServicoEstabelecimento = s.Id, Nome = s.Nome, DuracaoEmMinutos = a.DuracaoEmMinutos, Data = a.DataHora,
                        DataHoraAgendamento = a.CriadoEm, Status = Status(a), Comentarios = a.Comentarios, FoiPago = a.Pago, FoiPagoAntecipadamente = a.PagoAntecipadamente,
                        EstabelecimentoPermiteAvaliacao = e.Configuracoes.PermiteAvaliarEstabelecimento, ExibeAvaliacoesDosProfissionais = e.Configuracoes.PermiteAvaliarProfissionais,
                        AgendadoPeloCliente = a.Origem != 0, DetalheCancelamento = a.DetalheCancelamento, QuemEfetuouCancelamento = a.QuemEfetuouCancelamento,
                        DataHoraCancelamento = a.DataHoraCancelamento,
                        Profissional = new AgendamentoProfissional { IdProfissionalEstabelecimento = p.Id, Nome = p.Nome, UrlFoto = p.UrlFoto, Recomendacoes = p.Recomendacoes, Favorito = usuario.ProfissionaisFavoritos.Contains(p.Id) }
                    }
                }
            };
        }

        /// <summary>The value due for an appointment; the online discount holds until its time.</summary>
        private static ServicoParaPagamentoDTO Devido(Dados dados, AgendamentoDados a)
        {
            var e = dados.Estabelecimentos.First(x => x.Id == a.IdEstabelecimento);
            var s = e.Servicos.First(x => x.Id == a.IdServico);
            var valor = s.Preco ?? 0;
            return new ServicoParaPagamentoDTO
            {
                IdAgendamento = a.Id, IdServicoEstabelecimento = s.Id, NomeServico = s.Nome, NomeEstabelecimento = e.Nome, Data = a.DataHora, ValorOriginal = valor,
                PercentualDeDesconto = e.PercentualDescontoPagamentoOnline > 0 ? e.PercentualDescontoPagamentoOnline : null,
                ValorComDesconto = e.PercentualDescontoPagamentoOnline > 0 ? Math.Round(valor * (100 - e.PercentualDescontoPagamentoOnline) / 100, 2) : null,
                DataExpiracaoBeneficios = a.DataHora
            };
        }

        private static decimal AValor(ServicoParaPagamentoDTO s) => s.DataExpiracaoBeneficios > DateTime.Now && s.ValorComDesconto.HasValue ? s.ValorComDesconto.Value : s.ValorOriginal;

        private static List<CartaoDeCreditoDTO> Cartoes(UsuarioDados u) =>
            u.Cartoes.Select(c => new CartaoDeCreditoDTO { IdCartao = c.IdCartao, Titular = c.Titular, UltimosDigitos = c.UltimosDigitos, Bandeira = (BandeiraDoCartaoEnum)c.Bandeira }).ToList();

        /// <summary>The last day of the month of an expiry written MM/AA or MM/AAAA.</summary>
        private static DateTime? Validade(string expiracao)
        {
            var partes = (expiracao ?? "").Split('/');
            if (partes.Length != 2 || !int.TryParse(partes[0], out var mes) || !int.TryParse(partes[1], out var ano) || mes < 1 || mes > 12)
                return null;
            ano = ano < 100 ? 2000 + ano : ano;
            return new DateTime(ano, mes, 1).AddMonths(1).AddDays(-1);
        }
    }
}
