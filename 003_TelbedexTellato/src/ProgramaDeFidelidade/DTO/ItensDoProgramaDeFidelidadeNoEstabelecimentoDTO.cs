/*
 * Pairs one page of redeemable items with the total record count used for paging.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.ProgramaDeFidelidade.DTO
{
    public class ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO
    {
        public ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO()
        {
            // Starts as an empty list, so Registros is not null until a caller sets it to null.
            Registros = new List<ItemQueClientePodeResgatarDTO>();
        }

        public int TotalRegistros { get; set; }

        public IEnumerable<ItemQueClientePodeResgatarDTO> Registros { get; set; }
    }
}
