/*
 * A service package with a name, description, decimal price and its items, plus an Expanded flag;
 * Itens starts as an empty list.
 */
using Telbedex.Tellato.Core.Base;
using Telbedex.Tellato.Shared.Interfaces;
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class PacoteServicoEstabelecimento : BaseBindableModel, IExpandable
    {
        private bool _expanded;

        public PacoteServicoEstabelecimento()
        {
            Itens = new List<ItemPacoteServicoEstabelecimento>();
        }

        public int Id { get; set; }

        public string Nome { get; set; }

        public string Descricao { get; set; }

        public decimal Valor { get; set; }

        /// <summary>
        /// Written through the base SetProperty helper, like the category's Expanded flag and
        /// unlike the plain properties here.
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            set { SetProperty(ref _expanded, value); }
        }
            
        public List<ItemPacoteServicoEstabelecimento> Itens { get; set; }
    }
}
