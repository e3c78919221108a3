/*
 * Groups a category's services under an Id and description, with an expand flag for display; the
 * Servicos list starts empty rather than null.
 */
using Telbedex.Tellato.Core.Base;
using Telbedex.Tellato.Shared.Interfaces;
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class CategoriaServicoEstabelecimento : BaseBindableModel, IExpandable
    {
        private bool expanded;

        public CategoriaServicoEstabelecimento()
        {
            Servicos = new List<ServicoEstabelecimento>();
        }

        public int Id { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Only Expanded is written through the base SetProperty helper; the other properties are
        /// plain.
        /// </summary>
        public bool Expanded
        {
            get { return expanded; }
            set { SetProperty(ref expanded, value); }
        }
        
        public List<ServicoEstabelecimento> Servicos { get; set; }
    }
}
