// Stand-in back end: the data it keeps in memory, seeded at start from seed.json.
using Newtonsoft.Json;
using Telbedex.Tellato.App;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Servicos;
using Telbedex.Tellato.Ufs;
using Telbedex.Tellato.Feedback;
using Telbedex.Tellato.Notificacoes;
using Telbedex.Tellato.Notificacoes.Models;
using Telbedex.Tellato.Usuario;

namespace Tellato.Server
{
    public class Dados
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public List<UsuarioDados> Usuarios { get; set; } = new();
        public List<NotificacaoDados> Notificacoes { get; set; } = new();
        public DadosDoApp App { get; set; } = new();
        public List<Facilidade> Facilidades { get; set; } = new();
        public List<CategoriaServicoBusca> Categorias { get; set; } = new();
        public List<EstabelecimentoDados> Estabelecimentos { get; set; } = new();
        public List<UfDados> Ufs { get; set; } = new();
        public List<LugarDados> Lugares { get; set; } = new();
        public List<AgendamentoDados> Agendamentos { get; set; } = new();
        public List<MovimentoDePontosDados> MovimentosDePontos { get; set; } = new();

        public List<FeedbackDoUsuario> Feedbacks { get; } = new();
        public List<(int IdUsuario, NotificacaoEstabelecimento Aviso)> AvisosAosEstabelecimentos { get; } = new();
        public List<(string Para, string Assunto)> EmailsEnviados { get; } = new();
        public Dictionary<string, int> TokensDeAcesso { get; } = new();
        public Dictionary<string, int> TokensDeRenovacao { get; } = new();
        public Dictionary<string, byte[]> Fotos { get; } = new();

        /// <summary>The seed; dates given in days from today are placed on today's calendar.</summary>
        public static Dados Carregar(string arquivo)
        {
            var dados = JsonConvert.DeserializeObject<Dados>(File.ReadAllText(arquivo));
            foreach (var a in dados.Agendamentos.Where(a => a.DiasAPartirDeHoje.HasValue))
                a.DataHora = DateTime.Today.AddDays(a.DiasAPartirDeHoje.Value) + a.DataHora.TimeOfDay;
            foreach (var m in dados.MovimentosDePontos.Where(m => m.DiasAPartirDeHoje.HasValue))
                m.Validade = DateTime.Today.AddDays(m.DiasAPartirDeHoje.Value);
            return dados;
        }
    }

    public class UsuarioDados
    {
        public int Id { get; set; }
        public string Senha { get; set; }
        public string TokenFacebook { get; set; }
        public string UrlFotoFacebook { get; set; }
        public bool ExclusaoSolicitada { get; set; }
        public int QtdNotificacoesNaoLidas { get; set; }
        public Perfil Perfil { get; set; } = new();
        public List<int> EstabelecimentosFavoritos { get; set; } = new();
        public List<int> ProfissionaisFavoritos { get; set; } = new();
        public List<CartaoDados> Cartoes { get; set; } = new();
        public int? UltimoCartaoUsado { get; set; }
        public List<Telbedex.Tellato.Dispositivos.Dispositivo> Dispositivos { get; set; } = new();
    }

    /// <summary>A card as stored: masked, with its expiry.</summary>
    public class CartaoDados
    {
        public int IdCartao { get; set; }
        public string Titular { get; set; }
        public string UltimosDigitos { get; set; }
        public int Bandeira { get; set; }
        public DateTime ValidoAte { get; set; }
    }

    /// <summary>A movement of loyalty points of a user at an establishment.</summary>
    public class MovimentoDePontosDados
    {
        public int IdUsuario { get; set; }
        public int IdEstabelecimento { get; set; }
        public DateTime Data { get; set; }
        public int Pontos { get; set; }
        public int Tipo { get; set; }
        public string Texto { get; set; }
        public DateTime? Validade { get; set; }
        public int? DiasAPartirDeHoje { get; set; }
    }

    public class EstabelecimentoDados
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Endereco { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string UrlFoto { get; set; }
        public string UrlHotsite { get; set; }
        public string UrlPromocao { get; set; }
        public bool PagamentoOnline { get; set; }
        public List<string> Fotos { get; set; } = new();
        public List<int> Facilidades { get; set; } = new();
        public List<HorarioDeFuncionamento> Horarios { get; set; } = new();
        public ConfiguracoesDoEstabelecimento Configuracoes { get; set; } = new();
        public InformacoesAdicionaisDeEstabelecimento Informacoes { get; set; } = new();
        public List<ServicoDados> Servicos { get; set; } = new();
        public List<ProfissionalDados> Profissionais { get; set; } = new();
        public List<PacoteServicoEstabelecimento> Pacotes { get; set; } = new();
        public List<AvaliacaoDados> Avaliacoes { get; set; } = new();
        public decimal PercentualDescontoPagamentoOnline { get; set; }
        public int PontosPorPagamentoOnline { get; set; }
        public Telbedex.Tellato.ProgramaDeFidelidade.DTO.DisponibilidadeDTO DisponibilidadeDaFidelidade { get; set; } = new();
        public List<Telbedex.Tellato.ProgramaDeFidelidade.DTO.ItemQueClientePodeResgatarDTO> ItensDeFidelidade { get; set; } = new();
    }

    public class ServicoDados
    {
        public int Id { get; set; }
        public int IdCategoria { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdPrecoTipo { get; set; }
        public decimal? Preco { get; set; }
        public decimal? PrecoAnterior { get; set; }
        public int DuracaoEmMinutos { get; set; }
        public bool ExibePreco { get; set; } = true;
        public DisponibilidadeServico Disponibilidade { get; set; } = new();
        public List<int> Profissionais { get; set; } = new();
        public int? PercentualDesconto => PrecoAnterior > 0 && Preco < PrecoAnterior ? (int?)Math.Round(100 * (1 - Preco.Value / PrecoAnterior.Value)) : null;
    }

    public class ProfissionalDados
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string UrlFoto { get; set; }
        public int Recomendacoes { get; set; }
        public List<string> Tags { get; set; } = new();
    }

    public class AvaliacaoDados
    {
        public int IdUsuario { get; set; }
        public int? IdHorario { get; set; }
        public string NomeUsuario { get; set; }
        public int Avaliacao { get; set; }
        public string TextoAvaliacao { get; set; }
        public DateTime DataHora { get; set; }
    }

    public class UfDados : Uf
    {
        public List<Cidade> Cidades { get; set; } = new();
    }

    /// <summary>A place of the gazetteer that answers the Google and ViaCep paths.</summary>
    public class LugarDados
    {
        public string Endereco { get; set; }
        public string Logradouro { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public string Tipo { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>One booked service of a customer.</summary>
    public class AgendamentoDados
    {
        public int Id { get; set; }
        public int IdUsuario { get; set; }
        public int IdEstabelecimento { get; set; }
        public int IdServico { get; set; }
        public int IdProfissional { get; set; }
        public DateTime DataHora { get; set; }
        public int DuracaoEmMinutos { get; set; }
        public int Status { get; set; }
        public string Comentarios { get; set; }
        public bool Pago { get; set; }
        public bool PagoAntecipadamente { get; set; }
        public int Origem { get; set; }
        public DateTime CriadoEm { get; set; }
        public string DetalheCancelamento { get; set; }
        public string QuemEfetuouCancelamento { get; set; }
        public DateTime? DataHoraCancelamento { get; set; }
        public int? DiasAPartirDeHoje { get; set; }
    }

    public class NotificacaoDados : Notificacao
    {
        public int IdUsuario { get; set; }
    }
}
