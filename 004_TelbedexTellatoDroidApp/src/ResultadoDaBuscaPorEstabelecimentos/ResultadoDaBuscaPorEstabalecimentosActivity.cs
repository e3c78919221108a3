/*
 * Shows the results of an establishment search in an endlessly paged list, with a side drawer of
 * filters for price range, discount, online payment, amenities and search radius. OnCreate wires
 * the views and then asks the presenter for the first page by search text, service category or
 * location. The presenter calls back into the public methods to fill the list, set filter values
 * and open or close the loading dialog. Reaching the bottom of the list asks for the next page,
 * and closing the drawer sends the filter values and searches again. The default shared
 * preferences hold the id and row of an establishment opened in its hot site, so that OnResume can
 * reload and redraw that row on return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Flexbox;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.HotSite;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.Usuario;
using Xamarin.RangeSlider;
using Xamarin.RangeSlider.Common;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    /// <summary>
    /// Portrait-only screen with an empty label.
    /// </summary>
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ResultadoDaBuscaPorEstabalecimentosActivity : BaseBuscandoEmActivity, IResultadoDaBuscaPorEstabelecimentosActivity, ResultadoDaBuscaPorEstabalecimentosActivity.IScrollListener
    {
        /// <summary>
        /// Created in OnCreate with this activity as its view, and used by almost every handler
        /// below.
        /// </summary>
        private IResultadoDaBuscaPorEstabelecimentosPresenter _iResultadoDaBuscaPorEstabelecimentosPresenter;
        private DrawerLayout drawerLayout;
        private TextView contadorDoFiltro;
        private RangeSliderControl rangeDePreco;
        private CheckBox viewSomenteComDesconto;
        private CheckBox viewSomenteComPagamentoOnline;
        private ProgressDialog progressDialog;

        /// <summary>
        /// Keys in the default shared preferences for the establishment opened in the hot site and
        /// its row; an id of 0 means there is nothing to refresh.
        /// </summary>
        private const string IdEstabelecimentoKey = "IdEstabelecimentoKey";
        private const string PositonEstabelecimentoKey = "PositonEstabelecimentoKey";

        private string textoPesquisado;
        private TextView _toolbarPesquisaTitulo;
        private RecyclerView _estabelecimentosRecyclerView;
        private EndlessSectionedResultadoDaBuscaPorEstabelecimentoAdapter _recyclerAdapter;
        private List<EstabelecimentoPesquisa> _listaDeEstabelecimentoPesquisa = new List<EstabelecimentoPesquisa>();
        /// <summary>
        /// Row of the establishment opened in the hot site, read back in OnResume and used by
        /// AtualizarEstabelecimento to update that row.
        /// </summary>
        private int position;

        /// <summary>
        /// 0 means no category was chosen; only values above 0 lead to a category search.
        /// </summary>
        private int idCategoriaDeServico;
        private IEstabelecimentosApiClient _estabelecimentosClient;

        /// <summary>
        /// Creates the client on first read and returns the same instance after that.
        /// </summary>
        private IEstabelecimentosApiClient EstabelecimentosApiClient
        {
            get
            {
                if (_estabelecimentosClient == null) { _estabelecimentosClient = new EstabelecimentosApiClient(); }
                return _estabelecimentosClient;
            }
        }

        /// <summary>
        /// Texts of the amenity chips the user has turned on, kept with the two trailing spaces
        /// each chip text gets; GetFacilidadesSelecionadas trims them.
        /// </summary>
        private List<string> facilidadeSelecionadas = new List<string>();
        /// <summary>
        /// Bundle keys for the search text and category kept across recreation of the screen.
        /// </summary>
        private const String resultadoTextoKey = "resultadoTextoKey";
        private const String resultadoIdKey = "resultadoIdKey";

        public ResultadoDaBuscaPorEstabalecimentosActivity() { }

        protected override int LayoutResource
        {
            get { return Resource.Layout.ResultadosPesquisaActivity; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The presenter is created before any builder runs because the handlers wired below
            // call it.
            _iResultadoDaBuscaPorEstabelecimentosPresenter = new ResultadoDaBuscaPorEstabelecimentosPresenter(this);
            progressDialog = new ProgressDialog(this);

            // Sets the stored id to 0 so that the OnResume that follows OnCreate does not reload
            // an establishment left over from an earlier visit.
            ResetearSharedPreferences();
            ConstruirRangeDePreco();
            ConstruirCheckBoxSomenteDesconto();
            // Must run before ConstruirButtonDeAplicarFiltro and
            // ConstruirComportamentoDeFecharDrawerPeloIcone, which use drawerLayout; if it ran
            // later, subscribing to DrawerClosed would throw on a null reference.
            InicializandoViewDoFiltro();
            ConstruirButtonDeAplicarFiltro();
            ConstruirComportamentoDeFecharDrawerPeloIcone();
            // The adapter must exist before the first search, because
            // ConstroiEstabelecimentosPesquisados appends pages to it.
            ConstruirRecyclerView();

            // When neither a search text nor a category is held yet, both are read from the Intent
            // extras, and the presenter is asked for the first page. A recreated screen searches
            // from its saved state instead, in OnRestoreInstanceState.
            if (savedInstanceState == null && idCategoriaDeServico == 0 && string.IsNullOrEmpty(textoPesquisado))
            {
                ConstruirFiltroApartirDeLocalDeOrigem();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // A nonzero id means an establishment was opened in its hot site from this list. Its
            // row is read first because AtualizarEstabelecimento, reached through the presenter,
            // uses position.
            var id = ObterIdSharedPreferences();
            if (id != 0)
            {
                position = ObterPositionSharedPreferences();
                _iResultadoDaBuscaPorEstabelecimentosPresenter.ObterDadosDeEstabelecimento(id);
            }
        }

        private void ConstruirRecyclerView()
        {
            _estabelecimentosRecyclerView = FindViewById<RecyclerView>(Resource.Id.EstabelecimentosRecyclerView);
            _estabelecimentosRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _estabelecimentosRecyclerView.HasFixedSize = true;
            // Asks for the next page when the list is scrolled to the bottom, through the
            // IScrollListener methods of this activity.
            _estabelecimentosRecyclerView.AddOnScrollListener(new MyEndlessRecyclerViewScrollListener(this));

            // Starts empty; each page the presenter returns is appended through AddNewPage.
            _recyclerAdapter = new EndlessSectionedResultadoDaBuscaPorEstabelecimentoAdapter(new List<EstabelecimentoPesquisa>(), this.ApplicationContext, Usuario.Usuario.Logado);

            _recyclerAdapter.OnClickParaFavoritar += MarcarOuDesmarcarEstabelecimentoFavorito;
            _recyclerAdapter.OnClickParaIrAoHotSiteDoEstabelecimento += NavegarParaHotSiteDoEstabelecimento;
            _recyclerAdapter.OnClickParaIrParaAgendamentoViaServico += NavegarParaAgendamentoViaServico;

            _estabelecimentosRecyclerView.SetAdapter(_recyclerAdapter);
        }

        /// <summary>
        /// Only the search text and category are kept; the filter values are not saved here.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            try
            {
                outState.PutString(resultadoTextoKey, textoPesquisado);
                outState.PutInt(resultadoIdKey, idCategoriaDeServico);
            }
            catch
            {
                // On failure both keys are dropped, so the bundle holds either both values or
                // neither.
                outState.Remove(resultadoTextoKey);
                outState.Remove(resultadoIdKey);
            }
        }

        /// <summary>
        /// Restores the search and runs it again through the same overload that OnCreate uses.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);

            try
            {
                textoPesquisado = savedInstanceState.GetString(resultadoTextoKey, "");
                idCategoriaDeServico = savedInstanceState.GetInt(resultadoIdKey, 0);
                // An empty text and category 0 from the defaults lead to a search by location.
                ConstruirFiltroApartirDeLocalDeOrigem(textoPesquisado, idCategoriaDeServico);
            }
            catch
            {
                // On failure the screen falls back to no text and no category.
                textoPesquisado = "";
                idCategoriaDeServico = 0;
            }
            finally
            {
                // The keys are removed whether or not the restore worked.
                savedInstanceState.Remove(resultadoTextoKey);
                savedInstanceState.Remove(resultadoIdKey);
            }
        }

        private void ConstruirFiltroApartirDeLocalDeOrigem()
        {
            textoPesquisado = NavigateApp.GetExtra<string>(Intent, "HomeActivity.TextoPesquisado");
            // A missing category extra arrives as null, which Convert.ToInt32 turns into 0; text
            // that is not a number throws instead.
            idCategoriaDeServico = Convert.ToInt32(NavigateApp.GetExtra<string>(Intent, "CategoriaDeServicoFragment.IdCategoriaDeServicoSelecionada"));

            ConstruirFiltroApartirDeLocalDeOrigem(textoPesquisado, idCategoriaDeServico);
        }

        /// <summary>
        /// Text takes precedence over category, and category over location: text "corte" with
        /// category 3 searches by text only.
        /// </summary>
        private void ConstruirFiltroApartirDeLocalDeOrigem(string textoPesquisado, int idCategoriaDeServico)
        {
            if (!string.IsNullOrEmpty(textoPesquisado)) //Quando é passado uma string da pesquisa
            {
                // The search toolbar is shown only for text searches.
                MontarToolBarBuscaPorTextoPesquisado(textoPesquisado);
                _iResultadoDaBuscaPorEstabelecimentosPresenter.RecuperarEstabelecimentosPorTextoPesquisado(textoPesquisado);
            }
            else if (idCategoriaDeServico > 0) // Quando é selecionado uma categoria ex(cabeleleiro)
            {
                _iResultadoDaBuscaPorEstabelecimentosPresenter.RecuperarEstabelecimentosPorCategoria(idCategoriaDeServico);
            }
            else //Quando é clicado em buscar por estabelecimentos
            {
                _iResultadoDaBuscaPorEstabelecimentosPresenter.RecuperarEstabelecimentosPorLocalizacao();
            }
        }

        private void MontarToolBarBuscaPorTextoPesquisado(string textoPesquisado)
        {
            var toolbarPesquisa = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_pesquisa);

            if (toolbarPesquisa != null)
            {
                toolbarPesquisa.Visibility = ViewStates.Visible;
                _toolbarPesquisaTitulo = toolbarPesquisa.FindViewById<TextView>(Resource.Id.toolbar_title);
                _toolbarPesquisaTitulo.Text = textoPesquisado;

                InflateToolBarMenu(toolbarPesquisa, textoPesquisado);
            }
        }

        private void InflateToolBarMenu(Android.Support.V7.Widget.Toolbar toolbar, string textoPesquisado)
        {
            // Removing the handler before adding it keeps a single subscription if the menu is
            // built again.
            toolbar.InflateMenu(Resource.Menu.search_menu);
            toolbar.SetPadding(0, 0, 8, 0);

            var search = (Android.Support.V7.Widget.SearchView)MenuItemCompat.GetActionView(toolbar.Menu.FindItem(Resource.Id.actionPesquisarCategoria));
            search.SetBackgroundResource(Resource.Drawable.style_campo_preenchido);
            AtribuirTextoTituloEhSearch(search, textoPesquisado);

            search.QueryTextSubmit -= RecuperarEstabelecimentosPorTextoPesquisado;
            search.QueryTextSubmit += RecuperarEstabelecimentosPorTextoPesquisado;
        }

        /// <summary>
        /// Handles a submitted query: the field is overwritten even by an empty query, which is
        /// then rejected with a toast and no search.
        /// </summary>
        private void RecuperarEstabelecimentosPorTextoPesquisado(object obj, Android.Support.V7.Widget.SearchView.QueryTextSubmitEventArgs args)
        {
            textoPesquisado = args.Query;
            if(!string.IsNullOrEmpty(textoPesquisado))
            {
                AtribuirTextoTituloEhSearch((Android.Support.V7.Widget.SearchView)obj, textoPesquisado);
                // The page counter is reset first so the new text is fetched from its first page.
                _iResultadoDaBuscaPorEstabelecimentosPresenter.ResetarPaginaAtual();
                _iResultadoDaBuscaPorEstabelecimentosPresenter.RecuperarEstabelecimentosPorTextoPesquisado(textoPesquisado);
            }
            else
            {
                DeviceApp.ToastShow("Ops, por favor digite algo para que possamos encontrar seu serviço ou estabelecimento", ToastLength.Long);
            }
        }
        private void SalvarSharedPreferences(int id, int position)
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
            editor.PutInt(IdEstabelecimentoKey, id);
            editor.PutInt(PositonEstabelecimentoKey, position);
            // Apply updates the in-memory preferences at once and writes to disk in the
            // background.
            editor.Apply();
        }

        private int ObterIdSharedPreferences()
        {
            return PreferenceManager.GetDefaultSharedPreferences(this).GetInt(IdEstabelecimentoKey, 0);
        }
        private int ObterPositionSharedPreferences()
        {
            return PreferenceManager.GetDefaultSharedPreferences(this).GetInt(PositonEstabelecimentoKey, 0);
        }
        private void AtribuirTextoTituloEhSearch(Android.Support.V7.Widget.SearchView search, string textoPesquisado)
        {
            _toolbarPesquisaTitulo.Text = textoPesquisado;
            search.QueryHint = GetString(Resource.String.BuscarOuCategoria);
        }
        private void ConstruirComportamentoDeFecharDrawerPeloIcone()
        {
            FindViewById<ImageView>(Resource.Id.IconeFechar).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawers();
            };
        }

        private void ConstruirRangeDePreco()
        {
            rangeDePreco = FindViewById<RangeSliderControl>(Resource.Id.RangeDePreco);
            // FormaLabel formats both thumbs and the value labels of the slider.
            rangeDePreco.FormatLabel = FormaLabel;
            rangeDePreco.TextFormat = "R$ 0";
        }

        /// <summary>
        /// Rounds the value to a whole number and prefixes it with "R$". For example, 49.6 becomes
        /// "R$50". The top value 200 with Thumb.None becomes "R$200+", which marks the open upper
        /// end.
        /// </summary>
        private string FormaLabel(Thumb thumb, float val)
        {
            decimal valor = 0;
            if (thumb == Thumb.None && val == 200)
            {
                valor = ComvertirEmDecimal(val);
                return "R$" + valor + "+";
            }
            valor = ComvertirEmDecimal(val);
            return "R$" + valor;
        }

        private decimal ComvertirEmDecimal(float val)
        {
            decimal valor = 0;
            // "N0" rounds to zero decimals in the current culture. If parsing fails, the value
            // stays 0.
            decimal.TryParse(val.ToString("N0"), out valor);
            return valor;
        }

        private void ConstruirCheckBoxSomenteDesconto()
        {
            var cor = new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.corPrimariaTellato));
            // Builds an "#RRGGBB" string and drops alpha, so R=255, G=0, B=128 gives "#FF0080",
            // usable in the font tag below.
            var corHexadecimal = string.Format("#{0:X2}{1:X2}{2:X2}", cor.R, cor.G, cor.B);

            viewSomenteComDesconto = FindViewById<CheckBox>(Resource.Id.SomenteComDesconto);
            var somenteComDesconto = "Somente com <font color=" + corHexadecimal + "><b>Desconto</b></font>";
            viewSomenteComDesconto.SetText(Html.FromHtml(somenteComDesconto), TextView.BufferType.Spannable);

            viewSomenteComPagamentoOnline = FindViewById<CheckBox>(Resource.Id.SomenteComPagamentoOnLine);
            var comPagamentoOnline = "Aceita <font color=" + corHexadecimal + "><b>Pagamento Online</b></font>";
            viewSomenteComPagamentoOnline.SetText(Html.FromHtml(comPagamentoOnline), TextView.BufferType.Spannable);

        }

        private void ConstruirButtonDeAplicarFiltro()
        {
            // The button only closes the drawer; the filters are applied in the DrawerClosed
            // handler below.
            FindViewById<Button>(Resource.Id.ButtonAplicarFiltro).Click += (send, args) =>
            {
                drawerLayout.CloseDrawers();
            };

            // Any close of the drawer, whether by this button, the close icon or a swipe, sends
            // every filter value to the presenter and searches again.
            drawerLayout.DrawerClosed += (send, args) =>
            {
                _iResultadoDaBuscaPorEstabelecimentosPresenter.SetPrecoMinimo((decimal)rangeDePreco.GetSelectedMinValue());
                _iResultadoDaBuscaPorEstabelecimentosPresenter.SetPrecoMaximo((decimal)rangeDePreco.GetSelectedMaxValue());
                _iResultadoDaBuscaPorEstabelecimentosPresenter.SetSomenteComDesconto(viewSomenteComDesconto.Checked);
                _iResultadoDaBuscaPorEstabelecimentosPresenter.SetSomenteComPagamentoOnline(viewSomenteComPagamentoOnline.Checked);
                _iResultadoDaBuscaPorEstabelecimentosPresenter.SetFacilidadesSelecionadas(GetFacilidadesSelecionadas());

                // All values are set before the count and the new search, so both see the current
                // filters.
                _iResultadoDaBuscaPorEstabelecimentosPresenter.GetNumeroDeFiltrosAplicados();
                _iResultadoDaBuscaPorEstabelecimentosPresenter.RecuperarEstabelecimentosQuandoOhFiltroForAlterado();
            };
        }

        private void InicializandoViewDoFiltro()
        {
            ConstruindoDrawerComNavigationView();
            ConstruindoFiltroDaToolbar();
        }

        private void ConstruindoDrawerComNavigationView()
        {
            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            drawerLayout.CloseDrawers();
        }

        private void ConstruindoFiltroDaToolbar()
        {
            // Tapping the filter area opens the drawer from the end side, and the count badge
            // starts hidden.
            var filtroDaToolbar = FindViewById<RelativeLayout>(Resource.Id.filtroDaToolbar);
            contadorDoFiltro = filtroDaToolbar.FindViewById<TextView>(Resource.Id.contadorDoFiltro);

            filtroDaToolbar.Click += (send, even) =>
            {
                drawerLayout.OpenDrawer((int)GravityFlags.End);
            };

            contadorDoFiltro.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// A count of 0 hides the badge; any other count, such as 3, is shown as its number.
        /// </summary>
        private void SetContadorDoFiltro(int numeroDeAlteracoes)
        {
            contadorDoFiltro.SetText(numeroDeAlteracoes.ToString(), TextView.BufferType.Spannable);

            if (0.Equals(numeroDeAlteracoes))
            {
                contadorDoFiltro.Visibility = ViewStates.Gone;
            }
            else
            {
                contadorDoFiltro.Visibility = ViewStates.Visible;
            }
        }

        //Método nativo sobre escrito para funcionar a ação do botão de voltar da toolbar.
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every item selected in the options menu closes the screen.
            Finish();
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Adds one chip per amenity to the flexbox; an empty list adds nothing, and a second call
        /// adds chips alongside the existing ones.
        /// </summary>
        public void MontarListaDeFacilidades(List<string> listaDeFacilidades)
        {
            FlexboxLayout flexboxLayout = FindViewById<FlexboxLayout>(Resource.Id.flexboxLayoutFacilidades);

            if (listaDeFacilidades.Any())
            {
                foreach (var item in listaDeFacilidades)
                {
                    var button = ConstruindoButtonChip(item);
                    AddComportamentoDeClickAoButtonChip(button);
                    flexboxLayout.AddView(button);
                }
            }
        }

        private void AddComportamentoDeClickAoButtonChip(Button button)
        {
            // Each tap toggles the chip: its text is added to or removed from
            // facilidadeSelecionadas, and its look switches between the active and default styles.
            button.Click += (sender, args) =>
            {
                var botaoClicado = (Button)sender;

                if (facilidadeSelecionadas.Contains(botaoClicado.Text))
                {
                    facilidadeSelecionadas.Remove(botaoClicado.Text);
                    ButtonChipLayoutDefault(button);
                }
                else
                {
                    facilidadeSelecionadas.Add(botaoClicado.Text);
                    ButtonChipLayoutTrue(button);
                }
            };
        }

        private Button ConstruindoButtonChip(string itemText)
        {
            var button = new Button(this);
            // Two spaces are appended to the label, so chip texts, and the entries in
            // facilidadeSelecionadas, end with them.
            itemText += "  ";
            button.SetText(itemText, TextView.BufferType.Spannable);
            button.SetAllCaps(false);
            ButtonChipLayoutDefault(button);
            button.SetTextSize(ComplexUnitType.Sp, 13f);
            // GetDimension converts the dimension resource to pixels, and the cast truncates it;
            // the margins below are raw pixels.
            var layoutParams = new RelativeLayout.LayoutParams(WindowManagerLayoutParams.WrapContent, (int)Resources.GetDimension(Resource.Dimension.height_button_chip));
            layoutParams.SetMargins(8, 16, 8, 16);
            button.LayoutParameters = layoutParams;

            return button;
        }

        private void ButtonChipLayoutTrue(Button button)
        {
            button.SetTextColor(Color.White);
            button.SetBackgroundResource(Resource.Drawable.button_centralizada_ativa);
        }

        private void ButtonChipLayoutDefault(Button button)
        {
            button.SetTextColor(Color.DarkGray);
            button.SetBackgroundResource(Resource.Drawable.button_centralizada);
        }

        /// <summary>
        /// Returns a new list with trailing spaces trimmed, so "Wi-Fi  " becomes "Wi-Fi"; with
        /// nothing selected the list is empty.
        /// </summary>
        private List<string> GetFacilidadesSelecionadas()
        {
            List<string> listaTrimada = new List<string>();
            if (facilidadeSelecionadas.Any())
            {
                foreach (var item in facilidadeSelecionadas)
                {
                    listaTrimada.Add(item.TrimEnd());
                };
            }
            return listaTrimada;
        }

        public void SetNumeroDeFiltrosAplicados(int numeroDeFiltrosAplicados)
        {
            SetContadorDoFiltro(numeroDeFiltrosAplicados);
        }

        private void ExibirMensagem(string mensagem)
        {
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }

        public void ErroNoResultadoDaBuscaPorEstabelecimentos(string message)
        {
            FecharPopupCarregando();
            ExibirMensagem(message);
        }

        public void SetValorMinimoDoPreco(decimal? precoInicial)
        {
            // A null price sets the minimum thumb to 0.
            rangeDePreco.SetSelectedMinValue((float)precoInicial.GetValueOrDefault(), false);
        }

        public void SetValorMaximoDoPreco(decimal? precoFinal)
        {
            // 200 is the default top value, the same value that FormaLabel shows with a "+".
            decimal valorMaximo = 200;
            if (precoFinal != null)
            {
                valorMaximo = precoFinal.GetValueOrDefault();
            }
            rangeDePreco.SetSelectedMaxValue((float)valorMaximo, false);
        }

        /// <summary>
        /// Fills the search-radius spinner and passes the text of each selected item to the
        /// presenter; if the spinner is absent, nothing happens.
        /// </summary>
        public void MontarListaDeAreaDeBuscaPorKm(List<string> listaDeAreaDeBusca)
        {
            var spinner = FindViewById<Spinner>(Resource.Id.SpinnerAreaDeBusca);

            try
            {
                if (spinner != null)
                {
                    var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, listaDeAreaDeBusca);
                    adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                    spinner.Adapter = adapter;
                    spinner.ItemSelected += (sender, args) =>
                    {
                        var spinnerSelecionado = (Spinner)sender;
                        _iResultadoDaBuscaPorEstabelecimentosPresenter.SetAreaDaBuscaSelecionada(spinnerSelecionado.GetItemAtPosition(args.Position).ToString());
                    };
                }
            }
            catch (Exception)
            {
                ExibirMensagem("Ocorreu um erro");
            }
        }

        public void SetSomenteComDesconto(bool somenteComDesconto)
        {
            viewSomenteComDesconto.Checked = somenteComDesconto;
        }

        public void SetSomenteComPagamentoOnline(bool somenteComPagamentoOnline)
        {
            viewSomenteComPagamentoOnline.Checked = somenteComPagamentoOnline;
        }

        /// <summary>
        /// A page with items is appended. An empty page marks the end of the results, so only the
        /// paging indicator is removed. The loading dialog is closed in both cases.
        /// </summary>
        public void ConstroiEstabelecimentosPesquisados(List<EstabelecimentoPesquisa> listaDeEstabelecimentoPesquisa)
        {
            if (listaDeEstabelecimentoPesquisa.Any())
            {
                _recyclerAdapter.AddNewPage(listaDeEstabelecimentoPesquisa);
            }
            else
            {
                RemoverLoadDePaginacao();
            }

            FecharPopupCarregando();
        }

        /// <summary>
        /// Looks up the tapped service in the establishment's services; when none matches, a
        /// service carrying the id of the last service done there is used instead.
        /// </summary>
        private void NavegarParaAgendamentoViaServico(object sender, int idDoServico)
        {
            var empresa = (EstabelecimentoPesquisa)sender;
            var servico = empresa.Servicos.Where(x => x.Id.Equals(idDoServico)).FirstOrDefault();

            if (servico == null)
            {
                servico = new ServicoEstabelecimento();
                servico.Id = empresa.UltimoServicoRealizado.Id;
            }

            NavegarParaAgendamentoActivity(servico, empresa);
        }

        private void NavegarParaAgendamentoActivity(ServicoEstabelecimento servicoEstabelecimento, EstabelecimentoPesquisa estabelecimento)
        {
            // Ids of 0 or below open nothing, and no message is shown.
            if (servicoEstabelecimento.Id > 0)
            {
                var intent = new Intent(this, typeof(AgendamentoActivity));
                // Only the id, name and address of the establishment go to the scheduling screen.
                var estabelecimentoModel = new DadosDoEstabelecimentoModel()
                {
                    Id = estabelecimento.Id,
                    Nome = estabelecimento.Nome,
                    Endereco = estabelecimento.Endereco
                };
                NavigateApp.PutExtra(intent, "ResultadoDaBuscaPorEstabalecimentosActivity.IdDoServico", servicoEstabelecimento.Id.ToString());
                NavigateApp.PutExtra(intent, "ResultadoDaBuscaPorEstabalecimentosActivity.DadosDoEstabelecimentoModel", estabelecimentoModel);

                NavigateApp.ToIntent(this, intent);
            }
        }

        /// <summary>
        /// The int argument is the row of the tapped establishment, which is stored for the refresh
        /// on return.
        /// </summary>
        private void NavegarParaHotSiteDoEstabelecimento(object sender, int e)
        {
            var estabelecimento = (EstabelecimentoPesquisa)sender;
            NavegarParaHotSiteActivity(estabelecimento, e);
        }

        private void NavegarParaHotSiteActivity(EstabelecimentoPesquisa estabelecimento, int position)
        {
            if (estabelecimento != null)
            {
                var intent = new Intent(this, typeof(HotSiteActivity));
                NavigateApp.PutExtra(intent, "ResultadoDaBuscaPorEstabalecimentosActivity.EstabelecimentoPesquisado", estabelecimento);
                NavigateApp.ToIntent(this, intent);
                // Stores the id and row so that OnResume can ask for fresh data when the user
                // comes back from the hot site.
                SalvarSharedPreferences(estabelecimento.Id, position);
            }
            else
            {
                DeviceApp.ToastShow("Estabelecimento pesquisado é inválido.", ToastLength.Short);
            }
        }

        private void MarcarOuDesmarcarEstabelecimentoFavorito(object sender, int e)
        {
            var empresa = (EstabelecimentoPesquisa)sender;
            // Sends the current favorite flag and the row, so that the presenter can toggle the
            // flag and later redraw the row through DesmarcarCheckDeFavorito.
            _iResultadoDaBuscaPorEstabelecimentosPresenter.MarcarOuDesmarcarEstabelecimentoFavorito(empresa.Id, empresa.Favorito, e);
        }

        public void AbrirPopupCarregando()
        {
            // The work is sent to the UI thread through RunOnUiThread, so these methods can be
            // called from any thread, and an open and a close keep the order they were asked in.
            RunOnUiThread(delegate () {
                DeviceApp.ConfigStartLoading(progressDialog);
            });
        }

        public void FecharPopupCarregando()
        {
            RunOnUiThread(delegate () {
                progressDialog.Dismiss();
            });
        }

        public void DesmarcarCheckDeFavorito(int position)
        {
            // Rebinds the row from the data the adapter holds, redrawing its favorite check.
            _recyclerAdapter.NotifyItemChanged(position);
        }
        /// <summary>
        /// Implemented by this activity and called through MyEndlessRecyclerViewScrollListener.
        /// </summary>
        public interface IScrollListener
        {
            void OnScrolledToBottom();
            bool EndlessScrollEnabled();
        }

        /// <summary>
        /// Forwards both scroll callbacks to the listener passed in, which is this activity.
        /// </summary>
        public class MyEndlessRecyclerViewScrollListener : EndlessRecyclerViewScrollListener
        {
            private readonly IScrollListener _scrollListener;

            public MyEndlessRecyclerViewScrollListener(IScrollListener scrollListener)
            {
                _scrollListener = scrollListener;
            }
            public override void OnScrolledToBottom()
            {
                _scrollListener.OnScrolledToBottom();
            }
            public override bool EndlessScrollEnabled()
            {
                return _scrollListener.EndlessScrollEnabled();
            }
        }

        public void OnScrolledToBottom()
        {
            // The indicator is shown before the request; ConstroiEstabelecimentosPesquisados then
            // either appends the page or removes the indicator.
            _recyclerAdapter.ShowLoadingIndicator();
            _iResultadoDaBuscaPorEstabelecimentosPresenter.RecuperarMaisUmPaginaDeEstabelecimentos();
        }

        public bool EndlessScrollEnabled()
        {
            // While the adapter is refreshing, reaching the bottom does not ask for another page.
            return !_recyclerAdapter.IsRefreshing();
        }

        public void RemoverLoadDePaginacao()
        {
            _recyclerAdapter.RemoveLoadingIndicator();
        }

        /// <summary>
        /// Builds a new, empty adapter and scroll listener and rewires the row events, replacing
        /// the current list contents.
        /// </summary>
        public void ConstruirRecycle()
        {
            ConstruirRecyclerView();
        }

        public void ExibirMensagemEstabelecimentoNaoEncontrado()
        {
            DeviceApp.ToastShow("Nenhum estabelecimento ou serviço foi encontrado", ToastLength.Long);
        }

        /// <summary>
        /// Redraws the row saved in position with fresh data. A null establishment leaves the row
        /// as it is. The stored id is reset in either case, so the next OnResume reloads nothing.
        /// </summary>
        public void AtualizarEstabelecimento(Estabelecimento estabelecimento)
        {
            if(estabelecimento != null)
            {
                _recyclerAdapter.UpdateItem(estabelecimento, position);
            }
            ResetearSharedPreferences();
        }

        /// <summary>
        /// Writes id 0 and row 0, the values that OnResume reads as nothing to refresh.
        /// </summary>
        private void ResetearSharedPreferences()
        {
            SalvarSharedPreferences(0, 0);
        }
    }
}
