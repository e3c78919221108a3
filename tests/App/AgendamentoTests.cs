using System;
using System.Linq;
using Android.StandIn;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.Tutorial.PagamentoOnline;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.PagamentoOnline;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class AgendamentoTests : IClassFixture<ServidorFixture>
    {
        private readonly ServidorFixture servidor;

        public AgendamentoTests(ServidorFixture servidor) => this.servidor = servidor;

        /// <summary>A weekday of a week to come, away from the seed's appointments.</summary>
        private static DateTime Dia(DayOfWeek dia, int semanas) =>
            DateTime.Today.AddDays(((int)dia - (int)DateTime.Today.DayOfWeek + 7) % 7 + 7 * semanas);

        /// <summary>
        /// Signs in as the seeded user each time it is called, so a test can call it twice to start
        /// over from the home screen. It fails at once if the tapped result does not open the
        /// booking screen.
        /// </summary>
        private static void AbrirDoResultado(string texto)
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            Dispositivo.Digitar("home_texto_pesquisa", texto);
            Dispositivo.Tocar("home_botao_pesquisar");
            Dispositivo.Tocar("item_botao_nome_do_servico#1");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
        }

        /// <summary>
        /// The date is typed as text in day/month/year order before asking for the slots.
        /// </summary>
        private static void VerHorarios(DateTime dia)
        {
            Dispositivo.Digitar("agendamento_data", dia.ToString("dd/MM/yyyy"));
            Dispositivo.Tocar("agendamento_ver_horarios");
        }

        [Fact]
        public void DoResultadoDaBusca_MarcaAbreOPagamentoEApareceEmMeusAgendamentos()
        {
            AbrirDoResultado("hidratação");
            Assert.Equal(Mensagens.Agendamentos.TituloAgendamentoPorEstabelecimento, Aparelho.Texto("agendamento_titulo"));
            VerHorarios(Dia(DayOfWeek.Tuesday, 5));
            // The first slot is the 09:00 one; the test books the second.
            Assert.Equal("Amanda - 09:00", Aparelho.Texto("agendamento_opcao_texto#1"));
            Dispositivo.Tocar("agendamento_opcao_texto#2");
            Dispositivo.Digitar("agendamento_comentarios", "Cabelo longo");
            Dispositivo.Tocar("agendamento_confirmar");
            Assert.Equal("Agendamento realizado com sucesso.", Dispositivo.UltimoToast);
            Assert.IsType<PagamentoOnlineActivity>(Dispositivo.Atual);

            // Restarts on the home screen to reach the menu, then checks that the new booking is
            // listed.
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_compromissos);
            Assert.IsType<MeusCompromissosActivity>(Dispositivo.Atual);
            Assert.Contains("Hidratação com Amanda", Dispositivo.Raiz.Descendentes().OfType<Android.Widget.TextView>().Select(t => t.Text));
        }

        [Fact]
        public void TourDoPagamentoOnline_AbertoDoAgendamentoVoltaAEle()
        {
            AbrirDoResultado("barba");
            // The beard service's screen has no online-payment entry, while the hydration one has.
            Assert.Null(Dispositivo.Encontrar("agendamento_pagamento_online"));

            AbrirDoResultado("hidratação");
            Dispositivo.Tocar("agendamento_pagamento_online");
            Assert.Equal("Pagamento seguro", Aparelho.Texto("textview_tutorial_pagamento_online_seguranca_titulo"));
            Dispositivo.Tocar("button_tutorial_pagamento_online_seguranca_esquerda");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);

            Dispositivo.Tocar("agendamento_pagamento_online");
            Dispositivo.Tocar("button_tutorial_pagamento_online_seguranca_direita");
            Assert.IsType<TutorialPagamentoOnlineCancelamentoAte24HorasActivity>(Dispositivo.Atual);
            Assert.Equal("Cancelamento até 24 horas antes", Aparelho.Texto("tutorial_titulo"));
            Dispositivo.Tocar("proximo");
            Assert.IsType<TutorialPagamentoOnlineCancelamentoApos24HorasActivity>(Dispositivo.Atual);
            // Back from the second tutorial page returns to the first. Two further "proximo" taps
            // then leave the tour and land back on the booking screen.
            Dispositivo.Voltar();
            Assert.IsType<TutorialPagamentoOnlineCancelamentoAte24HorasActivity>(Dispositivo.Atual);
            Dispositivo.Tocar("proximo");
            Dispositivo.Tocar("proximo");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void DataPassadaEDiaSemProfissional_SaoAvisados()
        {
            AbrirDoResultado("escova");
            // Yesterday gives the invalid-date toast. A Sunday five weeks ahead gives the
            // no-professional toast and no slot rows.
            VerHorarios(DateTime.Today.AddDays(-1));
            Assert.Equal(Mensagens.Agendamentos.DataInvalida, Dispositivo.UltimoToast);
            VerHorarios(Dia(DayOfWeek.Sunday, 5));
            Assert.Equal(Mensagens.Agendamentos.NenhumProfissionalParaODiaSelecionado, Dispositivo.UltimoToast);
            Assert.Null(Dispositivo.Encontrar("agendamento_opcao_texto"));
        }

        [Fact]
        public void HorarioOcupadoNoMeioTempo_MostraARecusaDoServidor()
        {
            AbrirDoResultado("barba");
            VerHorarios(Dia(DayOfWeek.Wednesday, 5));
            Dispositivo.Tocar("agendamento_opcao_texto#1");
            // Writes straight into the server's data, under a lock on it, after the slot list was
            // loaded. The confirmation that follows must be refused, so this booking has to
            // overlap the slot picked as option 1.
            lock (servidor.Dados)
                servidor.Dados.Agendamentos.Add(new Tellato.Server.AgendamentoDados { Id = 60, IdUsuario = 2, IdEstabelecimento = 2, IdServico = 201, IdProfissional = 3,
                    DataHora = Dia(DayOfWeek.Wednesday, 5).AddHours(10), DuracaoEmMinutos = 30, Status = 4, Origem = 3, CriadoEm = DateTime.Now });
            Dispositivo.Tocar("agendamento_confirmar");
            Assert.Contains("não está mais disponível", Dispositivo.UltimoToast);
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void Reagendamento_MudaOHorarioDoMesmoAgendamento()
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_compromissos);
            Dispositivo.Tocar("compromisso_servico#1");
            Dispositivo.Tocar("meus_compromissos_fab_btn_quero_reagendar");
            var dia = Dia(DayOfWeek.Thursday, 6);
            VerHorarios(dia);
            Assert.Equal("Carol - 09:00", Aparelho.Texto("agendamento_opcao_texto#1"));
            Dispositivo.Tocar("agendamento_opcao_texto#3");
            Dispositivo.Tocar("agendamento_confirmar");
            Assert.Equal("Agendamento remarcado com sucesso.", Dispositivo.UltimoToast);
            // Reads the server's data to show that booking 3 itself moved to 10:00 of the chosen
            // day, rather than a new booking being made.
            Assert.Equal(dia.AddHours(10), servidor.Dados.Agendamentos.Single(a => a.Id == 3).DataHora);
        }

        [Fact]
        public void RepetirOUltimoServico_PeloCarrossel_SegueOLoginEOLogout()
        {
            // Starts signed out, where the carousel has no repeat button. The button appears after
            // signing in and is gone again after signing out.
            Aparelho.IniciarNaHome();
            Assert.Null(Dispositivo.Encontrar("carouseil_first_item_button"));
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_entrar);
            Dispositivo.Digitar("textfield_login_email", "ana@exemplo.com.br");
            Dispositivo.Digitar("textfield_login_senha", "segredo1");
            Dispositivo.Tocar("btn_entrar");
            Assert.StartsWith("Repetir ", Aparelho.Texto("carouseil_first_item_button"));
            Dispositivo.Tocar("carouseil_first_item_button");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
            Assert.Equal("Espaço Zen", Aparelho.Texto("agendamento_estabelecimento"));

            Dispositivo.Voltar();
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_sair);
            Assert.Null(Dispositivo.Encontrar("carouseil_first_item_button"));
        }
    }
}
