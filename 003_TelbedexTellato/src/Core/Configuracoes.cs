/*
 * Exposes settings stored as strings in the library's resources and converts the numeric ones to
 * int on every read.
 */
using System.Globalization;
using Telbedex.Tellato.Properties;

namespace Telbedex.Tellato.Core
{
    /// <summary>
    /// Settings read from the library's resources.
    /// </summary>
    public static class Configuracoes
    {
        public static string GoogleApiKey => Resources.GoogleApiKey;

        public static int MinutosDeDuracaoDoCacheLocalLongo => Inteiro(Resources.MinutosDeDuracaoDoCacheLocalLongo);

        public static int MinutosDeDuracaoDoCacheLocalMuitoLongo => Inteiro(Resources.MinutosDeDuracaoDoCacheLocalMuitoLongo);

        public static int QuantidadeDeItensNoHistoricoDeLocaisPesquisados => Inteiro(Resources.QuantidadeDeLocaisRecentes);

        public static int TamanhoMaximoDoUploadEmMegabytes => Inteiro(Resources.TamanhoMaximoDoUploadEmMegabytes);

        public static int DimensaoDaFotoDePerfilDousuario => Inteiro(Resources.DimensaoDaFotoDePerfilDousuario);

        /// <summary>
        /// Parses with the invariant culture so the result does not depend on the device locale. A
        /// malformed or empty resource throws FormatException, and a null one throws
        /// ArgumentNullException.
        /// </summary>
        private static int Inteiro(string valor) => int.Parse(valor, CultureInfo.InvariantCulture);
    }
}
