/*
 * Shows one establishment's photos as the pages of a pager, with the favourite check above them.
 * The establishment comes in through the constructor. Creating the view sets the check from its
 * Favorito, wires the check to the presenter and asks for the photos, which come back through
 * ConstruirCarrosselDeFotos. The presenter clears the check when a mark cannot be kept.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.HotSite.CarouselFotosEstabelecimento;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.HotSite.CarouselFotosEstabelecimento
{
    /// <summary>
    /// The establishment's photos, a page each, with its favourite check.
    /// </summary>
    public class CarouselDeFotosDoEstabelecimentoFragment : Android.Support.V4.App.Fragment, ICarouselDeFotosDoEstabelecimentoFragment
    {
        private readonly EstabelecimentoPesquisa estabelecimento;
        private ICarouselDeFotosDoEstabelecimentoPresenter presenter;
        private ProgressDialog progressDialog;
        private View view;

        public CarouselDeFotosDoEstabelecimentoFragment(EstabelecimentoPesquisa estabelecimento)
        {
            this.estabelecimento = estabelecimento;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.hotsite_carousel_fotos, container, false);
            progressDialog = new ProgressDialog(Activity);
            presenter = new CarouselDeFotosDoEstabelecimentoPresenter(this);
            var favorito = view.FindViewById<CheckBox>(Resource.Id.hotsite_favorito);
            favorito.Checked = estabelecimento.Favorito;
            // The Checked value after the tap is the state that is sent: a tap that checks the box
            // marks, and a tap that clears it unmarks.
            favorito.Click += (s, e) => presenter.MarcarOuDesmarcarEstabelecimentoFavorito(estabelecimento.Id, favorito.Checked);
            presenter.ObterFotosDoEstabelecimento(estabelecimento.Id);
            return view;
        }

        public void ConstruirCarrosselDeFotos(IList<string> list)
        {
            // The child fragment manager is used because the page fragments live inside this
            // fragment.
            var adapter = new MeusCompromissosPagesAdapter(ChildFragmentManager);
            for (var posicao = 0; posicao < list.Count; posicao++)
                adapter.AddFragment(new FotoDoCarouselDeFotosDoEstabelecimentoFragment(list[posicao], posicao, list.Count), string.Empty);
            view.FindViewById<ViewPager>(Resource.Id.hotsite_fotos).Adapter = adapter;
        }

        public void ExibirErro(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        public void ErroAoObterFotosDoEstabelecimento(string message)
        {
            message.ToastShow(ToastLength.Long);
        }

        public void AbrirPopupCarregando()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharPopupCarregando()
        {
            progressDialog.Dismiss();
        }

        public void DesmarcarCheckDeFavorito()
        {
            // Looks the check up again in the kept layout. The presenter calls this to undo a
            // mark.
            view.FindViewById<CheckBox>(Resource.Id.hotsite_favorito).Checked = false;
        }
    }
}
