/*
 * A notification as received in a page: title, text, time and establishment, optional schedule or
 * recurrence ids, and a push action with its parameter.
 */
using Telbedex.Tellato.Notificacoes.Enums;
using System;

namespace Telbedex.Tellato.Notificacoes
{
    public class Notificacao
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public string Texto { get; set; }
        public DateTime DataHora { get; set; }
        public int IdEstabelecimento { get; set; }
        public string Estabelecimento { get; set; }
        public int? IdHorario { get; set; }
        public int? IdRecorrencia { get; set; }

        public string Parametro { get; set; }
        public AcaoNotificacaoPushEnum AcaoNotificacaoPushEnum { get; set; }

    }
}
