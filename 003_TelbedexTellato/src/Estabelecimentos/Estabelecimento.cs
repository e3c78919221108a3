/*
 * Plain data holder for one establishment; coordinates are nullable, so code reading Latitude or
 * Longitude must handle a missing position.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class Estabelecimento
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Endereco { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public int TotalAvaliacoes { get; set; }

        public int TotalEstrelas { get; set; }

        public string UrlHotsite { get; set; }

        /// <summary>
        /// May be null; nothing here creates it.
        /// </summary>
        public ConfiguracoesDoEstabelecimento Configuracoes { get; set; }

        public bool Favorito { get; set; }
    }
}
