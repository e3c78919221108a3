using Telbedex.Tellato.PagamentoOnline.Enums;

namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// A card already stored for the user.
    /// </summary>
    public class CartaoDeCreditoCadastradoDTO
    {
        /// <summary>
        /// Campo que guarda o Id do cartão;
        /// </summary>
        public int IdCartao { get; set; }
        /// <summary>
        /// Campo que guarda o nome do titular do cartão;
        /// </summary>
        public string Titular { get; set; }
        /// <summary>
        /// Campo que guarda os ultimos digitos do cartão de crédito;
        /// </summary>
        public string UltimosDigitos { get; set; }
        /// <summary>
        /// Campo tipo da operadora do cartão;
        /// </summary>
        public BandeiraDoCartaoEnum Bandeira { get; set; }
    }
}
