/*
 * Holds a professional together with flat fields of their establishment, such as its id, name and
 * address and flags for showing reviews and for hotsite booking and search, rather than a nested
 * Estabelecimento; Tags starts as an empty list.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class ProfissionalEstabelecimentoEDadosDoEstabelecimento
    {
        public ProfissionalEstabelecimentoEDadosDoEstabelecimento()
        {
            Tags = new List<string>();
        }

        public int idProfissionalEstabelecimento { get; set; }

        public string Nome { get; set; }

        public string UrlFoto { get; set; }

        public string NomeEstabelecimento { get; set; }

        public int IdEstabelecimento { get; set; }

        public string EnderecoEstabelecimento { get; set; }

        public bool ExibeAvaliacoesDosProfissionais { get; set; }

        public int Recomendacoes { get; set; }

        public bool Favorito { get; set; }

        public List<string> Tags { get; set; }

        public bool PermiteAgendamentoHotsite { get; set; }

        public bool PermiteBuscaHotsite { get; set; }
    }
}
