using Telbedex.Tellato.PagamentoOnline.Enums;
using Telbedex.Tellato.PagamentoOnline.Model;

namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// Data shown after the payment is confirmed.
    /// </summary>
    public class DadosParaConfirmacaoDoPagamentoDTO
    {
        /// <summary>
        /// / Campo que guarda as informações do pagamento online;
        /// </summary>
        public RetornoDoPagamentoOnline InformacoesDoPagamentoOnline { get; set; }
        /// <summary>
        /// / Campo que guarda o nome do estabelecimento;
        /// </summary>
        public string NomeEstabelecimento { get; set; }
        /// <summary>
        /// / Campo que guarda o valor do pagamento;
        /// </summary>
        public decimal Valor { get; set; }
        /// <summary>
        /// / Campo que guarda os ultimos digitos do cartão;
        /// </summary>
        public string NumeroCartao { get; set; }
        /// <summary>
        /// / Campo que guarda operadora do cartão;
        /// </summary>
        public BandeiraDoCartaoEnum OperadoraDoCartao { get; set; }
    }
}
