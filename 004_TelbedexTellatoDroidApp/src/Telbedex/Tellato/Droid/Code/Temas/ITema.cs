/*
 * Read-only theme settings: franchise and establishment ids, the app name and a products URL, plus
 * flags for the categories screen, automatic search redirect, primary-color logos, loyalty and
 * online payment.
 */
namespace Telbedex.Tellato.Droid.Code.Temas
{
    public interface ITema
    {
	    int IdFranquia { get; }

        int IdEstabelecimento { get; }

	    bool EsconderTelaDeCategorias { get; }
	    bool RedirecionarAutomaticamenteParaPesquisa { get; }
	    string NomeApp { get; }
	    bool UsaCorPrimariaNaLogoDoMenu { get; }
        bool UsaCorPrimariaNaLogoDeEstabelecimentoUnico { get; }
	    bool ExibeOpcaoProgramaDeFidelidade { get; }
	    bool ExibeOpcaoPagamentoOnline { get; }
	    string UrlProdutos { get; }
    }
}
