/*
 * Holds one review of an establishment as shown to others: the reviewer's name and photo URL, the
 * score, the text and when it was written.
 */
using System;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class AvaliacaoEstabelecimento
    {
        public string NomeUsuario { get; set; }
        public string UrlFotoUsuario { get; set; }

        public int Avaliacao { get; set; }
        public string TextoAvaliacao { get; set; }
        public DateTime DataHora { get; set; }

    }
}
