/*
 * Runs the main screen. It fills the list of service categories from the presenter, builds a
 * three-page carousel, and offers a text search, a search near the device's position, and a title
 * tap that opens the address search. A local broadcast on sign-in or sign-out rebuilds the
 * carousel and the menu; the receiver is registered in OnCreate and removed in OnDestroy. Both
 * searches end in IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm. The text
 * search calls it directly, and the presenter calls it after it sets the device's position as the
 * place to search.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Droid.App.BuscarEndereco;
using Telbedex.Tellato.Droid.App.FormasDePagamento;
using Telbedex.Tellato.Droid.App.Home.Favoritos;
using Telbedex.Tellato.Droid.App.Login;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.PontosDeFidelidade;
using Telbedex.Tellato.Droid.Home.Carousel;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Servicos;

namespace Telbedex.Tellato.Droid.App.Home
{
    /// <summary>
    /// The hub of the app: the categories of services, the search by text or near the user, the
    /// carousel, and the way to the other screens through the options menu.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeActivity : BaseBuscandoEmActivity, IHomeActivity
    {
        private IHomePresenter presenter;
        private ProgressDialog progressDialog;
        private EditText textoPesquisa;
        /// <summary>
        /// Text of the last text search, passed on to the results screen. It is cleared for a
        /// search near the device so that no old text goes along.
        /// </summary>
        private string textoPesquisado;
        /// <summary>
        /// Kept so the same receiver can be unregistered in OnDestroy.
        /// </summary>
        private ReceptorDeLoginOuLogout receptorDeLogin;

        protected override int LayoutResource => Resource.Layout.home_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            presenter = new HomePresenter(this);
            progressDialog = new ProgressDialog(this);
            textoPesquisa = FindViewById<EditText>(Resource.Id.home_texto_pesquisa);

            FindViewById<Button>(Resource.Id.home_botao_pesquisar).Click += (s, e) => Pesquisar();
            FindViewById<Button>(Resource.Id.home_botao_perto_de_mim).Click += (s, e) => BuscarPertoDeMim();
            MontarCarousel();
            toolbarTitle.Click += (s, e) => StartActivity(new Intent(this, typeof(BuscarEnderecoActivity)));

            // Signing in or out changes the carousel's first page (the last service) and the menu.
            receptorDeLogin = new ReceptorDeLoginOuLogout(() =>
            {
                MontarCarousel();
                InvalidateOptionsMenu();
            });
            // Registered with the local broadcast manager, so only broadcasts sent inside the app
            // with this action reach it.
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(receptorDeLogin, new IntentFilter(EventosGlobais.LoginOuLogoutRealizado));

            // The presenter shows the categories' spinner, fills the list, and hides the spinner
            // again, or shows a message if the load fails.
            presenter.ObterCategoriasDeServicos();
        }

        private void MontarCarousel()
        {
            // Each call makes a new adapter with new page fragments, so a rebuild after signing in
            // or out shows the pages for the current state.
            var adapter = new MeusCompromissosPagesAdapter(SupportFragmentManager);
            adapter.AddFragment(new CarouselItem01Fragment(), string.Empty);
            adapter.AddFragment(new CarouselItem02Fragment(), string.Empty);
            adapter.AddFragment(new CarouselItem03Fragment(), string.Empty);
            FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.home_carousel).Adapter = adapter;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The menu is rebuilt on every resume, since the user may have signed in or out on
            // another screen.
            InvalidateOptionsMenu();

            // The tour has just ended: the first thing to do is to choose where to search.
            if (MainApplication.FromTutorial)
            {
                // The flag is cleared first, so the message appears only once after the tour.
                MainApplication.FromTutorial = false;
                if (!PossuiLocalSelecionado())
                    ExibirMensagem(Mensagens.NaoPossuiLocalSelecionado);
            }
        }

        protected override void OnDestroy()
        {
            LocalBroadcastManager.GetInstance(this).UnregisterReceiver(receptorDeLogin);
            base.OnDestroy();
        }

        /// <summary>
        /// The way to the other screens: the account's entries follow whether the user is signed
        /// in, and the payment and loyalty entries also follow this build's theme.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.home_menu, menu);
            // Read once, so every entry below follows the same state.
            var logado = Usuario.Usuario.Logado;
            menu.FindItem(Resource.Id.menu_entrar).SetVisible(!logado);
            menu.FindItem(Resource.Id.menu_perfil).SetVisible(logado);
            menu.FindItem(Resource.Id.menu_notificacoes).SetVisible(logado);
            menu.FindItem(Resource.Id.menu_sair).SetVisible(logado);
            // The payment and loyalty entries need both a signed-in user and the theme's switch,
            // so a guest never sees them.
            menu.FindItem(Resource.Id.menu_carteira).SetVisible(logado && MainApplication.AppTheme.ExibeOpcaoPagamentoOnline);
            menu.FindItem(Resource.Id.menu_pontos).SetVisible(logado && MainApplication.AppTheme.ExibeOpcaoProgramaDeFidelidade);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_entrar:
                    StartActivity(new Intent(this, typeof(LoginActivity)));
                    return true;
                case Resource.Id.menu_perfil:
                    StartActivity(new Intent(this, typeof(Perfil.PerfilActivity)));
                    return true;
                case Resource.Id.menu_compromissos:
                    StartActivity(new Intent(this, typeof(MeusCompromissosActivity)));
                    return true;
                case Resource.Id.menu_favoritos:
                    if (Usuario.Usuario.Logado)
                        StartActivity(new Intent(this, typeof(FavoritosActivity)));
                    else
                    {
                        // Signing in lands on the favourites.
                        var login = new Intent(this, typeof(LoginActivity));
                        NavigateApp.PutExtra(login, "LoginActivity.IrParaFavoritos", "sim");
                        StartActivity(login);
                    }
                    return true;
                case Resource.Id.menu_carteira:
                    StartActivity(new Intent(this, typeof(FormasDePagamentoActivity)));
                    return true;
                case Resource.Id.menu_pontos:
                    StartActivity(new Intent(this, typeof(PontosDeFidelidadeActivity)));
                    return true;
                case Resource.Id.menu_notificacoes:
                    StartActivity(new Intent(this, typeof(Notificacoes.ListarNotificacoesActivity)));
                    return true;
                case Resource.Id.menu_sair:
                    // After signing out, the menu is rebuilt so the guest entries show.
                    Usuario.Usuario.Logout();
                    ExibirMensagem(Mensagens.Main.LogoutRealizadoComSucesso);
                    InvalidateOptionsMenu();
                    return true;
            }
            // Any item not handled above goes to the base class.
            return base.OnOptionsItemSelected(item);
        }

        private void Pesquisar()
        {
            // The text is trimmed before the check, so "  ab " counts as two letters and is
            // refused. Null text stays null and is refused as well.
            var texto = textoPesquisa.Text?.Trim();
            if (string.IsNullOrEmpty(texto) || texto.Length < 3)
            {
                ExibirMensagem(Mensagens.HomeTab.NenhumTextoDigitadoNaBusca);
                return;
            }

            textoPesquisado = texto;
            // This path leaves the selected place to search as it is; only the search near the
            // device changes it.
            IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm();
        }

        /// <summary>
        /// Searches around the device's last known position, when the location permission allows.
        /// </summary>
        private void BuscarPertoDeMim()
        {
            // Without the fine location permission, or without a last GPS fix, the position is
            // null and a message is shown. No new fix is requested here.
            var posicao = ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
                ? ((LocationManager)GetSystemService(LocationService))?.GetLastKnownLocation(LocationManager.GpsProvider)
                : null;
            if (posicao == null)
            {
                ExibirMensagem(Mensagens.NaoFoiPossivelIdentificarALocalizacao);
                return;
            }

            // Cleared so the results screen searches by place only, without an older text.
            textoPesquisado = null;
            // The presenter saves this point as the place to search, labelled with the "my
            // location" string, then calls back to open the results.
            presenter.BuscarEndereco(GetString(Resource.String.home_minha_localizacao), posicao.Latitude, posicao.Longitude);
        }

        public void CarregaListaDeCategoriasDeServico(List<CategoriaServicoBusca> listaDeCategoriasDeServicos)
        {
            var lista = FindViewById<LinearLayout>(Resource.Id.home_lista_categorias);
            // Old rows are removed first, so a second load does not repeat the categories.
            lista.RemoveAllViews();
            foreach (var categoria in listaDeCategoriasDeServicos)
            {
                var item = LayoutInflater.Inflate(Resource.Layout.home_item_categoria, lista, false);
                item.FindViewById<TextView>(Resource.Id.home_categoria_nome).Text = categoria.Nome;
                // Each row's handler captures its own category, so a tap opens the results for
                // that id.
                item.Click += (s, e) => IrParaResultadoDaBuscaPorCategoria(categoria.Id);
                lista.AddView(item);
            }
        }

        private void IrParaResultadoDaBuscaPorCategoria(int idCategoria)
        {
            var intent = new Intent(this, typeof(ResultadoDaBuscaPorEstabelecimentos.ResultadoDaBuscaPorEstabalecimentosActivity));
            // The category id travels as a string extra.
            NavigateApp.PutExtra(intent, "CategoriaDeServicoFragment.IdCategoriaDeServicoSelecionada", idCategoria.ToString());
            NavigateApp.ToIntent(this, intent);
        }

        public void IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm()
        {
            SetTextEnderecoDeBuscarEm();
            var intent = new Intent(this, typeof(ResultadoDaBuscaPorEstabelecimentos.ResultadoDaBuscaPorEstabalecimentosActivity));
            // The text extra is sent only for a text search. After a search near the device,
            // textoPesquisado is null and no extra is added.
            if (!string.IsNullOrEmpty(textoPesquisado))
                NavigateApp.PutExtra(intent, "HomeActivity.TextoPesquisado", textoPesquisado);
            NavigateApp.ToIntent(this, intent);
        }

        public void ExibirLoadCategoriaDeServico()
        {
            FindViewById<ProgressBar>(Resource.Id.home_load_categorias).Visibility = ViewStates.Visible;
        }

        public void OcultarLoadCategoriaDeServico()
        {
            FindViewById<ProgressBar>(Resource.Id.home_load_categorias).Visibility = ViewStates.Gone;
        }

        public void ExibirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        public void OcultarLoad()
        {
            progressDialog.Dismiss();
        }

        public void ExibirMensagem(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        /// <summary>
        /// Turns any broadcast it receives into a call of the given action, whatever the intent
        /// holds.
        /// </summary>
        private class ReceptorDeLoginOuLogout : BroadcastReceiver
        {
            private readonly System.Action aoReceber;

            public ReceptorDeLoginOuLogout(System.Action aoReceber)
            {
                this.aoReceber = aoReceber;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                aoReceber();
            }
        }
    }
}
