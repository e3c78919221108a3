/*
 * Holds an establishment's extra details: lists of facilities, payment methods, languages, phones
 * and opening hours, plus free-text sections. ObterHorarioDeFuncionamentoPorDia folds the hours
 * into runs of days sharing the same times, and ObterInformacoesAExibir lists which sections have
 * content, in a fixed order.
 */
using Telbedex.Tellato.Estabelecimentos.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class InformacoesAdicionaisDeEstabelecimento
    {
        /// <summary>
        /// Every list starts empty; ObterInformacoesAExibir calls Any on each one, which throws if
        /// a setter later assigns null.
        /// </summary>
        public InformacoesAdicionaisDeEstabelecimento()
        {
            Facilidades = new List<string>();
            FormasDePagamento = new List<string>();
            Idiomas = new List<string>();
            Telefones = new List<string>();
            HorariosDeFuncionamento = new List<HorarioDeFuncionamento>();
            Telefones = new List<string>();
        }

        public List<string> Facilidades { get; set; }

        public List<string> FormasDePagamento { get; set; }

        public List<string> Idiomas { get; set; }

        public List<string> Telefones { get; set; }

        public List<HorarioDeFuncionamento> HorariosDeFuncionamento { get; set; }

        public string InstrucoesEspeciais { get; set; }

        public string PoliticaCancelamento { get; set; }

        public string QuemSomos { get; set; }

        public string Website { get; set; }

        public string UrlEcommerce { get; set; }

        /// <summary>
        /// Walks the hours in the order given and compares each entry only with the last group
        /// built, so a day joins a group only when it directly follows days with identical opening
        /// and closing times. Example: Mon 9-18, Tue 9-18, Wed 10-16, Thu 9-18 yields three groups:
        /// Mon and Tue, Wed, Thu.
        /// </summary>
        public List<HorarioDeFuncionamentoPorDia> ObterHorarioDeFuncionamentoPorDia()
        {
            var horariosAgrupadosPorDia = new List<HorarioDeFuncionamentoPorDia>();

            foreach (var horario in HorariosDeFuncionamento)
            {
                // LastOrDefault returns null on the first pass, which the check below uses to
                // start the first group.
                var horarioAgrupado = horariosAgrupadosPorDia.LastOrDefault();

                // A new group starts for the first entry or whenever either time differs from the
                // previous group.
                if (horarioAgrupado == null ||
                    horarioAgrupado.HoraAbertura != horario.HoraAbertura ||
                    horarioAgrupado.HoraFechamento != horario.HoraFechamento)
                {
                    var novoRegistroPlataforma = new HorarioDeFuncionamentoPorDia();
                    novoRegistroPlataforma.Dias.Add(horario.DiaDaSemana);
                    novoRegistroPlataforma.HoraAbertura = horario.HoraAbertura;
                    novoRegistroPlataforma.HoraFechamento = horario.HoraFechamento;

                    horariosAgrupadosPorDia.Add(novoRegistroPlataforma);
                }
                else
                {
                    horarioAgrupado.Dias.Add(horario.DiaDaSemana);
                }
            }

            return horariosAgrupadosPorDia;
        }

        /// <summary>
        /// Adds a section only when it has content; strings that are null, empty or only whitespace
        /// count as absent. The order of the checks fixes the order of the returned list.
        /// </summary>
        public List<InformacoesAdicionaisEnum> ObterInformacoesAExibir()
        {
            var informacoes = new List<InformacoesAdicionaisEnum>();

            if (!string.IsNullOrWhiteSpace(QuemSomos))
            {
                informacoes.Add(InformacoesAdicionaisEnum.QuemSomos);
            }

            if (!string.IsNullOrWhiteSpace(InstrucoesEspeciais))
            {
                informacoes.Add(InformacoesAdicionaisEnum.InstrucoesEspeciais);
            }

            if (!string.IsNullOrWhiteSpace(PoliticaCancelamento))
            {
                informacoes.Add(InformacoesAdicionaisEnum.PoliticaDeCancelamento);
            }

            if (Facilidades.Any())
            {
                informacoes.Add(InformacoesAdicionaisEnum.Facilidades);
            }

            if (FormasDePagamento.Any())
            {
                informacoes.Add(InformacoesAdicionaisEnum.FormasDePagamento);
            }

            if (!string.IsNullOrWhiteSpace(UrlEcommerce))
            {
                informacoes.Add(InformacoesAdicionaisEnum.UrlEcommerce);
            }

            if (HorariosDeFuncionamento.Any())
            {
                informacoes.Add(InformacoesAdicionaisEnum.HorarioDeFuncionamento);
            }

            if (Idiomas.Any())
            {
                informacoes.Add(InformacoesAdicionaisEnum.Idiomas);
            }

            if (Telefones.Any())
            {
                informacoes.Add(InformacoesAdicionaisEnum.Telefones);
            }

            if (!string.IsNullOrWhiteSpace(Website))
            {
                informacoes.Add(InformacoesAdicionaisEnum.Site);
            }

            return informacoes;
        }
    }
}
