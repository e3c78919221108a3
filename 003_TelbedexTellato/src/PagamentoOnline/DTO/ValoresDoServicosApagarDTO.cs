namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// Totals shown on the payment screen.
    /// </summary>
    public class ValoresDoServicosApagarDTO
    {
        /// <summary>
        /// Campo que guarda o valor total original;
        /// </summary>
        public decimal ValorTotalOriginal { get; set; }
        /// <summary>
        /// Campo que guarda o valor total com o desconto do(s) benefício(s);
        /// </summary>
        public decimal ValorTotalComDesconto { get; set; }
    }
}
