/*
 * A professional with name, photo, recommendations, favorite flag, tags and the establishment they
 * belong to; Tags starts empty.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class ProfissionalEstabelecimento
    {
        public ProfissionalEstabelecimento()
        {
            Tags = new List<string>();
        }

        public int idProfissionalEstabelecimento { get; set; }

        public string Nome { get; set; }

        public string UrlFoto { get; set; }

        public string NomeEstabelecimento { get; set; }

        public int Recomendacoes { get; set; }

        public bool Favorito { get; set; }

        public List<string> Tags { get; set; }

        /// <summary>
        /// May be null; NomeEstabelecimento is a separate string and is not read from this object.
        /// </summary>
        public Estabelecimento Estabelecimento { get; set; }
    }
}
