/*
 * Builds a booking, or a rescheduling, from the extras it is opened with, then walks the user
 * through choosing a service, a day and a professional's time before sending it. OnCreate builds
 * one AgendamentoModel through CriarModelo, and every later step reads or changes that model.
 * ListarServicos or ObterDetalhesDoServico set the service, ObterHorarios sets the day and offers
 * the times, a tapped time sets the professional and the hour, and Salvar sends the model. Opcoes
 * draws each list of choices and binds a callback to each row. The network calls run as async void
 * methods that share one ProgressDialog, and their errors end in toasts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos.Api;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Api.Exceptions;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.Profissionais.Api;
using Telbedex.Tellato.Servicos.Api;

namespace Telbedex.Tellato.Droid.App.Agendamento
{
    /// <summary>
    /// Books a service, or reschedules an appointment: the service (when the caller did not give
    /// one), the day, a professional's free time and a comment.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AgendamentoActivity : BaseActivity
    {
        /// <summary>
        /// An extra named X is looked up as "&lt;prefix&gt;.X" for each of these prefixes in this
        /// order, and the first non-null value wins. If two prefixed keys were both present, the
        /// earlier entry here would take precedence.
        /// </summary>
        private static readonly string[] Origens = { "ResultadoDaBuscaPorEstabalecimentosActivity", "LugaresFavoritosFragment", "MeusCompromissosDetalhesActivity", "CarouselItem01Fragment", "ServicosFragment" };

        /// <summary>
        /// The one shared state of the screen: built once in OnCreate, changed by each step and
        /// sent as a whole by Salvar.
        /// </summary>
        private AgendamentoModel modelo;
        private ProgressDialog progressDialog;
        /// <summary>
        /// The day field, which ObterHorarios parses with the exact pattern dd/MM/yyyy.
        /// </summary>
        private EditText data;

        protected override int LayoutResource => Resource.Layout.agendamento_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            data = FindViewById<EditText>(Resource.Id.agendamento_data);
            FindViewById<EditText>(Resource.Id.agendamento_comentarios).Hint = Mensagens.Agendamentos.TextoPadraoDosComentariosDoAgendamento;
            FindViewById<Button>(Resource.Id.agendamento_ver_horarios).Click += (s, e) => ObterHorarios();
            FindViewById<Button>(Resource.Id.agendamento_confirmar).Click += (s, e) => Salvar();
            FindViewById<TextView>(Resource.Id.agendamento_pagamento_online).Click += (s, e) => StartActivity(typeof(Tutorial.PagamentoOnline.TutorialPagamentoOnlineSegurancaActivity));

            // The title depends on which case CriarModelo chose: rescheduling, booking with a
            // professional, or booking with an establishment.
            modelo = CriarModelo(out var titulo);
            FindViewById<TextView>(Resource.Id.agendamento_titulo).Text = titulo;
            FindViewById<TextView>(Resource.Id.agendamento_estabelecimento).Text = modelo.DadosDoEstabelecimento?.Nome;
            FindViewById<EditText>(Resource.Id.agendamento_comentarios).Text = modelo.Comentarios;
            // When the model carries no day, the field starts at today.
            data.Text = (modelo.Data ?? DateTime.Today).ToString("dd/MM/yyyy");

            // A service given by the caller is loaded straight away; otherwise the user must pick
            // one from the list first.
            if (modelo.IdServicoEstabelecimento.HasValue)
                ObterDetalhesDoServico();
            else
                ListarServicos();
            // Not awaited, so it runs alongside the service request above, and the order in which
            // they finish does not matter.
            ExibirTutorialDePagamentoOnline();
        }

        /// <summary>
        /// For an establishment that takes online payment, the way to the online-payment tour,
        /// whose "Voltar ao agendamento" comes back here: the search for the establishment's name
        /// among those that take it.
        /// </summary>
        private async void ExibirTutorialDePagamentoOnline()
        {
            try
            {
                // The search asks for the establishment's name among establishments with online
                // payment, on a first page of 10. The link appears only if this establishment's Id
                // is among those 10 results. A null DadosDoEstabelecimento throws inside the try
                // and ends in the catch.
                var filtro = FiltroPesquisaEstabelecimento.CriarFiltroPorTexto(modelo.DadosDoEstabelecimento.Nome);
                filtro.SomenteComPagamentoOnline = true;
                var encontrados = await new EstabelecimentosApiClient().PesquisarEstabelecimentos(new RequisicaoPaginada { Pagina = 1, QuantidadeDeRegistros = 10 }, filtro);
                if (encontrados.Registros.Any(e => e.Id == modelo.DadosDoEstabelecimento.Id))
                    FindViewById<TextView>(Resource.Id.agendamento_pagamento_online).Visibility = ViewStates.Visible;
            }
            catch (Exception)
            {
                // Without the answer the booking goes on, with no way to the tour.
            }
        }

        /// <summary>
        /// Every menu item, including the Up arrow, just closes the screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        /// <summary>
        /// The first of the extras, under the names of the screens that open this one.
        /// </summary>
        private T Extra<T>(string nome)
        {
            // For nome "IdServico" this tries
            // "ResultadoDaBuscaPorEstabalecimentosActivity.IdServico", then
            // "LugaresFavoritosFragment.IdServico" and so on down the list. It returns default(T)
            // when no prefix yields a value.
            return Origens.Select(origem => NavigateApp.GetExtra<T>(Intent, $"{origem}.{nome}")).FirstOrDefault(valor => valor != null);
        }

        /// <summary>
        /// Rescheduling takes precedence over a professional, and a professional takes precedence
        /// over a plain establishment booking.
        /// </summary>
        private AgendamentoModel CriarModelo(out string titulo)
        {
            var estabelecimento = Extra<DadosDoEstabelecimentoModel>(nameof(DadosDoEstabelecimentoModel));
            var profissional = Extra<DadosDoProfissionalModel>(nameof(DadosDoProfissionalModel));
            // Callers use three different key names for the service id, and the first one found is
            // used.
            var textoDoServico = Extra<string>("IdServicoEstabelecimento") ?? Extra<string>("IdDoServico") ?? Extra<string>("IdServico");
            // A missing or non-numeric id becomes null, which later sends OnCreate to
            // ListarServicos.
            int? idServico = int.TryParse(textoDoServico, out var id) ? id : (int?)null;

            var reagendamento = Extra<DadosDoReagendamentoModel>(nameof(DadosDoReagendamentoModel));
            // A rescheduling needs both its data and a numeric IdAgendamento; with either one
            // missing, the screen falls through to a new booking.
            if (reagendamento != null && int.TryParse(Extra<string>("IdAgendamento"), out var idAgendamento))
            {
                titulo = Mensagens.Agendamentos.TituloReagendamento;
                // With no service id, 0 is passed in its place.
                return AgendamentoModel.CriarReagendamento(idAgendamento, idServico ?? 0, estabelecimento, profissional, reagendamento);
            }
            if (profissional != null)
            {
                titulo = string.Format(Mensagens.Agendamentos.TituloAgendamentoPorProfissional, profissional.Nome);
                return AgendamentoModel.CriarAgendamentoPorProfissional(idServico, estabelecimento, profissional);
            }
            titulo = Mensagens.Agendamentos.TituloAgendamentoPorEstabelecimento;
            return AgendamentoModel.CriarAgendamentoPorEstabelecimento(idServico, estabelecimento);
        }

        /// <summary>
        /// Without a service from the caller, the user picks one of the establishment's, or of
        /// the professional's.
        /// </summary>
        private async void ListarServicos()
        {
            try
            {
                progressDialog.ConfigStartLoading();
                // A chosen professional narrows the list to that professional's services;
                // otherwise the establishment's services are listed.
                var categorias = modelo.DadosDoProfissional != null
                    ? await new ProfissionaisApiClient().ObterServicosDeProfissionalPorCategoria(modelo.DadosDoProfissional.Id)
                    : await new EstabelecimentosApiClient().ObterServicosDeEstabelecimentoPorCategoria(modelo.DadosDoEstabelecimento.Id);
                // The categories are flattened into one list, so the grouping is not shown.
                var servicos = categorias.SelectMany(c => c.Servicos).ToList();
                // An empty result still reaches Opcoes, which then clears the list.
                if (!servicos.Any())
                    Mensagens.Agendamentos.NenhumServicoEncontrado.ToastShow(ToastLength.Long);
                Opcoes(Resource.Id.agendamento_servicos, servicos, s => $"{s.Nome} - {TimeSpanHelper.ConverterDuracaoParaTexto(s.DuracaoEmMinutos)}", s =>
                {
                    // The current Tipo is passed back unchanged, so the kind of booking stays the
                    // same.
                    modelo.AtualizarIdDoServicoSelecionado(s.Id, modelo.Tipo);
                    ObterDetalhesDoServico();
                });
            }
            catch (Exception)
            {
                Mensagens.ErroGenerico.ToastShow(ToastLength.Long);
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }

        private async void ObterDetalhesDoServico()
        {
            try
            {
                progressDialog.ConfigStartLoading();
                var detalhe = await new ServicosApiClient().ObterDetalhesDeUmServicoEstabelecimento(modelo.IdServicoEstabelecimento.Value, modelo.DadosDoProfissional?.Id);
                modelo.DefinirDetalhesDoServico(detalhe);
                FindViewById<TextView>(Resource.Id.agendamento_servico).Text =
                    $"{detalhe.Nome} - {PrecoDoServico.Texto(this, detalhe.ExibePreco, detalhe.IdPrecoTipo, detalhe.Preco, detalhe.PrecoFixo)} - {TimeSpanHelper.ConverterDuracaoParaTexto(detalhe.DuracaoEmMinutos)}";
                // The service picker is emptied only after the details load successfully, so a
                // failure leaves the choices on screen.
                FindViewById<LinearLayout>(Resource.Id.agendamento_servicos).RemoveAllViews();
            }
            catch (ValidationException ex)
            {
                // Only the first validation error is shown.
                ex.Erros.First().Mensagem.ToastShow(ToastLength.Long);
            }
            catch (Exception)
            {
                Mensagens.ErroGenerico.ToastShow(ToastLength.Long);
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }

        /// <summary>
        /// The free times of the chosen day, by professional; a day before today is refused.
        /// </summary>
        private async void ObterHorarios()
        {
            // Parsing is exact and culture-invariant, so a day or month written without a leading
            // zero is refused. Both values are at midnight, so today passes and only earlier days
            // fail.
            if (!DateTime.TryParseExact(data.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dia) || dia < DateTime.Today)
            {
                Mensagens.Agendamentos.DataInvalida.ToastShow(ToastLength.Long);
                return;
            }
            if (!modelo.IdServicoEstabelecimento.HasValue)
            {
                Mensagens.Agendamentos.NenhumServicoEncontrado.ToastShow(ToastLength.Long);
                return;
            }

            // The day is stored before the request, and the time shown as chosen is cleared,
            // because the old choice belonged to another search.
            modelo.DefinirDataDoAgendamento(dia);
            FindViewById<TextView>(Resource.Id.agendamento_horario_escolhido).Text = string.Empty;
            try
            {
                progressDialog.ConfigStartLoading();
                var profissionais = await new ServicosApiClient().ObterProfissionaisEHorariosDisponiveis(modelo.IdServicoEstabelecimento.Value, dia, modelo.DadosDoProfissional?.Id);
                // Each professional's times become (professional, time) pairs. For example, two
                // professionals with 3 and 2 times give 5 rows.
                var horarios = profissionais.SelectMany(p => p.Horarios.Select(h => (Profissional: p, Hora: h))).ToList();
                Opcoes(Resource.Id.agendamento_horarios, horarios, h => $"{h.Profissional.Nome} - {h.Hora:HH:mm}", h =>
                {
                    modelo.DefinirIdProfissionalEHorario(h.Profissional.Id, h.Hora);
                    FindViewById<TextView>(Resource.Id.agendamento_horario_escolhido).Text = $"{h.Profissional.Nome} - {h.Hora:dd/MM/yyyy HH:mm}";
                });
            }
            catch (NotFoundException)
            {
                // The times list is cleared with an empty list. The message depends on whether a
                // single professional was asked for.
                Opcoes(Resource.Id.agendamento_horarios, new List<string>(), t => t, t => { });
                (modelo.DadosDoProfissional != null ? Mensagens.Agendamentos.ProfissionalNaoAtendeNaDataSelecionada : Mensagens.Agendamentos.NenhumProfissionalParaODiaSelecionado).ToastShow(ToastLength.Long);
            }
            catch (ValidationException ex)
            {
                ex.Erros.First().Mensagem.ToastShow(ToastLength.Long);
            }
            catch (Exception)
            {
                Mensagens.ErroGenerico.ToastShow(ToastLength.Long);
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }

        /// <summary>
        /// Empties the container, then inflates one row per item. Each row's click runs escolher
        /// with that row's own item, since the foreach variable is captured once per pass.
        /// </summary>
        private void Opcoes<T>(int idDaLista, IEnumerable<T> itens, Func<T, string> texto, Action<T> escolher)
        {
            var lista = FindViewById<LinearLayout>(idDaLista);
            lista.RemoveAllViews();
            foreach (var item in itens)
            {
                var linha = LayoutInflater.Inflate(Resource.Layout.item_agendamento_opcao, lista, false);
                linha.FindViewById<TextView>(Resource.Id.agendamento_opcao_texto).Text = texto(item);
                linha.Click += (s, e) => escolher(item);
                lista.AddView(linha);
            }
        }

        /// <summary>
        /// Saves the booking; when the establishment takes online payment, the payment opens next.
        /// </summary>
        private async void Salvar()
        {
            // Nothing is sent until a time has been picked from the list.
            if (!modelo.Hora.HasValue)
            {
                GetString(Resource.String.agendamento_escolha_um_horario).ToastShow(ToastLength.Long);
                return;
            }

            try
            {
                progressDialog.ConfigStartLoading();
                // The comment is read from the field only now, at save time.
                modelo.DefinirComentarios(FindViewById<EditText>(Resource.Id.agendamento_comentarios).Text);
                var status = await new AgendamentosApiClient().SalvarNovoAgendamento(modelo, MainApplication.AppTheme.IdFranquia);
                // The message differs for a rescheduling and a new booking.
                GetString(modelo.Reagendamento ? Resource.String.agendamento_reagendado : Resource.String.agendamento_realizado).ToastShow(ToastLength.Long);
                // The comparison with true also covers a null InformacoesDePagamento, which then
                // counts as no online payment.
                if (status.InformacoesDePagamento?.PermitePagarOnline == true)
                {
                    var intent = new Intent(this, typeof(PagamentoOnline.PagamentoOnlineActivity));
                    // The payment screen reads its extras under the
                    // "AgendamentoRealizadoActivity." prefix.
                    NavigateApp.PutExtra(intent, "AgendamentoRealizadoActivity.Id_Agendamento", status.IdAgendamento.ToString());
                    NavigateApp.PutExtra(intent, "AgendamentoRealizadoActivity.DadosDoEstabelecimentoModel", modelo.DadosDoEstabelecimento);
                    StartActivity(intent);
                }
                // Finish runs whether or not payment opened, so Back from the payment screen does
                // not return here.
                Finish();
            }
            catch (ValidationException ex)
            {
                ex.Erros.First().Mensagem.ToastShow(ToastLength.Long);
            }
            catch (Exception)
            {
                Mensagens.ErroGenerico.ToastShow(ToastLength.Long);
            }
            finally
            {
                progressDialog.Dismiss();
            }
        }
    }
}
