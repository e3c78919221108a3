/*
 * UI tests of the appointments screens: the current and past lists, paging, the detail screen's
 * actions, cancellation and rating. Each test restarts the app logged in through Abrir or
 * AbrirDetalhes and drives it by view id names, where a #n suffix picks the n-th match counting
 * from 1. All tests share one ServidorFixture, so the tests that add or change server data undo it
 * at the end. Assertions read both the screen and servidor.Dados.
 */
using System;
using System.Linq;
using Android.StandIn;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.Agendamento.Cancelamento;
using Telbedex.Tellato.Droid.App.Avaliacoes;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;
using Telbedex.Tellato.Droid.App.MeusCompromisso.InformacoesServico;
using Tellato.Server;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class CompromissosTests : IClassFixture<ServidorFixture>
    {
        /// <summary>
        /// xUnit's IClassFixture gives one instance to all tests of the class, so data written by
        /// one test is seen by the next.
        /// </summary>
        private readonly ServidorFixture servidor;

        public CompromissosTests(ServidorFixture servidor) => this.servidor = servidor;

        /// <summary>
        /// Restarts the app logged in and opens the appointments list from the menu. The type check
        /// makes a failed login or navigation fail here rather than in a later lookup.
        /// </summary>
        private static void Abrir(string email, string senha)
        {
            Aparelho.IniciarNaHome(email, senha);
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_compromissos);
            Assert.IsType<MeusCompromissosActivity>(Dispositivo.Atual);
        }

        /// <summary>Ana's appointment on the given line of the current tab, opened.</summary>
        private static void AbrirDetalhes(int linha, bool passados = false)
        {
            Abrir("ana@exemplo.com.br", "segredo1");
            // The tab layout takes the tab's label through Digitar. Without this step, row numbers
            // refer to the default tab.
            if (passados)
                Dispositivo.Digitar("meus_compromissos_tab_layout", "Passados");
            Dispositivo.Tocar($"compromisso_servico#{linha}");
            Assert.IsType<MeusCompromissosDetalhesActivity>(Dispositivo.Atual);
        }

        /// <summary>
        /// Encontrar returns null when no view matches, so this checks presence without the throw
        /// that Aparelho.Texto would give.
        /// </summary>
        private static bool Visivel(string idNome) => Dispositivo.Encontrar(idNome) != null;

        [Fact]
        public void Lista_AtuaisEPassados_ComTextoQuandoVazia()
        {
            Abrir("ana@exemplo.com.br", "segredo1");
            // The first account has two current appointments, and its past row's status line shows
            // the paid-through-the-app message.
            Assert.Equal("Manicure com Carol", Aparelho.Texto("compromisso_servico#1"));
            Assert.Equal("Massagem relaxante com Fernanda", Aparelho.Texto("compromisso_servico#2"));
            Dispositivo.Digitar("meus_compromissos_tab_layout", "Passados");
            Assert.Equal("Manicure com Fernanda", Aparelho.Texto("compromisso_servico#1"));
            Assert.Equal(Mensagens.PagamentoOnline.AgendamentoPagoPeloApp, Aparelho.Texto("compromisso_status#1"));

            // The second account has no past appointments, so the past tab shows the empty-list
            // text instead of rows.
            Abrir("bruno@exemplo.com.br", "segredo2");
            Assert.Equal("Corte masculino com Diego", Aparelho.Texto("compromisso_servico#1"));
            Dispositivo.Digitar("meus_compromissos_tab_layout", "Passados");
            Assert.Equal(Mensagens.MeusCompromissos.NenhumCompromissoPassadoEncontrado, Aparelho.Texto("compromissos_vazio"));
        }

        [Fact]
        public void Lista_PaginaAoRolarAteOFim()
        {
            // Adds 12 appointments to user 2, the account opened below: ids 60 to 71, one per day
            // from 30 days ahead at 10:00. That account already shows one current appointment, so
            // there are 13 in all.
            lock (servidor.Dados)
                for (var i = 0; i < 12; i++)
                    servidor.Dados.Agendamentos.Add(new AgendamentoDados { Id = 60 + i, IdUsuario = 2, IdEstabelecimento = 2, IdServico = 202, IdProfissional = 3,
                        DataHora = DateTime.Today.AddDays(30 + i).AddHours(10), DuracaoEmMinutos = 30, Status = 4, Origem = 3, CriadoEm = DateTime.Now });
            Abrir("bruno@exemplo.com.br", "segredo2");
            // Only the first page of 10 rows loads at first. Scrolling to the end fetches the
            // remaining 3 of the 13.
            Assert.Equal(10, Dispositivo.Raiz.Descendentes().Count(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.compromisso_servico));
            Dispositivo.Rolar("compromissos_lista");
            Assert.Equal(13, Dispositivo.Raiz.Descendentes().Count(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.compromisso_servico));
            // Removes exactly the added range, ids 60 to 71, so later tests see the original list.
            lock (servidor.Dados)
                servidor.Dados.Agendamentos.RemoveAll(a => a.Id >= 60 && a.Id < 72);
        }

        [Fact]
        public void Detalhes_ComComentario_MostramADataEOTituloDoComentario()
        {
            // Row 1 of the first account is the appointment with id 3. Its day is compared as two
            // digits, so day 5 must read "05".
            AbrirDetalhes(1);
            Assert.Equal("Esmalte claro", Aparelho.Texto("meus_compromissos_comentario_agendamento_txt"));
            Assert.Equal(servidor.Dados.Agendamentos.Single(a => a.Id == 3).DataHora.Day.ToString("00"), Aparelho.Texto("meus_compromissos_text_dia_ag"));
            Assert.Equal("Comentário sobre o agendamento", Aparelho.Texto("meus_compromissos_titulo_comentario_agendamento"));
        }

        [Fact]
        public void Atraso_SoNoDiaDoAgendamento_AvisaOEstabelecimento()
        {
            AbrirDetalhes(1);
            // The first row's appointment isn't today, so the 10-minute late button is absent.
            Assert.False(Visivel("meus_compromissos_btn_mais_opcoes_vou_atrasar_10"));

            // Places the new appointment halfway between now and midnight, so it is still today
            // and later than now. For example, at 18:00 six hours remain and it lands at 21:00. It
            // then takes row 1, which AbrirDetalhes opens.
            var restanteDoDia = DateTime.Today.AddDays(1) - DateTime.Now;
            lock (servidor.Dados)
                servidor.Dados.Agendamentos.Add(new AgendamentoDados { Id = 50, IdUsuario = 1, IdEstabelecimento = 3, IdServico = 303, IdProfissional = 4,
                    DataHora = DateTime.Now.AddTicks(restanteDoDia.Ticks / 2), DuracaoEmMinutos = 45, Status = 4, Origem = 3, CriadoEm = DateTime.Now });
            AbrirDetalhes(1);
            Dispositivo.Tocar("meus_compromissos_btn_mais_opcoes_vou_atrasar_10");
            // After the dialog is confirmed, the notice is recorded on the server for
            // establishment 3, the one set on appointment 50.
            Dispositivo.PressionarBotaoDoDialogo("Entendi");
            Assert.Equal(Mensagens.MeusCompromissos.NotificacaoDeAtrasoCriadaComSucesso, Dispositivo.UltimoToast);
            Assert.Equal(3, servidor.Dados.AvisosAosEstabelecimentos.Last().Aviso.IdEstabelecimento);
            // Removes appointment 50 so row 1 reverts to the earlier appointment for later tests.
            lock (servidor.Dados)
                servidor.Dados.Agendamentos.RemoveAll(a => a.Id == 50);
        }

        [Fact]
        public void LigarMapaEUber_AbremOsAppsDoAparelho()
        {
            AbrirDetalhes(1);
            // Cleared first so the three taps' intents sit at indexes 0, 1 and 2 in tap order.
            Dispositivo.IntentsExternas.Clear();
            Dispositivo.Tocar("meus_compromissos_fab_btn_ligar");
            Dispositivo.Tocar("meus_compromissos_fab_btn_comochegar");
            Dispositivo.Tocar("meus_compromissos_fab_btn_comochegarcom_uber");
            var intents = Dispositivo.IntentsExternas.Select(i => i.Data.ToString()).ToList();
            // The dialer gets a tel: URI, the map gets a maps URL with the establishment's
            // coordinates and URL-encoded name, and the ride link gets a dropoff at the same
            // latitude.
            Assert.Equal("tel:(11) 3251-1000", intents[0]);
            Assert.StartsWith("http://maps.google.com/maps?q=-23.5614,-46.6559(Sal%C3%A3o%20Bela%20Vista)", intents[1]);
            Assert.StartsWith("https://m.uber.com/ul/", intents[2]);
            Assert.Contains("dropoff[latitude]=-23.5614", intents[2]);
        }

        [Fact]
        public void Ligar_PedeAPermissaoAntesDoDiscador()
        {
            AbrirDetalhes(1);
            // Marks CALL_PHONE as denied and refuses the request, so the tap must ask and then
            // stop without producing a dialer intent.
            Dispositivo.PermissoesNegadas.Add(Android.Manifest.Permission.CallPhone);
            Dispositivo.ConcederPermissoesPedidas = false;
            Dispositivo.IntentsExternas.Clear();
            Dispositivo.Tocar("meus_compromissos_fab_btn_ligar");
            Assert.Empty(Dispositivo.IntentsExternas);

            // The permission stays in the denied list, so this tap asks again and, now granted,
            // produces exactly one ACTION_DIAL intent. IniciarNaHome resets both settings for
            // later tests.
            Dispositivo.ConcederPermissoesPedidas = true;
            Dispositivo.Tocar("meus_compromissos_fab_btn_ligar");
            Assert.Equal(Android.Content.Intent.ActionDial, Dispositivo.IntentsExternas.Single().Action);
        }

        [Fact]
        public void Profissional_MarcadoComoFavorito()
        {
            AbrirDetalhes(1);
            // Each tap toggles the professional as a favorite of user 1 on the server. After the
            // first tap the count reads 18, and the second tap undoes it, so the fixture ends as
            // it began.
            Dispositivo.Tocar("meus_compromissos_estabelecimento_profissional_favorito");
            Assert.Equal("18 recomendações", Aparelho.Texto("meus_compromissos_texto_de_recomendacoes"));
            Assert.Contains(2, servidor.Dados.Usuarios.Single(u => u.Id == 1).ProfissionaisFavoritos);
            Dispositivo.Tocar("meus_compromissos_estabelecimento_profissional_favorito");
            Assert.DoesNotContain(2, servidor.Dados.Usuarios.Single(u => u.Id == 1).ProfissionaisFavoritos);
        }

        [Fact]
        public void InformacoesDoServico()
        {
            // Row 2 of the current list is the massage appointment, and its learn-more area opens
            // the service info screen.
            AbrirDetalhes(2);
            Dispositivo.Tocar("meus_compromissos_servico_saiba_mais_content");
            Assert.IsType<InformacoesServicoActivity>(Dispositivo.Atual);
            Assert.Equal("Massagem relaxante", Aparelho.Texto("nomeServico"));
        }

        [Fact]
        public void Cancelamento_PedeOMotivoEVoltaComOStatusEOMotivoNosPassados()
        {
            // Uses the second account's current appointment, which is id 5, the one restored in
            // the cleanup below.
            Abrir("bruno@exemplo.com.br", "segredo2");
            Dispositivo.Tocar("compromisso_servico#1");
            Dispositivo.Tocar("meus_compromissos_fab_btn_nao_vou_poder_ir");
            Assert.IsType<CancelamentoActivity>(Dispositivo.Atual);
            // Confirming with an empty reason only shows the required-reason toast, leaving the
            // reason field available for the next step.
            Dispositivo.Tocar("cancelamento_confirmar");
            Assert.Equal(Mensagens.Agendamentos.MotivoCancelamentoObrigatoria, Dispositivo.UltimoToast);

            Dispositivo.Digitar("cancelamento_motivo", "Viagem de trabalho");
            // A successful cancel returns to the detail screen, which now shows the cancelled
            // status and hides the cancel button.
            Dispositivo.Tocar("cancelamento_confirmar");
            Assert.Equal(Mensagens.Agendamentos.CancelamentoRealizadoComSucesso, Dispositivo.UltimoToast);
            Assert.IsType<MeusCompromissosDetalhesActivity>(Dispositivo.Atual);
            Assert.Equal("Cancelado", Aparelho.Texto("meus_compromissos_text_status"));
            Assert.False(Visivel("meus_compromissos_fab_btn_nao_vou_poder_ir"));

            // After going back and reopening the list from the menu, the cancelled appointment is
            // row 1 of the past tab. There the reason shows as its comment, dated today as
            // "Cliente em dd/MM/yyyy".
            Dispositivo.Voltar();
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_compromissos);
            Dispositivo.Digitar("meus_compromissos_tab_layout", "Passados");
            Dispositivo.Tocar("compromisso_servico#1");
            Assert.Equal("Viagem de trabalho", Aparelho.Texto("meus_compromissos_comentario_agendamento_txt"));
            Assert.StartsWith($"Cliente em {DateTime.Now:dd/MM/yyyy}", Aparelho.Texto("meus_compromissos_data_comentario_agendamento"));
            // Puts appointment 5 back to status 4 with no cancellation details, because the shared
            // fixture's data outlives this test.
            lock (servidor.Dados)
            {
                var agendamento = servidor.Dados.Agendamentos.Single(a => a.Id == 5);
                agendamento.Status = 4;
                agendamento.DetalheCancelamento = agendamento.QuemEfetuouCancelamento = null;
            }
        }

        [Fact]
        public void Avaliacao_DeUmAgendamentoConcluidoEPago()
        {
            // Row 2 of the past tab is a finished, paid appointment, which is the case where the
            // rate button shows.
            AbrirDetalhes(2, passados: true);
            Assert.True(Visivel("meus_compromissos_btn_avaliar"));
            Dispositivo.Tocar("meus_compromissos_btn_avaliar");
            Assert.IsType<AvaliacoesActivity>(Dispositivo.Atual);
            // The review form opens with the professional's favorite box checked. Unchecking it is
            // saved with the review, as the reopened form below shows.
            Assert.Equal("Amanda", Aparelho.Texto("avaliacao_profissional_nome"));
            Assert.True(Dispositivo.Encontrar<Android.Widget.CheckBox>("avaliacao_profissional_favorito").Checked);
            Dispositivo.Tocar("avaliacao_profissional_favorito");
            Dispositivo.Digitar("avaliacao_estrelas", "4");
            Dispositivo.Digitar("avaliacao_comentario", "Corte ótimo");
            Dispositivo.Tocar("avaliacao_enviar");
            Assert.Equal(Mensagens.Hotsite.AvaliacaoEnviadaComSucesso, Dispositivo.UltimoToast);
            // The review is stored on the first establishment under user 1, with 4 stars and
            // IdHorario filled.
            var avaliacao = servidor.Dados.Estabelecimentos[0].Avaliacoes.Single(a => a.IdUsuario == 1);
            Assert.Equal(4, avaliacao.Avaliacao);
            Assert.NotNull(avaliacao.IdHorario);

            // Reopening the form shows the saved review: the same comment, with the favorite still
            // off.
            Dispositivo.Tocar("meus_compromissos_btn_avaliar");
            Assert.Equal("Corte ótimo", Aparelho.Texto("avaliacao_comentario"));
            Assert.False(Dispositivo.Encontrar<Android.Widget.CheckBox>("avaliacao_profissional_favorito").Checked);
            // Gives user 0 back professional 1 as a favorite, which the unchecked box removed, so
            // later tests start with it.
            servidor.Dados.Usuarios[0].ProfissionaisFavoritos.Add(1);
        }

        [Fact]
        public void Avaliacao_SemEstrelas_MostraOErroDoServidor()
        {
            AbrirDetalhes(2, passados: true);
            Dispositivo.Tocar("meus_compromissos_btn_avaliar");
            // Zero stars is sent anyway. The rejection comes back as the toast, and the review
            // screen stays open.
            Dispositivo.Digitar("avaliacao_estrelas", "0");
            Dispositivo.Tocar("avaliacao_enviar");
            Assert.IsType<AvaliacoesActivity>(Dispositivo.Atual);
            Assert.Equal("Selecione de 1 a 5 estrelas.", Dispositivo.UltimoToast);
        }

        [Fact]
        public void ReagendarEMarcarDeNovo_LevamAoAgendamento()
        {
            // The reschedule button opens the scheduling screen titled for rescheduling.
            // AbrirDetalhes runs again before the second button because the first flow left the
            // detail screen.
            AbrirDetalhes(1);
            Dispositivo.Tocar("meus_compromissos_fab_btn_quero_reagendar");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
            Assert.Equal("Reagendamento", Aparelho.Texto("agendamento_titulo"));

            AbrirDetalhes(1);
            Dispositivo.Tocar("meus_compromissos_fab_btn_farei_novamente");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
        }
    }
}
