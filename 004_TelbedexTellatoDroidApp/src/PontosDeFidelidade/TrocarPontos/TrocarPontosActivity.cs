/*
 * Shows one establishment's loyalty details above three tabs for services, products and history.
 * The establishment arrives as an intent extra written by the list screen. SetupTab reads it,
 * creates the three fragments with it and attaches them to a ViewPager, and the TabLayout takes
 * its tabs from that pager. PreencherHeader then finds the header views and fills in photo, name,
 * distance, balance, exchange days and expiring points from the same object.
 * TrocarPontosPagesAdapter keeps the fragments and their titles in two lists that share the same
 * indexes.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos;
using Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.ProgramaDeFidelidade.Extensions;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "", LaunchMode = LaunchMode.SingleTop)]
    public class TrocarPontosActivity : BaseActivity, ITrocarPontosActivity
    {
        ITrocarPontosPresenter _itrocarPontosPresenter;
        TabLayout tablayoutTrocarPontos;
        ProgressBar progressBar;
        /// <summary>
        /// Set only by GetIntent, from the intent extra; it stays null until SetupTab has run.
        /// </summary>
        EstabelecimentoComPontosFidelidade _informacoesEstabelecimento;
        ImageView imageView_Estabelecimento;
        TextView textView_nome_estabelecimento;
        TextView textview_Pontuacao;
        TextView textview_pontos_a_vencer;
        TextView textview_troca_disponivel;
        TextView textview_distancia;
        LinearLayout Linearlayout_localizacao,LinearLayout_Estabelecimento;
        ViewPager containerTrocarPontos;
        protected override int LayoutResource => Resource.Layout.activity_trocarpontos;
        /// <summary>
        /// Looks the pager up once and caches it, so SetupTab and ConstruirTabLayout work on the
        /// same instance whichever one calls first.
        /// </summary>
        ViewPager ObterContainerTrocarPontos()
        {
            if (containerTrocarPontos is null)
            {
                containerTrocarPontos = FindViewById<ViewPager>(Resource.Id.containerTrocarPontos);
            }
            return containerTrocarPontos;
        }
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this._itrocarPontosPresenter = new TrocarPontosPresenter(this);
            // Order matters: ConstruirTabLayout reads the intent extra into
            // _informacoesEstabelecimento and PreencherHeader dereferences it, so the header must
            // be filled after the tabs are built.
            CriarToolbar();      
            ConstruirTabLayout();
            PreencherHeader();
        }
        void PreencherHeader()
        {
            // The header views must be assigned before AtribuirDadosAoHeader writes to them.
            DeclararComponentesDaViewHeader();
            AtribuirDadosAoHeader(_informacoesEstabelecimento);
        }
        void AtribuirDadosAoHeader(EstabelecimentoComPontosFidelidade informacoesEstabelecimento)
        {
            DefineImagemVindaDaUrl(imageView_Estabelecimento, informacoesEstabelecimento.UrlFoto);
            textView_nome_estabelecimento.Text = informacoesEstabelecimento.Nome;
            textView_nome_estabelecimento.Visibility = ViewStates.Visible;
            ConstruirDistanciaDoEstabelecimento(informacoesEstabelecimento);
            // Same rule as the list row: only balances above 1 get "pontos"; 1 and 0 get "ponto".
            if (informacoesEstabelecimento.SaldoDePontos > 1)
            {
                textview_Pontuacao.Text = informacoesEstabelecimento.SaldoDePontos.ToString() + " pontos";
            }
            else
            {
                textview_Pontuacao.Text = informacoesEstabelecimento.SaldoDePontos.ToString() + " ponto";
            }
            MontarDiasDisponiveisParaTrocaDePontos(informacoesEstabelecimento.Disponibilidade);
            // With no points to expire, the line is removed from the layout. Otherwise it shows
            // text such as "2 pontos vencem em até 7 dias ".
            if (informacoesEstabelecimento.PontosAExpirar.Pontos > 0)
            {
                textview_pontos_a_vencer.Text = FormatarMensagemPontosAExpirar(informacoesEstabelecimento.PontosAExpirar.Pontos, informacoesEstabelecimento.PontosAExpirar.Dias);
            }
            else
            {
                textview_pontos_a_vencer.Visibility = ViewStates.Gone;
            }
        }
       
        /// <summary>
        /// Same rule as the list row, except that the fallback makes the location block Invisible
        /// rather than Gone, so it keeps its space in the header.
        /// </summary>
        void ConstruirDistanciaDoEstabelecimento(EstabelecimentoComPontosFidelidade estabelecimentoComPontosFidelidade)
        {
            var localizacao = Enderecos.Localizacao.Current;
            double? distancia = null;
            if (estabelecimentoComPontosFidelidade.Latitude.HasValue && estabelecimentoComPontosFidelidade.Longitude.HasValue)
            {
                if (localizacao.Latitude.HasValue && localizacao.Longitude.HasValue)
                {
                    distancia = GeoLocation.FromDegrees(localizacao.Latitude.Value, localizacao.Longitude.Value)
                                             .DistanceTo(GeoLocation.FromDegrees(estabelecimentoComPontosFidelidade.Latitude.Value, estabelecimentoComPontosFidelidade.Longitude.Value));
                    Linearlayout_localizacao.Visibility = ViewStates.Visible;
                    // The value is treated as kilometres: 3.14 prints as "A 3.1km", and 0.08
                    // becomes 80 and prints as "A 80m".
                    if (distancia >= 1)
                    {
                        textview_distancia.Text = string.Format("A {0:0.0}km", distancia);
                    }
                    else
                    {
                        textview_distancia.Text = string.Format("A {0}m", Convert.ToInt32(System.Math.Round((double)(distancia*1000))));
                    }
                    return;
                }
            }
            Linearlayout_localizacao.Visibility = ViewStates.Invisible;
            textview_distancia.Text = string.Empty;
        }
        /// <summary>
        /// Whether the exchange-days row is shown depends only on the DTO's ToString text being
        /// non-empty. The text itself comes from ObterTextoComDiasDaSemana, prefixed with "Troca
        /// disponível: ".
        /// </summary>
        void MontarDiasDisponiveisParaTrocaDePontos(DisponibilidadeDTO disponibilidade)
        {
            var LinearLayout_Troca_disponivel = FindViewById<LinearLayout>(Resource.Id.trocaDisponivel_Linear);
            if (!string.IsNullOrEmpty(disponibilidade.ToString()))
            {
                LinearLayout_Troca_disponivel.Visibility = ViewStates.Visible;
                string diasFormatados = "Troca disponível: "+disponibilidade.ObterTextoComDiasDaSemana();
                textview_troca_disponivel.Text = diasFormatados;
            }
            else
            {
                LinearLayout_Troca_disponivel.Visibility = ViewStates.Gone;
            }
        }
        string FormatarMensagemPontosAExpirar(int pontos, int dias)
        {
            var msgPontosAExpirar = pontos > 1 ? " pontos vencem em até " : " ponto vence em até ";
            var msgDiasParaExpirar = dias > 1 ? " dias " : " dia ";
            return pontos + msgPontosAExpirar + dias + msgDiasParaExpirar;
        }
        /// <summary>
        /// Same choice as in the list adapter, but with this activity passed as the context.
        /// </summary>
        void DefineImagemVindaDaUrl(ImageView imageView_Estabelecimento, string urlFoto)
        {
            if (urlFoto != null)
            {
                imageView_Estabelecimento.CarregarImagemDeUrl(urlFoto, this, Resource.Drawable.bg_padrao);
            }
            else
            {
                imageView_Estabelecimento.CarregarImagemDeUrl(urlFoto, this, Resource.Drawable.bg_padrao_agendamento);
            }
        }
        void DeclararComponentesDaViewHeader()
        {
            Linearlayout_localizacao = FindViewById<LinearLayout>(Resource.Id.linearlayout_localizacao);
            textview_distancia = FindViewById<TextView>(Resource.Id.textview_distancia);
            imageView_Estabelecimento = FindViewById<ImageView>(Resource.Id.imageView_Profissional);
            textView_nome_estabelecimento = FindViewById<TextView>(Resource.Id.textView_nome_estabelecimento);
            textview_Pontuacao = FindViewById<TextView>(Resource.Id.textview_Pontuacao);
            textview_pontos_a_vencer = FindViewById<TextView>(Resource.Id.textview_pontos_a_vencer);
            textview_troca_disponivel = FindViewById<TextView>(Resource.Id.textview_troca_disponivel);
        }
        /// <summary>
        /// SetupTab must run first: it sets the pager's adapter, and SetupWithViewPager builds the
        /// tabs from that adapter's page titles.
        /// </summary>
        void ConstruirTabLayout()
        {
            SetupTab();
            tablayoutTrocarPontos = FindViewById<TabLayout>(Resource.Id.tabLayout);
            tablayoutTrocarPontos.SetupWithViewPager(ObterContainerTrocarPontos());
        }
        /// <summary>
        /// The extra is read before the fragments are created so that each fragment receives the
        /// establishment; pages appear in the order they are added: Serviços, Produtos, Histórico.
        /// </summary>
        void SetupTab()
        {
            GetIntent();
            TrocarPontosPagesAdapter pagerAdapter = new TrocarPontosPagesAdapter(SupportFragmentManager);
            pagerAdapter.AddFragment(ServicosFragment.NewInstance(this._informacoesEstabelecimento), "Serviços");
            pagerAdapter.AddFragment(ProdutosFragment.NewInstance(this._informacoesEstabelecimento), "Produtos");
            pagerAdapter.AddFragment(HistoricoFragment.NewInstance(this._informacoesEstabelecimento), "Histórico");
            ObterContainerTrocarPontos().Adapter = pagerAdapter;
        }
        /// <summary>
        /// The key must match the one PontosDeFidelidadeActivity writes with NavigateApp.PutExtra.
        /// </summary>
        void GetIntent()
        {
            _informacoesEstabelecimento = this.Intent.GetExtra<EstabelecimentoComPontosFidelidade>("trocarPontosActivity.estabelecimento");
        }
        void CriarToolbar()
        {
            // toolbar and toolbarTitle are not declared in this class; they are assigned here, and
            // the title is set only when the layout has a toolbar.
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbarTitle);
                toolbarTitle.SetText(Resource.String.programaDeFidelidade_toolbar_titulo);
            }
        }
        /// <summary>
        /// Any menu item, including the up button, finishes this screen; returning true marks the
        /// item as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            Finish();
            return true;
        }
    }
    /// <summary>
    /// Feeds the ViewPager from fragments built in advance. GetItem and GetPageTitleFormatted use
    /// the same index into two lists that AddFragment fills together, so a page and its title stay
    /// matched as long as both are added through AddFragment.
    /// </summary>
    public class TrocarPontosPagesAdapter : Android.Support.V4.App.FragmentPagerAdapter
    {
        private List<Android.Support.V4.App.Fragment> listaDeFragments = new List<Android.Support.V4.App.Fragment>();
        private List<string> listaDeTitulosDasFragments = new List<string>();

        public TrocarPontosPagesAdapter(Android.Support.V4.App.FragmentManager manager) : base(manager)
        {

        }

        public override int Count => listaDeFragments.Count;

        /// <summary>
        /// Returns the stored instance instead of building a new one; an index at or above Count
        /// throws.
        /// </summary>
        public override Android.Support.V4.App.Fragment GetItem(int postion)
        {
            return listaDeFragments[postion];
        }
        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            // The title is wrapped in a Java string because the pager's title API returns an
            // ICharSequence.
            return new Java.Lang.String(listaDeTitulosDasFragments[position]);
        }
        public void AddFragment(Android.Support.V4.App.Fragment fragment, string title)
        {
            listaDeFragments.Add(fragment);
            listaDeTitulosDasFragments.Add(title);
        }
    }
}
