using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Droid.App.Avaliacoes;
using Telbedex.Tellato.Droid.HotSite.CarouselFotosEstabelecimento;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Fragment = Android.Support.V4.App.Fragment;

namespace Telbedex.Tellato.Droid.App.HotSite
{
    /// <summary>
    /// An establishment's page: its name, its rating, its photos, and sharing it.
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
            estabelecimento = NavigateApp.GetExtra<EstabelecimentoPesquisa>(Intent, "ResultadoDaBuscaPorEstabalecimentosActivity.EstabelecimentoPesquisado")
                              ?? NavigateApp.GetExtra<EstabelecimentoPesquisa>(Intent, "LugaresFavoritosFragment.EstabelecimentoPesquisado");
            presenter = new HotSitePresenter(this);
            FindViewById<Button>(Resource.Id.hotsite_avaliacoes).Click += (s, e) =>
            {
                var intent = new Intent(this, typeof(AvaliacoesActivity));
                NavigateApp.PutExtra(intent, "MeusCompromissosDetallesActivity.IdDoEstabelecimento", estabelecimento.Id.ToString());
                NavigateApp.ToIntent(this, intent);
            };
            FindViewById<Button>(Resource.Id.hotsite_compartilhar).Click += (s, e) =>
            {
                var intent = new Intent(Intent.ActionSend).SetType("text/plain");
                intent.PutExtra(Intent.ExtraText, presenter.ObterTextoParaEnviarAoCampartilhar());
                StartActivity(Intent.CreateChooser(intent, GetString(Resource.String.hotsite_compartilhar)));
            };
            presenter.ObterDadosDoHotSiteEstabelecimento(estabelecimento.Id);
            CarregarFotos();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        private async void CarregarFotos()
        {
            try
            {
                var fotos = (await new EstabelecimentosApiClient().ObterFotosDeEstabelecimento(estabelecimento.Id, TellatoApp.DimensaoBaseService.ObterValor())).ToList();
                var paginas = fotos.Select((foto, posicao) => (Fragment)new FotoDoCarouselDeFotosDoEstabelecimentoFragment(foto.Url, posicao, fotos.Count)).ToList();
                FindViewById<ViewPager>(Resource.Id.hotsite_fotos).Adapter = new FotosAdapter(SupportFragmentManager, paginas);
            }
            catch (Exception)
            {
                ExibirErro(Mensagens.ErroGenerico);
            }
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
            FindViewById<RatingBar>(Resource.Id.hotsite_estrelas).Rating = totalEstrelas;
            FindViewById<TextView>(Resource.Id.hotsite_qtde_avaliacoes).Text = avaliacoes;
        }

        public void ConstruirBtnDeSemAvaliacoesSuficientes(string semAvaliacoesSuficientes)
        {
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

        private class FotosAdapter : FragmentPagerAdapter
        {
            private readonly List<Fragment> paginas;

            public FotosAdapter(Android.Support.V4.App.FragmentManager manager, List<Fragment> paginas) : base(manager)
            {
                this.paginas = paginas;
            }

            public override int Count => paginas.Count;

            public override Fragment GetItem(int position) => paginas[position];
        }
    }
}
