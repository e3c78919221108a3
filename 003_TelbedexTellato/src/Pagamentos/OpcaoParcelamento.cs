namespace Telbedex.Tellato.Pagamentos
{
    ///<summary>
    /// Opções de parcelamento
    ///</summary>
    public class OpcaoParcelamento
    {
        /// <summary>
        /// Quantidade de parcelas.
        /// </summary>
        /// <returns>The quantidade parcelas.</returns>
        public int QuantidadeParcelas { get; set; }

        /// <summary>
        /// Valor de cada parcela.
        /// </summary>
        /// <returns>The valor.</returns>
        public decimal Valor { get; set; }
    }
}
