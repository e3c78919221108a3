/*
 * Groups weekdays that share the same opening and closing times and turns them into display text:
 * a day or day range, plus an hour range or "Fechado".
 */
using Telbedex.Tellato.Core.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class HorarioDeFuncionamentoPorDia
    {
        /// <summary>
        /// Dias starts empty, so TextoDias can be read before any day is added and then returns an
        /// empty string.
        /// </summary>
        public HorarioDeFuncionamentoPorDia() { Dias = new List<int>(); }

        public List<int> Dias { get; set; }
        public string HoraAbertura { get; set; }
        public string HoraFechamento { get; set; }

        /// <summary>
        /// Scratch fields written only by TextoHorario.
        /// </summary>
        private string horaAbertura;
        private string horaFechamento;

        public bool Aberto
        {
            get
            {
                // A group counts as open only when both times are non-blank; otherwise
                // TextoHorario shows "Fechado".
                return !string.IsNullOrWhiteSpace(HoraAbertura) && !string.IsNullOrWhiteSpace(HoraFechamento);
            }
        }

        private string NomeDoDiaDaSemana(int diaDaSemana)
        {
            return DateTimeHelper.NomeCurtoDoDiaDaSemana(diaDaSemana);
        }

        public string TextoDias
        {
            get
            {
                if (!Dias.Any())
                {
                    return string.Empty;
                }

                // With two or more days, only the lowest and highest are named. For example, {1,
                // 2, 5} gives the names for 1 and 5 joined by "a", and the days in between are not
                // listed.
                if (Dias.Count > 1)
                {
                    return $"{NomeDoDiaDaSemana(Dias.Min())} a {NomeDoDiaDaSemana(Dias.Max())}";
                }

                return $"{NomeDoDiaDaSemana(Dias[0])}";
            }
        }

        public string TextoHorario
        {
            get
            {
                if (Aberto)
                {
                    // Remove(5) keeps the first five characters, so "08:00:00" becomes "08:00".
                    // Both times must be longer than five characters, or Remove throws.
                    horaAbertura = HoraAbertura.Remove(5);
                    horaFechamento = HoraFechamento.Remove(5);

                    return horaAbertura + "h às " + horaFechamento + "h";
                }
                else
                {
                    return "Fechado";
                }
            }
        }
    }
}
