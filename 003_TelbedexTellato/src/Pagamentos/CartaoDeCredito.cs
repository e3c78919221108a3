namespace Telbedex.Tellato.Pagamentos
{
    /// <summary>
    /// Dados de cartão de credito.
    /// </summary>
    public class CartaoDeCredito
    {
        /// <summary>
        /// Id do cartão.
        /// </summary>
        /// <returns>The identifier.</returns>
        public int Id { get; set; }

        /// <summary>
        /// Número cartão.
        /// </summary>
        /// <returns>The descricao.</returns>
        public string Descricao { get; set; }
    }
}
