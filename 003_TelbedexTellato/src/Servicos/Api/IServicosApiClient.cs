/*
 * Declares asynchronous lookups for an establishment's services: details, available professionals
 * and times for a date, and search categories.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Servicos.Api
{
    public interface IServicosApiClient
    {
        /// <summary>
        /// idProfissionalEstabelecimento is nullable, so callers may omit a professional.
        /// </summary>
        Task<DetalheServicoEstabelecimento> ObterDetalhesDeUmServicoEstabelecimento(int idServicoEstabelecimento,
            int? idProfissionalEstabelecimento);

        Task<IEnumerable<ProfissionalEstabelecimentoDisponivel>> ObterProfissionaisEHorariosDisponiveis(
            int idServicoEstabelecimento, DateTime data, int? idProfissionalEstabelecimento);

		Task<List<CategoriaServicoBusca>> ObterCategoriasParaBusca();
	}
}
