namespace Telbedex.Tellato.Droid.Code.Temas
{
    /// <summary>
    /// Branding and feature switches of this build, "Estudio Exemplo": not tied to a franchise or
    /// to a single establishment.
    /// </summary>
    public class TemaEstudioExemplo : ITema
    {
        public int IdFranquia => 0;
        public int IdEstabelecimento => 0;
        public bool EsconderTelaDeCategorias => false;
        public bool RedirecionarAutomaticamenteParaPesquisa => false;
        public string NomeApp => "Estudio Exemplo";
        public bool UsaCorPrimariaNaLogoDoMenu => false;
        public bool UsaCorPrimariaNaLogoDeEstabelecimentoUnico => false;
        public bool ExibeOpcaoProgramaDeFidelidade => true;
        public bool ExibeOpcaoPagamentoOnline => true;
        public string UrlProdutos => null;
    }
}
