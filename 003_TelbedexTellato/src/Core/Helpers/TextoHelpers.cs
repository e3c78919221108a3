/*
 * Formats values as Portuguese display text: a duration in minutes as hours and minutes, a decimal
 * as Brazilian currency, and a count of recommendations.
 */
using System.Globalization;

namespace Telbedex.Tellato.Core.Helpers
{
    public static class TimeSpanHelper
    {
        /// <summary>
        /// 45 gives "45min", 60 gives "1h" and 90 gives "1h30min".
        /// </summary>
        public static string ConverterDuracaoParaTexto(int duracaoEmMinutos)
        {
            // Integer division and remainder split the minutes; for example, 90 gives 1 hour and
            // 30 minutes.
            var horas = duracaoEmMinutos / 60;
            var minutos = duracaoEmMinutos % 60;
            if (horas == 0)
                return $"{minutos}min";
            // The 00 format pads the minutes to two digits, so 65 gives "1h05min".
            return minutos == 0 ? $"{horas}h" : $"{horas}h{minutos:00}min";
        }
    }

    public static class CurrencyHelper
    {
        /// <summary>
        /// The pt-BR culture groups thousands with dots and uses a comma as the decimal separator.
        /// </summary>
        private static readonly CultureInfo real = new CultureInfo("pt-BR");

        /// <summary>
        /// 1234.5 gives "R$ 1.234,50", or "1.234,50" without the symbol.
        /// </summary>
        public static string Formatar(this decimal valor, bool comSimbolo = true)
        {
            // N2 rounds to two decimal places; for example, 0.005 appears with two decimals.
            var texto = valor.ToString("N2", real);
            return comSimbolo ? "R$ " + texto : texto;
        }
    }

    public static class StringHelper
    {
        public static string TextoDeRecomendacoes(int numeroDeRecomendacoes)
        {
            // Zero and negative counts both give the "none" text, and only exactly 1 takes the
            // singular form.
            if (numeroDeRecomendacoes <= 0)
                return "Nenhuma recomendação";
            return numeroDeRecomendacoes == 1 ? "1 recomendação" : $"{numeroDeRecomendacoes} recomendações";
        }
    }
}
