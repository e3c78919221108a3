/*
 * Builds the list of professionals that can be rated at one establishment. It makes two calls to
 * the establishments API, one for the establishment's data and one for its professionals, then
 * keeps only the name from the first and projects each professional onto a small rating model.
 */
using Telbedex.Tellato.Pessoas.DTO;
using Telbedex.Tellato.Pessoas.Models;
using Telbedex.Tellato.Estabelecimentos.Api;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Pessoas.Services
{
    /// <summary>
    /// Fetches the establishment's name and professionals from the API.
    /// </summary>
    public class EstabelecimentoService : IEstabelecimentoService
    {
        public async Task<ObterProfissionaisParaAvaliacaoResponse> ObterProfissionaisParaAvaliacao(ObterProfissionaisParaAvaliacaoRequest request)
        {
            // A new API client is created on each call rather than kept in a field.
            var cliente = new EstabelecimentosApiClient();
            var estabelecimento = await cliente.ObterDadosDeEstabelecimento(request.IdEstabelecimento);
            // The two requests run one after the other, and the professionals request starts only
            // after the establishment data has arrived.
            var profissionais = await cliente.ObterProfissionaisDeEstabelecimento(request.IdEstabelecimento);

            // ToList runs the projection right away, so the response holds a finished list and not
            // a deferred query over the API result.
            return new ObterProfissionaisParaAvaliacaoResponse
            {
                Profissionais = profissionais.Select(p => new ProfissionalParaAvaliacao { Id = p.idProfissionalEstabelecimento, Nome = p.Nome, UrlFoto = p.UrlFoto }).ToList(),
                NomeEstabelecimento = estabelecimento.Nome
            };
        }
    }
}
