using System;

namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// Generic wrapper for a result or an error message.
    /// </summary>
    public class Envelope<T>
    {
        /// <summary>
        /// Campo que guarda o retorno de uma consulta;
        /// </summary>
        public T Resultado { get; set; }
        /// <summary>
        /// Campo que guarda a mensagem de erro com base na exceção recebida;
        /// </summary>
        public string MensagemDeErro { get; set; }
        /// <summary>
        /// Campo que guarda a data e hora da ocorrência da exceção;
        /// </summary>
        public DateTime? DataHoraCriacao { get; set; }
    }
}
