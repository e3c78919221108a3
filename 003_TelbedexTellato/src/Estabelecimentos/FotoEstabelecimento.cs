namespace Telbedex.Tellato.Estabelecimentos
{
    /// <summary>
    /// Photo of a business.
    /// </summary>
    public class FotoEstabelecimento
    {
        public string Url { get; set; }
    }
}
