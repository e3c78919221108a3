using System;

namespace Telbedex.Tellato.Pagamentos
{
    ///<summary>
    /// Detalhes de um novo pagamento.
    ///</summary>
    public class NovoPagamento
    {
        /// <summary>
        /// Id do estabelecimentos.
        /// </summary>
        /// <returns>The identifier estabelecimento.</returns>
        public int IdEstabelecimento { get; set; }

        /// <summary>
        /// Data que será realizado.
        /// </summary>
        /// <returns>The data.</returns>
        public DateTime Data { get; set; }

        /// <summary>
        /// Cupom de desconto
        /// </summary>
        public string CupomDeDesconto { get; set; }

        /// <summary>
        /// Valor do pagamento.
        /// </summary>
        /// <returns>The valor.</returns>
        public decimal Valor { get; set; }

        /// <summary>
        /// Id do cartão já cadastrado.
        /// </summary>
        /// <returns>The identifier cartao.</returns>
        public int? IdCartao { get; set; }

        /// <summary>
        /// Dados do cartão não cadastrado.
        /// </summary>
        /// <returns>The novo cartao.</returns>
        public NovoCartaoDeCredito NovoCartao { get; set; }

        /// <summary>
        /// Número de parcelas.
        /// </summary>
        public int QuantidadeParcelas { get; set; }

        /// <summary>
        /// Valor de cada parcela.
        /// </summary>
        public decimal ValorParcela { get; set; }
    }
}
