using System.Collections.Generic;

namespace Telbedex.Tellato.Servicos.DTO
{
    /// <summary>
    /// Wire shape of an available professional. Horarios arrive as strings and only their hour and
    /// minute are used when ObterProfissionaisEHorariosDisponiveis converts them; everything else
    /// is copied field by field, so a new property here must also be mapped there.
    /// </summary>
    public class ProfissionalEstabelecimentoDisponivelDTO
    {
        /// <summary>
        /// Obtém o identidicador do profissional que está disponível na agenda.
        /// </summary>
        /// <value>
        /// Id do profissional disponível na agenda.
        /// </value>
        /// <remarks>Não será possível agendar nesse profissional, telvez na criação da agendas deverá ler todos identificador dos profissionais.</remarks>
        public int Id { get; set; }

        /// <summary>
        /// Obtém Nome do profissional disponível na agenda.
        /// </summary>
        /// <value>
        /// Nome do profissional disponível na agenda.
        /// </value>
        public string Nome { get; set; }

        /// <summary>
        /// Obtém URL da foto.
        /// </summary>
        /// <value>
        /// Url da foto.
        /// </value>
        public string UrlFoto { get; set; }

        /// <summary>
        /// Obtém a quantidade de recomendação que o prooficional recebeu.
        /// </summary>
        /// <value>
        /// quantidade de recomendação que o prooficional recebeu.
        /// </value>
        public int Recomendacoes { get; set; }

        /// <summary>
        /// Obtém se foi marcado como favorito na localização do cliente.
        /// </summary>
        /// <value>
        /// foi marcado como favorito na localização do cliente.
        /// </value>
        public bool Favorito { get; set; }

        /// <summary>
        /// Obtém os horários disponíveis do profissional
        /// </summary>
        /// <value>
        /// Horários do profissional.
        /// </value>
        public List<string> Horarios { get; set; }

        /// <summary>
        /// Obtém se o profissional permite exibir avaliações para o cliente.
        /// </summary>
        /// <value>
        /// Se a avaliação do profissional deve ser exibida.
        /// </value>
        public bool ExibeAvaliacoesDosProfissionais { get; set; }

        /// <summary>
        /// Obtém se o profissional permite agendar o serviço consultado.
        /// </summary>
        /// <value>
        /// Se o profissional permite agendar o serviço consultado.
        /// </value>
        public bool PermiteAgendamentoOnlineDoServico { get; set; }
    }
}
