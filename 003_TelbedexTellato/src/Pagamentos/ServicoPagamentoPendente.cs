using System;

namespace Telbedex.Tellato.Pagamentos
{
    /// <summary>
    /// Informações de um serviço pendente
    /// </summary>
    public class ServicoPagamentoPendente
    {
        /// <summary>
        /// Identificador do serviço agendado.
        /// </summary>
        /// <returns>The identifier servico estabelecimento.</returns>
        public int IdServicoEstabelecimento { get; set; }
        
        /// <summary>
        /// Nome do serviço benificiado.
        /// </summary>
        /// <returns>The nome servico.</returns>
        public string NomeServico { get; set; }
        
        /// <summary>
        /// Duracao em minutos do serviço.
        /// </summary>
        /// <returns>The duracao em minutos.</returns>
        public int DuracaoEmMinutos { get; set; }
        
        /// <summary>
        /// Data que será realizado o serviço.
        /// </summary>
        /// <returns>The data.</returns>
        public DateTime Data { get; set; }
        
        /// <summary>
        /// Valor do serviço.
        /// </summary>
        /// <returns>The valor.</returns>
        public decimal Valor { get; set; }
        
        /// <summary>
        /// Profissional que realizará o serviço.
        /// </summary>
        /// <returns>The profissional.</returns>
        public Agendamentos.AgendamentoProfissional Profissional { get; set; }
    }
}
