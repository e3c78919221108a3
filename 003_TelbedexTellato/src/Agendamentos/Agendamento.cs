using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Agendamentos
{
    /// <summary>
    /// One appointment of the customer: the day, the establishment and the services booked.
    /// </summary>
    public class Agendamento
    {
        public Agendamento()
        {
            Servicos = new List<AgendamentoServico>();
        }

        public int Id { get; set; }
        public DateTime Data { get; set; }
        public AgendamentoEstabelecimento Estabelecimento { get; set; }
        public List<AgendamentoServico> Servicos { get; set; }
    }

    /// <summary>
    /// The establishment of an appointment.
    /// </summary>
    public class AgendamentoEstabelecimento
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Endereco { get; set; }
        public string Telefone { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }

    /// <summary>
    /// One booked service with its professional, status and payment and cancellation data.
    /// </summary>
    public class AgendamentoServico
    {
        public int IdAgendamento { get; set; }
        public int IdServicoEstabelecimento { get; set; }
        public string Nome { get; set; }
        public int DuracaoEmMinutos { get; set; }
        public DateTime Data { get; set; }
        public DateTime DataHoraAgendamento { get; set; }
        public AgendamentoStatus Status { get; set; }
        public AgendamentoProfissional Profissional { get; set; }
        public string Comentarios { get; set; }
        public bool FoiPago { get; set; }
        public bool FoiPagoAntecipadamente { get; set; }
        public bool EstabelecimentoPermiteAvaliacao { get; set; }
        public bool ExibeAvaliacoesDosProfissionais { get; set; }
        public bool AgendadoPeloCliente { get; set; }
        public string DetalheCancelamento { get; set; }
        public string QuemEfetuouCancelamento { get; set; }
        public DateTime? DataHoraCancelamento { get; set; }
    }

    /// <summary>
    /// Body of a new booking or a rescheduling.
    /// </summary>
    public class NovoAgendamento
    {
        public DateTime DataHora { get; set; }
        public int IdProfissional { get; set; }
        public int IdServicoEstabelecimento { get; set; }
        public string Comentarios { get; set; }
        public Enums.HorarioOrigemEnum Origem { get; set; }
    }

    /// <summary>
    /// Body of a cancellation: the customer's reason.
    /// </summary>
    public class AgendamentoCancelar
    {
        public string Motivo { get; set; }
    }
}
