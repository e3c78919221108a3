/*
 * One page of cities: TotalRegistros plus a Registros list that starts empty.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Ufs
{
    public class PaginaDeCidades
    {
        public PaginaDeCidades()
        {
            Registros = new List<Cidade>(); 
        }
        public int TotalRegistros { get; set; }
        public List<Cidade> Registros { get; set; } 
    }
}
