/*
 * Shows an establishment's location tab. The presenter fetches the establishment, hands back its
 * name and address, and then asks for the map, which loads asynchronously and calls OnMapReady.
 * That callback reads the position and name kept in fields, so RetornarDadosEstabelecimento has to
 * run before MostrarEstabelecimentoNoMapa for the marker to get a title. The ride button asks the
 * presenter for a link, passing whether the ride app is missing, and the presenter opens the
 * resulting URL through a view intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.HotSite.LocalizacaoEstabelecimento
{
    /// <summary>
    /// The establishment on a map, its address, and the ride link.
    /// </summary>
    public class LocalizacaoDoEstabelecimentoNoHotSiteFragment : Android.Support.V4.App.Fragment, ILocalizacaoDoEstabelecimentoNoHotSiteFragment, IOnMapReadyCallback
    {
        private readonly int idDoEstabelecimento;
        private ILocalizacaoDoEstabelecimentoNoHotSitePresenter presenter;
        private ProgressDialog progressDialog;
        private View view;
        /// <summary>
        /// Set in MostrarEstabelecimentoNoMapa and read only when the map becomes ready.
        /// </summary>
        private LatLng posicao;
        private string nome;

        public LocalizacaoDoEstabelecimentoNoHotSiteFragment(int idDoEstabelecimento)
        {
            this.idDoEstabelecimento = idDoEstabelecimento;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.hotsite_localizacao, container, false);
            progressDialog = new ProgressDialog(Activity);
            // A MapView has to receive OnCreate with the saved state before it can draw; the map
            // itself is requested later, once the coordinates are known.
            view.FindViewById<MapView>(Resource.Id.hotsite_mapa).OnCreate(savedInstanceState);
            presenter = new LocalizacaoDoEstabelecimentoNoHotSitePresenter(this);
            // The handler reads the presenter field at click time; the field is assigned above,
            // before any click can happen.
            view.FindViewById<Button>(Resource.Id.hotsite_como_chegar_uber).Click += (s, e) => presenter.ConstruirUrlUber(MeusCompromissosDetalhesActivity.UberNaoInstalado(Context));
            presenter.DefinirLocalizacaoEstabelecimento(idDoEstabelecimento);
            return view;
        }

        public void MostrarEstabelecimentoNoMapa(double latitude, double longitude)
        {
            posicao = new LatLng(latitude, longitude);
            view.FindViewById<MapView>(Resource.Id.hotsite_mapa).GetMapAsync(this);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // Zoom 16 puts the camera close on the stored position, and the marker is titled with
            // the name stored earlier.
            googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(posicao, 16));
            googleMap.AddMarker(new MarkerOptions().SetPosition(posicao).SetTitle(nome));
        }

        public void AbrirUrlNoNavegador(string urlString)
        {
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(urlString)));
        }

        public void RetornarDadosEstabelecimento(double latitude, double longitude, string nome, string endereco)
        {
            // Kept for the marker title, since the map becomes ready only after this call.
            this.nome = nome;
            view.FindViewById<TextView>(Resource.Id.hotsite_localizacao_endereco).Text = endereco;
        }

        public void AbrirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharLoad()
        {
            progressDialog.Dismiss();
        }

        public void ExibirMensagem(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        public void OcultarContenedor()
        {
            view.Visibility = ViewStates.Gone;
        }

        public void MostrarContenedor()
        {
            view.Visibility = ViewStates.Visible;
        }
    }
}
