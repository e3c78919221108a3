using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Pagamentos
{
    /// <summary>
    /// Informações de um pagamento pendente
    /// </summary>
    public class PagamentoPendente
    {
        /// <summary>
        /// Construtor dos dados de um pagamento pendente
        /// </summary>
        public PagamentoPendente()
        {
            // Starts with an empty list so that adding services never meets a null.
            Servicos = new List<ServicoPagamentoPendente>();
        }

        /// <summary>
        /// Identificador do estabelecimento.
        /// </summary>
        /// <returns>The identifier estabelecimento.</returns>
        public int IdEstabelecimento { get; set; }
        
        /// <summary>
        /// Nome do estabelecimento.
        /// </summary>
        /// <returns>The nome estabelecimento.</returns>
        public string NomeEstabelecimento { get; set; }
        
        /// <summary>
        /// Endereão do estabelecimento.
        /// </summary>
        /// <returns>The endereco estabelecimento.</returns>
        public string EnderecoEstabelecimento { get; set; }
        
        /// <summary>
        /// Data do pagamento.
        /// </summary>
        /// <returns>The data.</returns>
        public DateTime Data { get; set; }
        
        /// <summary>
        /// Valor total dos serviços à pagar.
        /// </summary>
        /// <returns>The valor total.</returns>
        public decimal ValorTotal { get; set; }
        
        /// <summary>
        /// Relação dos itens que este agendamento contém
        /// </summary>
        public List<ServicoPagamentoPendente> Servicos { get; set; }
    }
}
