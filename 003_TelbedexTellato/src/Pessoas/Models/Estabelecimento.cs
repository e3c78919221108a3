/*
 * Establishment model for people-facing screens. Its favorite flag can be vetoed: before the
 * backing field changes, the setter raises an event, and any subscriber can cancel the change.
 * Every other property is a plain auto-property.
 */
using Telbedex.Tellato.Pessoas.Delegates;

namespace Telbedex.Tellato.Pessoas.Models
{
    public class Estabelecimento
    {
        private bool favorito;

        public int Id { get; set; }

        public string Nome { get; set; }

        public string UrlFoto { get; set; }

        public bool Favorito {
            get
            {
                return favorito;
            }
            // The event is raised on every assignment, even when the new value equals the current
            // one. With no subscribers, Continuar stays true and the value is always stored.
            set
            {
                var args = new AntesDeMarcarOuDesmarcarComoFavoritoEventArgs
                {
                    Continuar = true
                };
                // All handlers receive the same args instance in subscription order, so a later
                // handler can overwrite the Continuar value set by an earlier one.
                AntesDeMarcarOuDesmarcarComoFavorito?.Invoke(args);
                if (args.Continuar)
                {
                    favorito = value;
                }
            }
        }

        public string Endereco { get; set; }

        public int Avaliacao { get; set; }

        public int TotalAvaliacoes { get; set; }

        public bool AceitaPagamentoOnline { get; set; }

        public ServicoRealizado UltimoServicoRealizado { get; set; }

        /// <summary>
        /// Evento indica para antes que o campo 'Favorito' seja atualizado
        /// e dá a possibilidade de cancelar esta atualização
        /// </summary>
        public event AntesDeMarcarOuDesmarcarComoFavoritoEventHandler AntesDeMarcarOuDesmarcarComoFavorito;
    }
}
