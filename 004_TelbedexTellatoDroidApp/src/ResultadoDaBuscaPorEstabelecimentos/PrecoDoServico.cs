using PrecoTipo = Telbedex.Tellato.Servicos.Enums.PrecoTipoEnum;
using Android.Content;
using Telbedex.Tellato.Core.Helpers;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    /// <summary>
    /// The price rule of a service: a price shows only when ExibePreco is set and the type is
    /// Normal or Faixa. Gratuito shows the free text whatever ExibePreco holds. Any other case
    /// shows the hidden-price text.
    /// </summary>
    internal static class PrecoDoServico
    {
        public static bool ExibeValor(bool exibePreco, int idPrecoTipo) =>
            exibePreco && (idPrecoTipo == (int)PrecoTipo.Normal || idPrecoTipo == (int)PrecoTipo.Faixa);

        /// <summary>The text in place of a price that is not shown.</summary>
        public static string TextoSemValor(Context context, int idPrecoTipo) =>
            context.GetString(idPrecoTipo == (int)PrecoTipo.Gratuito ? Resource.String.precoGratuito : Resource.String.precoOculto);

        /// <summary>The price in one text, with "a partir de" before a price that is not fixed.</summary>
        public static string Texto(Context context, bool exibePreco, int idPrecoTipo, decimal? preco, bool precoFixo) =>
            !ExibeValor(exibePreco, idPrecoTipo) ? TextoSemValor(context, idPrecoTipo)
            : precoFixo ? preco.Value.Formatar() : $"a partir de {preco.Value.Formatar()}";
    }
}
