using Telbedex.Tellato.Pessoas.DTO;
using Telbedex.Tellato.Pessoas.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Pessoas.Services
{
    /// <summary>
    /// Returns fixed data without any network call.
    /// </summary>
    public class EstabelecimentoService : IEstabelecimentoService
    {
        public Task<ObterProfissionaisParaAvaliacaoResponse> ObterProfissionaisParaAvaliacao(ObterProfissionaisParaAvaliacaoRequest request)
        {
            var profissionais = new List<ProfissionalParaAvaliacao>();
            profissionais.Add(new ProfissionalParaAvaliacao()
            {
                Id = 1,
                Nome = "Amanda",
                UrlFoto = "http://fotos.example:8085/profile_001.jpg"
            });
            profissionais.Add(new ProfissionalParaAvaliacao()
            {
                Id = 2,
                Nome = "Carol",
                UrlFoto = "http://fotos.example:8085/profile_002.jpg"
            });

            // The response is built on a thread pool task, so callers can await it like a remote
            // call.
            return Task.Run<ObterProfissionaisParaAvaliacaoResponse>(() =>
            {
                return new ObterProfissionaisParaAvaliacaoResponse
                {
                    Profissionais = profissionais,
                    NomeEstabelecimento = "Empório Tellato"
                };
            });
        }
    }
}
