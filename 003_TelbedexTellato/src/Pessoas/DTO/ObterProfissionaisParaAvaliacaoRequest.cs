/*
 * Request carrying the establishment id whose professionals EstabelecimentoService loads for
 * rating.
 */
namespace Telbedex.Tellato.Pessoas.DTO
{
    public class ObterProfissionaisParaAvaliacaoRequest
    {
        public int IdEstabelecimento { get; set; }
    }
}
