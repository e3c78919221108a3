/*
 * Builds one text listing the weekdays flagged in a DisponibilidadeDTO, reading each flag and its
 * day through reflection and joining the abbreviated day names.
 */
using System.Reflection;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.ProgramaDeFidelidade.Attributes;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.ProgramaDeFidelidade.Extensions
{
    public static class DisponibilidadeDTOExtensions
    {
        public static string ObterTextoComDiasDaSemana(this DisponibilidadeDTO source)
        {
            var listaDeDias = new System.Collections.Generic.List<string>();
            foreach (var propertyInfo in typeof(DisponibilidadeDTO).GetRuntimeProperties())
            {
                var diaDaSemanaAttribute = propertyInfo.GetCustomAttribute<DiaDaSemanaAttribute>(false);
                // Only properties that carry the attribute are read, so the cast to bool is
                // applied to the day flags alone.
                if (diaDaSemanaAttribute != null && (bool)propertyInfo.GetValue(source))
                {
                    // DayOfWeek numbers Sunday as 0, so adding 1 passes 1 for Sunday up to 7 for
                    // Saturday.
                    listaDeDias.Add(DateTimeHelper.NomeDoDiaDaSemanaAbreviado((int)diaDaSemanaAttribute.DiaDaSemana + 1));
                }
            }
            return listaDeDias.TransformarEmStringUnica();
        }
    }
}
