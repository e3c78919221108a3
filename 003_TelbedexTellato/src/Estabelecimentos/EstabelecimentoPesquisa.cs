/*
 * Holds one establishment as returned by a search, with rating totals, option flags, its services
 * and the last service done there.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class EstabelecimentoPesquisa
    {
        public EstabelecimentoPesquisa()
        {
            Servicos = new List<ServicoEstabelecimento>();
        }

        public int Id { get; set; }

        public string Nome { get; set; }

        public string UrlFoto { get; set; }

        public string Endereco { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public int TotalEstrelas { get; set; }

        public int TotalAvaliacoes { get; set; }

        public bool PossuiAgendamentoOnline { get; set; }

        public bool PermiteBuscaHotsite { get; set; }

        public bool Favorito { get; set; }

        public int TotalServicos { get; set; }

        /// <summary>
        /// Starts as an empty list; TotalServicos is a separate value, and nothing here keeps it
        /// equal to this list's Count.
        /// </summary>
        public List<ServicoEstabelecimento> Servicos { get; set; }

        /// <summary>
        /// Stays null unless assigned.
        /// </summary>
        public UltimoServicoRealizadoPesquisa UltimoServicoRealizado { get;set; }

        public bool ExibeAvaliacoesEstabelecimento { get;set; }
    }
}
