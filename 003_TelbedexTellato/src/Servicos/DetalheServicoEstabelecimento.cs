using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Servicos
{
    /// <summary>
    /// Classe que representa um serviço em detalhes.
    /// </summary>
    public class DetalheServicoEstabelecimento
    {
        /// <summary>
        /// Obtém o código do serviço.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Obtém o nome do serviço.
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Descrição do serviço.
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Código do tipo de precificação.
        /// </summary>
        /// <value>
        /// Código do tipo de precificação.
        /// </value>
        public int IdPrecoTipo { get; set; }

        /// <summary>
        /// Descrição do tipo de precificação.
        /// </summary>
        /// <value>
        /// Descrição do tipo de precificação.
        /// </value>
        public string NomePrecoTipo { get; set; }

        /// <summary>
        /// Obtém se é deve exibir o preço.
        /// </summary>
        /// <value>
        /// Se é deve exibir o preço.
        /// </value>
        public bool ExibePreco { get; set; }

        /// <summary>
        /// Obtém se o preço é fixo.
        /// </summary>
        /// <value>
        /// Se o preço é fixo.
        /// </value>
        public bool PrecoFixo { get; set; }

        /// <summary>
        /// Preço do serviço.
        /// </summary>
        public decimal? Preco { get; set; }

        /// <summary>
        /// Obtém a duração em minutos do serviço.
        /// </summary>
        public int DuracaoEmMinutos { get; set; }

        /// <summary>
        /// Informa o preço anterior que o preço atual sofreu desconto.
        /// </summary>       
        public decimal? PrecoAnterior { get; set; }

        /// <summary>
        /// Informar a porcentagem de descontro de acordo com o preco anterior e o preço atual.
        /// </summary>       
        public int? PercentualDesconto { get; set; }

        /// <summary>
        /// Obtém a data de validade da promoção.
        /// </summary>      
        public DateTime? ValidadeValor { get; set; }

        /// <summary>
        /// Disponibilidade dos dias para o serviço.
        /// </summary>       
        public DisponibilidadeServico Disponibilidade { get; set; }

        /// <summary>
        /// Nos informa se o serviço não está disponível em nenhum dos 7 dias.
        /// </summary>
        public bool NaoDisponivelEmNenhumDia { get { return !this.Disponibilidade.Domingo && !this.Disponibilidade.SegundaFeira && !this.Disponibilidade.TercaFeira && !this.Disponibilidade.QuartaFeira && !this.Disponibilidade.QuintaFeira && !this.Disponibilidade.SextaFeira && !this.Disponibilidade.Sabado; } }

        /// <summary>
        /// Configurações de agendamento para o serviço.
        /// </summary>
        public ConfiguracoesAgendamentoServico Configuracoes { get; set; }

        /// <summary>
        /// Promoções para o serviço.
        /// </summary> 
        public List<PromocaoServicoEstabelecimento> PromocoesServico { get; set; }

        /// <summary>
        /// Url da foto principal do serviço.
        /// </summary>
        public string UrlFotoPrincipal { get; set; }
    }
}
