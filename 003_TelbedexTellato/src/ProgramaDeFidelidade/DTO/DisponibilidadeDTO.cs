/*
 * Holds one availability flag per weekday, each tagged with its DayOfWeek so reflection can turn
 * the set flags into day names without relying on property names.
 */
using Telbedex.Tellato.ProgramaDeFidelidade.Attributes;

namespace Telbedex.Tellato.ProgramaDeFidelidade.DTO
{
    public class DisponibilidadeDTO
    {
        /// <summary>
        /// The attribute, not the property name, decides which day a flag means; a flag without it
        /// is skipped by the text builder.
        /// </summary>
        [DiaDaSemana(System.DayOfWeek.Sunday)]
        public bool Domingo { get; set; }

        [DiaDaSemana(System.DayOfWeek.Monday)]
        public bool SegundaFeira { get; set; }

        [DiaDaSemana(System.DayOfWeek.Tuesday)]
        public bool TercaFeira { get; set; }

        [DiaDaSemana(System.DayOfWeek.Wednesday)]
        public bool QuartaFeira { get; set; }

        [DiaDaSemana(System.DayOfWeek.Thursday)]
        public bool QuintaFeira { get; set; }

        [DiaDaSemana(System.DayOfWeek.Friday)]
        public bool SextaFeira { get; set; }

        [DiaDaSemana(System.DayOfWeek.Saturday)]
        public bool Sabado { get; set; }
    }
}
