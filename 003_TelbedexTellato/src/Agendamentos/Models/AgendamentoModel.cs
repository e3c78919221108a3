/*
 * Holds the state of a booking being built in the app: service, establishment, professional, date,
 * time and comments. Apart from deserialization, instances come from the static factory methods,
 * and all setters are private, so later changes go through the methods below. Changing the service
 * or the date clears the chosen professional and time, so a time picked for an earlier service or
 * day does not survive the change. AgendamentosApiClient.SalvarNovoAgendamento then reads the
 * model to build the request.
 */
using Newtonsoft.Json;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Servicos;
using System;

namespace Telbedex.Tellato.Agendamentos.Models
{
    public class AgendamentoModel
    {
        /// <summary>
        /// Sets the starting state shared by every factory: type NaoDefinido, service details
        /// shown, and everything else null.
        /// </summary>
        private AgendamentoModel()
        {
            Tipo = TipoAgendamento.NaoDefinido;
            IdServicoEstabelecimento = null;
            IdProfissional = null;
            ExibeDetalhesDoServico = true;
            DadosDoEstabelecimento = null;
            DadosDoProfissional = null;
            DadosDoServico = null;
            Data = null;
            Hora = null;
            Comentarios = null;
        }

        /// <summary>
        /// Starts a booking from an establishment; only the type, the establishment data and the
        /// optional service id are set.
        /// </summary>
        public static AgendamentoModel CriarAgendamentoPorEstabelecimento(int? idServicoEstabelecimento, DadosDoEstabelecimentoModel dadosDoEstabelecimento)
        {
            return new AgendamentoModel { Tipo = TipoAgendamento.PorEstabelecimento, DadosDoEstabelecimento = dadosDoEstabelecimento, IdServicoEstabelecimento = idServicoEstabelecimento };            
        }

        /// <summary>
        /// Like CriarAgendamentoPorEstabelecimento, but also stores the professional and uses type
        /// PorProfissional.
        /// </summary>
        public static AgendamentoModel CriarAgendamentoPorProfissional(int? idServicoEstabelecimento, DadosDoEstabelecimentoModel dadosDoEstabelecimento, DadosDoProfissionalModel dadosDoProfissional)
        {
            return new AgendamentoModel { Tipo = TipoAgendamento.PorProfissional, DadosDoEstabelecimento = dadosDoEstabelecimento, DadosDoProfissional = dadosDoProfissional, IdServicoEstabelecimento = idServicoEstabelecimento };            
        }

        /// <summary>
        /// Builds a reschedule of an existing booking; the positive idAgendamento makes
        /// Reagendamento true, which leads SalvarNovoAgendamento to send a PUT.
        /// </summary>
        public static AgendamentoModel CriarReagendamento(int idAgendamento, int idServicoEstabelecimento, DadosDoEstabelecimentoModel dadosDoEstabelecimento, DadosDoProfissionalModel dadosDoProfissional, DadosDoReagendamentoModel dadosDoReagendamento)
        {
            var model = AgendamentoModel.CriarAgendamentoPorProfissional(idServicoEstabelecimento, dadosDoEstabelecimento, dadosDoProfissional);
            model.Id = idAgendamento;
            // Replaces the PorProfissional type that the factory call set, while keeping the
            // professional data.
            model.Tipo = TipoAgendamento.PorEstabelecimento;
            // Data keeps only the day of the old time and DataHoraOriginal keeps the full time;
            // Hora and IdProfissional stay null until DefinirIdProfissionalEHorario is called,
            // which saving requires.
            model.Data = dadosDoReagendamento.Hora.Date;
            model.Comentarios = dadosDoReagendamento.Comentarios;            
            model.DataHoraOriginal = dadosDoReagendamento.Hora;

            return model;
        }

        /// <summary>
        /// [JsonProperty] lets Newtonsoft.Json write these properties on deserialization even
        /// though their setters are private.
        /// </summary>
        [JsonProperty]
        public int Id { get; private set; }
        [JsonProperty]
        public DateTime? DataHoraOriginal { get; private set; }
        [JsonProperty]
        public int? IdServicoEstabelecimento { get; private set; }
        [JsonProperty]
        public bool ExibeDetalhesDoServico { get; private set; }
        [JsonProperty]
        public TipoAgendamento Tipo { get; private set; }
        [JsonProperty]
        public DadosDoEstabelecimentoModel DadosDoEstabelecimento { get; private set; }
        [JsonProperty]
        public DadosDoProfissionalModel DadosDoProfissional { get; private set; }
        [JsonProperty]
        public DetalheServicoEstabelecimento DadosDoServico { get; private set; }
        /// <summary>
        /// True for any Id above 0; bookings from the first two factories keep Id 0.
        /// </summary>
        public bool Reagendamento { get { return Id > 0; } }
        [JsonProperty]
        public DateTime? Data { get; private set; }
        [JsonProperty]
        public DateTime? Hora { get; private set; }
        [JsonProperty]
        public int? IdProfissional { get; private set; }
        [JsonProperty]
        public string Comentarios { get; private set; }

        public void AtualizarIdDoServicoSelecionado(int idServicoEstabelecimento, TipoAgendamento tipoAgendamento)
        {
            // Calling again with the same id and type changes nothing, so the chosen professional
            // and time are kept; a null stored id never equals the int argument, so the first call
            // always resets.
            if (idServicoEstabelecimento != IdServicoEstabelecimento || tipoAgendamento != Tipo)
            {
                IdServicoEstabelecimento = idServicoEstabelecimento;
                DadosDoServico = null; //limpar o detalhe para ele ser reprocessado posteriormente
                Tipo = tipoAgendamento;
                ApagarProfissionalEHorarioSelecionado(); //limpar os dados de profissional e hora, pois podem ser inválidos caso o novo serviço seja incompativel com o profissional antigo
            }
        }

        /// <summary>
        /// Rejects null with ArgumentNullException; only AtualizarIdDoServicoSelecionado clears the
        /// details.
        /// </summary>
        public void DefinirDetalhesDoServico(DetalheServicoEstabelecimento detalhesDoServico)
        {
            if (detalhesDoServico == null)
                throw new ArgumentNullException("detalhesDoServico");

            DadosDoServico = detalhesDoServico;
        }

        public void AlternarExibicaoDosDetalhesDoServico()
        {
        }

        /// <summary>
        /// Called by AtualizarIdDoServicoSelecionado and DefinirDataDoAgendamento; the date and
        /// service are left as they are.
        /// </summary>
        public void ApagarProfissionalEHorarioSelecionado()
        {
            Hora = null;
            IdProfissional = null;
        } 

        /// <summary>
        /// Any date clears professional and time, so picking the same day again still erases the
        /// chosen slot.
        /// </summary>
        public void DefinirDataDoAgendamento(DateTime dataDoAgendamento)
        {
            Data = dataDoAgendamento;
            ApagarProfissionalEHorarioSelecionado();
        }

        /// <summary>
        /// Sets both together without checking them against the service or date, and clears
        /// nothing.
        /// </summary>
        public void DefinirIdProfissionalEHorario(int idProfissional, DateTime horario)
        {
            IdProfissional = idProfissional;
            Hora = horario;
        }
        public void RemoverProfissionalEHorario()
        {
            IdProfissional = null;
            Hora = null;
        }

        public void DefinirComentarios(string comentarios)
        {
            Comentarios = comentarios;
        }

        /// <summary>
        /// Changes only the type; unlike AtualizarIdDoServicoSelecionado, it keeps the service
        /// details, professional and time.
        /// </summary>
        public void MudarTipoAgendamento(TipoAgendamento tipo)
        {            
            Tipo = tipo;
        }        
    }
}
