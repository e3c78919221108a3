// Stand-in back end: the data it keeps in memory, seeded at start from seed.json.
using Newtonsoft.Json;
using Telbedex.Tellato.App;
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

        public List<FeedbackDoUsuario> Feedbacks { get; } = new();
        public List<(int IdUsuario, NotificacaoEstabelecimento Aviso)> AvisosAosEstabelecimentos { get; } = new();
        public List<(string Para, string Assunto)> EmailsEnviados { get; } = new();
        public Dictionary<string, int> TokensDeAcesso { get; } = new();
        public Dictionary<string, int> TokensDeRenovacao { get; } = new();
        public Dictionary<string, byte[]> Fotos { get; } = new();

        public static Dados Carregar(string arquivo) => JsonConvert.DeserializeObject<Dados>(File.ReadAllText(arquivo));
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
    }

    public class NotificacaoDados : Notificacao
    {
        public int IdUsuario { get; set; }
    }
}
