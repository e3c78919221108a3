/*
 * Describes an establishment in a customer's favourites list. It carries the establishment's
 * position and rating totals, flags for online booking, showing reviews and hotsite search, and
 * the last service done there, held as a ServicoRealizado.
 */
using Newtonsoft.Json;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class EstabelecimentoFavorito
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string UrlFoto { get; set; }

        public string Endereco { get; set; }

        /// <summary>
        /// Latitude and Longitude are nullable, so a favourite may have no position.
        /// </summary>
        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public int TotalEstrelas { get; set; }

        public int TotalAvaliacoes { get; set; }

        public bool PossuiAgendamentoOnline { get; set; }

        public bool ExibeAvaliacoesEstabelecimento { get; set; }

        public ServicoRealizado UltimoServicoRealizado { get; set; }

        public bool PermiteBuscaHotsite { get; set; }
    }

    /// <summary>
    /// Names one service, the professional link that performed it, that professional's name and the
    /// service's length in minutes.
    /// </summary>
    public class ServicoRealizado
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdProfissionalEstabelecimento { get; set; }
        public string NomeProfissional { get; set; }
        public int DuracaoEmMinutos { get; set; }
    }
}
