namespace Telbedex.Tellato.Servicos
{
    /// <summary>
    /// Classe que representa as configurações de agendamento de um serviço.
    /// </summary>
    public class ConfiguracoesAgendamentoServico
    {
        /// <summary>
        /// Define se a observação será obrigatória no ato do agendamento do serviço.
        /// </summary>       
        public bool ObservacaoObrigatorio { get; set; }

        /// <summary>
        /// Legenda que será apresentada no campo de observação no processo de agendamento.
        /// </summary>      
        public string LegendaCampoObservacao { get; set; }
    }
}
