/*
 * Payload that NotificacoesApiClient posts to create a notification for an establishment.
 */
using Newtonsoft.Json;
using Telbedex.Tellato.Notificacoes.Enums;
using System;

namespace Telbedex.Tellato.Notificacoes.Models
{
    /// <summary>
    /// Usada para o serviço de notificações.
    /// </summary>
    public class NotificacaoEstabelecimento
    {
        public int IdEstabelecimento { get; set; }
        public DateTime DataHoraReferencia { get; set; }
        /// <summary>
        /// Gives the kind of notification as a TipoNotificacaoEstabelecimentoEnum value.
        /// </summary>
        public TipoNotificacaoEstabelecimentoEnum TipoNotificacaoEstabelecimento { get; set; }
    }
}
