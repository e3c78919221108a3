/*
 * Response wrapping a list of establishment professionals. Nothing initializes the list, so it
 * starts as null.
 */
using Telbedex.Tellato.Estabelecimentos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Pessoas.DTO
{
    public class ObterProfissionaisFavoritosResponse
    {
        public List<ProfissionalEstabelecimento> Profissionais { get; set; }
    }
}
