using Telbedex.Tellato.PagamentoOnline.Enums;
using System;

namespace Telbedex.Tellato.PagamentoOnline.Model
{
    /// <summary>
    /// Result of an online payment attempt.
    /// </summary>
    public class RetornoDoPagamentoOnline
    {
        /// <summary>
        /// / Campo que indica se o pagamento foi realizado;
        /// </summary>
        public bool PagamentoRealizado { get; set; }
        /// <summary>
        /// / Campo que indica em que data o pagamento foi realizado;
        /// </summary>
        public DateTime DataPagamento { get; set; }
    }
}
