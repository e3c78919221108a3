namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// Raw data of a card not yet stored.
    /// </summary>
    public class NovoCartaoDeCreditoDTO
    {
        /// <summary>
        ///  Campo que guarda o nome do titular do cartão;
        /// </summary>
        public string Titular { get; set; }
        /// <summary>
        ///  Campo que guarda os digitos do cartão;
        /// </summary>
        public string Numero { get; set; }
        /// <summary>
        ///  Campo que guarda a data de expiração do cartão;
        /// </summary>
        public string Expiracao { get; set; }
        /// <summary>
        ///  Campo que guarda os digitos de segurança no verso do cartão;
        /// </summary>
        public string CVV { get; set; }
    }
}
