namespace Telbedex.Tellato.Enderecos
{
    /// <summary>
    /// Process-wide place the searches start from; until a place is selected it has no
    /// coordinates and shows the "Selecione o local" prompt.
    /// </summary>
    public sealed class Localizacao
    {
        public static readonly Localizacao Current = new Localizacao();

        private LocalPesquisado local = new LocalPesquisado(null, null, null);

        private Localizacao() { }

        public double? Latitude => local.Latitude;

        public double? Longitude => local.Longitude;

        public TipoLocalizacao Tipo => local.Tipo;

        public string TextoParaExibicao => local.TextoParaExibicao;

        public void Selecionar(double latitude, double longitude, string textoParaExibicao, TipoLocalizacao tipo)
        {
            local = new LocalPesquisado(latitude, longitude, textoParaExibicao, tipo);
        }
    }
}
