/*
 * Kinds of entries in a loyalty points movement history.
 */
namespace Telbedex.Tellato.ProgramaDeFidelidade.DTO
{
    public enum TipoRegistroHistoricoDeMovimentacaoDTOEnum
    {
        Desconhecido = 0,
        EntradaNoProgramaDeFidelidade = 1,
        PontosVaoExpirar = 2,
        GanhoDePontos = 3,
        UsoDePontos = 4,
        EstornoDePontosUsados = 5,
        EstornoDePontosGanhos = 6,
        ExpiracaoDePontos = 7,
        ProrrogacaoDeValidadeDePontos = 8,
        CancelamentoDePontoAvulso = 9,
        /// <summary>
        /// The last four members are aliases of values above, so each pair compares equal; ToString
        /// on such a value may return either name.
        /// </summary>
        Nenhum = Desconhecido,
        ExtornoUsoDePontos = EstornoDePontosUsados,
        ExtornoGanhoDePontos = EstornoDePontosGanhos,
        ValidadeProrrogada = ProrrogacaoDeValidadeDePontos
    }
}
