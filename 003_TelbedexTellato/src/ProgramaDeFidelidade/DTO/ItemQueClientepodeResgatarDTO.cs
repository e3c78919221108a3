/*
 * Describes one redeemable loyalty item: its id, description, configured type and the points
 * needed to redeem it.
 */
using Telbedex.Tellato.ProgramaDeFidelidade.Enum;

namespace Telbedex.Tellato.ProgramaDeFidelidade.DTO
{
    public class ItemQueClientePodeResgatarDTO
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public TipoDeItemConfiguradoEnum Tipo { get; set; }
        public int PontosParaResgate { get; set; }
    }
}
