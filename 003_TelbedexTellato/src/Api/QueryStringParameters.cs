/*
 * Holds, as compile-time constants, the query-string parameter names the API clients put on their
 * requests, grouped by the kind of request. The top-level DimensaoBase and the nested groups are
 * independent, so a name can be repeated where a second request needs it. Because these are const,
 * their values are copied into each calling assembly at build time, so changing one requires
 * rebuilding every caller.
 */
namespace Telbedex.Tellato.Api
{
    /// <summary>
    /// Names of the query-string parameters the API reads.
    /// </summary>
    public static class QueryStringParameters
    {
        /// <summary>
        /// The same text appears in FotosEstabelecimento and DetalheServicoEstabelecimento, so all
        /// three send an identical parameter.
        /// </summary>
        public const string DimensaoBase = "dimensaoBase";

        /// <summary>
        /// Page number and page size travel as two separate parameters of the same request.
        /// </summary>
        public static class Paginacao
        {
            public const string Pagina = "pagina";
            public const string QuantidadeDeRegistros = "quantidadeDeRegistros";
        }

        /// <summary>
        /// Latitude and Longitude are separate parameters, so a position-based search needs both of
        /// them.
        /// </summary>
        public static class PesquisaEstabelecimento
        {
            public const string Dimensao = "dimensao";
            public const string IdCategoria = "idCategoria";
            public const string PrecoInicial = "precoInicial";
            public const string PrecoFinal = "precoFinal";
            public const string SomenteComDesconto = "somenteComDesconto";
            public const string SomenteComPagamentoOnline = "somenteComPagamentoOnline";
            public const string Texto = "texto";
            public const string AreaDeBusca = "areaDeBusca";
            public const string Latitude = "latitude";
            public const string Longitude = "longitude";
            public const string Facilidades = "facilidades";
        }

        public static class FotosEstabelecimento
        {
            public const string DimensaoBase = "dimensaoBase";
        }

        public static class ObterInformacoesParaAvaliacao
        {
            public const string IdsHorario = "idsHorario";
        }

        /// <summary>
        /// These parameters select a single appointment by its id, establishment or date.
        /// </summary>
        public static class PesquisaAgendamentos
        {
            public const string IdAgendamento = "idAgendamento";
            public const string IdEstabelecimento = "idEstabelecimento";
            public const string DataAgendamento = "dataAgendamento";
        }

        public static class DetalheServicoEstabelecimento
        {
            public const string DimensaoBase = "dimensaoBase";
            public const string IdProfissionalEstabelecimento = "idProfissionalEstabelecimento";
        }
    }
}
