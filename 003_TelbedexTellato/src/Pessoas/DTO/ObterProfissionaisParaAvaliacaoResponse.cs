/*
 * Result of EstabelecimentoService.ObterProfissionaisParaAvaliacao: the establishment's name plus
 * its professionals, each reduced to id, name and photo URL.
 */
using Telbedex.Tellato.Pessoas.Models;
using System.Collections.Generic;

namespace Telbedex.Tellato.Pessoas.DTO
{
    public class ObterProfissionaisParaAvaliacaoResponse
    {
        public string NomeEstabelecimento { get; set; }

        public IEnumerable<ProfissionalParaAvaliacao> Profissionais { get; set; }
    }
}
