/*
 * Shows an establishment's page. The establishment arrives as an intent extra, either from the
 * search results or from the favourite places, and its id drives the ratings link, the presenter's
 * load of the page data, and every tab. The presenter calls back to set the title, the rating or
 * the text shown when there are too few ratings, the ratings button, and the tabs. The tabs are
 * built only when ConstruirAbas receives the establishment's settings. The photo carousel is
 * placed in its container at creation.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;
using Telbedex.Tellato.Droid.App.Avaliacoes;
using Telbedex.Tellato.Droid.App.HotSite.CarouselFotosEstabelecimento;
using Telbedex.Tellato.Droid.App.HotSite.Informacao;
using Telbedex.Tellato.Droid.App.HotSite.LocalizacaoEstabelecimento;
using Telbedex.Tellato.Droid.App.HotSite.Pacote;
using Telbedex.Tellato.Droid.App.HotSite.Profissional;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.ServicoDoEstabelecimento;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.HotSite
{
    /// <summary>
    /// An establishment's page: its name, its rating, sharing it, its photo carousel, and its tabs
    /// (services by category, packages, professionals, information, location).
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HotSiteActivity : BaseActivity, IHotSiteActivity
    {
        private IHotSitePresenter presenter;
        private ProgressDialog progressDialog;
        private EstabelecimentoPesquisa estabelecimento;

        protected override int LayoutResource => Resource.Layout.hotsite_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            // The search results key is tried first and then the favourites key. One of the two
            // has to be present, since the id is read from the result below.
            estabelecimento = NavigateApp.GetExtra<EstabelecimentoPesquisa>(Intent, "ResultadoDaBuscaPorEstabalecimentosActivity.EstabelecimentoPesquisado")
                              ?? NavigateApp.GetExtra<EstabelecimentoPesquisa>(Intent, "LugaresFavoritosFragment.EstabelecimentoPesquisado");
            presenter = new HotSitePresenter(this);
            FindViewById<Button>(Resource.Id.hotsite_avaliacoes).Click += (s, e) =>
            {
                var intent = new Intent(this, typeof(AvaliacoesActivity));
                // The ratings screen reads the id as a string under this key.
                NavigateApp.PutExtra(intent, "MeusCompromissosDetallesActivity.IdDoEstabelecimento", estabelecimento.Id.ToString());
                NavigateApp.ToIntent(this, intent);
            };
            FindViewById<Button>(Resource.Id.hotsite_compartilhar).Click += (s, e) =>
            {
                var intent = new Intent(Intent.ActionSend).SetType("text/plain");
                intent.PutExtra(Intent.ExtraText, presenter.ObterTextoParaEnviarAoCampartilhar());
                StartActivity(Intent.CreateChooser(intent, GetString(Resource.String.hotsite_compartilhar)));
            };
            // The page data load starts before the carousel is added, and its callbacks build the
            // tabs later.
            presenter.ObterDadosDoHotSiteEstabelecimento(estabelecimento.Id);
            // Replace puts the carousel in its container in place of whatever is already there.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.hotsite_carousel, new CarouselDeFotosDoEstabelecimentoFragment(estabelecimento)).Commit();
        }

        /// <summary>
        /// The Pacotes tab only for an establishment that has packages.
        /// </summary>
        public void ConstruirAbas(ConfiguracoesDoEstabelecimento configuracoes)
        {
            var paginas = FindViewById<ViewPager>(Resource.Id.hotsite_paginas);
            // The tab layout is linked before the adapter is set, and it takes the tab titles from
            // the adapter once the adapter is attached.
            FindViewById<TabLayout>(Resource.Id.hotsite_abas).SetupWithViewPager(paginas);
            var adapter = new MeusCompromissosPagesAdapter(SupportFragmentManager);
            adapter.AddFragment(new ServicoDoEstabelecimentoFragment(estabelecimento, configuracoes), "Serviços");
            // With packages, Pacotes is the second tab. Without them, Profissionais moves up to
            // second, so the tab positions depend on this setting.
            if (configuracoes.PossuiPacotes)
                adapter.AddFragment(new PacotesDoHotSiteFragment(estabelecimento.Id), "Pacotes");
            adapter.AddFragment(new ProfissionaisDoHotSiteFragment(estabelecimento.Id), "Profissionais");
            adapter.AddFragment(new InformacoesDoHotSiteFragment(estabelecimento.Id), "Informações");
            adapter.AddFragment(new LocalizacaoDoEstabelecimentoNoHotSiteFragment(estabelecimento.Id), "Localização");
            paginas.Adapter = adapter;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu item closes this screen.
            Finish();
            return true;
        }

        public void ExibirErro(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        public void ConstruirNomeDoEstabelecimentoNaToolBar(string nome)
        {
            toolbarTitle.Text = nome;
        }

        public void ConstruirBtnDeAvaliarEstabelecimento(string avaliacoes, int totalEstrelas)
        {
            // The rating is set from a whole number of stars.
            FindViewById<RatingBar>(Resource.Id.hotsite_estrelas).Rating = totalEstrelas;
            FindViewById<TextView>(Resource.Id.hotsite_qtde_avaliacoes).Text = avaliacoes;
        }

        public void ConstruirBtnDeSemAvaliacoesSuficientes(string semAvaliacoesSuficientes)
        {
            // Without enough ratings, the stars are hidden and the text takes their place.
            FindViewById<RatingBar>(Resource.Id.hotsite_estrelas).Visibility = ViewStates.Gone;
            FindViewById<TextView>(Resource.Id.hotsite_qtde_avaliacoes).Text = semAvaliacoesSuficientes;
        }

        public void AbrirViewDeCarregamento()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharViewDeCarregamento()
        {
            progressDialog.Dismiss();
        }

        public void OcultarBtnDeAvaliarEstabelecimento()
        {
            FindViewById<Button>(Resource.Id.hotsite_avaliacoes).Visibility = ViewStates.Gone;
        }

        public void ExibirBtnDeAvaliarEstabelecimento()
        {
            FindViewById<Button>(Resource.Id.hotsite_avaliacoes).Visibility = ViewStates.Visible;
        }
    }
}
