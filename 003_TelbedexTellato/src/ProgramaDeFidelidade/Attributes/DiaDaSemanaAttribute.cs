/*
 * Attribute that tags a property with a DayOfWeek, which reflection code reads to map day flags to
 * weekdays.
 */
using System;

namespace Telbedex.Tellato.ProgramaDeFidelidade.Attributes
{
    public class DiaDaSemanaAttribute : Attribute
    {
        public DayOfWeek DiaDaSemana { get; set; }

        public DiaDaSemanaAttribute(DayOfWeek diaDaSemana)
        {
            DiaDaSemana = diaDaSemana;
        }
    }
}
