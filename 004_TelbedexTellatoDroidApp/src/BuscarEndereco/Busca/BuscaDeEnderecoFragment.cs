/*
 * Lets the user pick a place by state, then by city, with an optional street, and starts the
 * search. The fragment only draws and enables the controls; the presenter loads the lists, holds
 * the choices and decides where to navigate, calling back through the public methods. The controls
 * open in order: choosing a state disables the city and street controls and reloads the cities,
 * and choosing a city enables the street field. The search button first gives the presenter the
 * street text and then asks it to search.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.BuscarEndereco.Busca
{
    /// <summary>
    /// The "BUSCA" tab: the place is chosen by state, then city, and optionally a street.
    /// </summary>
    public class BuscaDeEnderecoFragment : Android.Support.V4.App.Fragment, IBuscaDeEnderecoFragment
    {
        private IBuscaDeEnderecoPresenter presenter;
        private Spinner ufs;
        private Spinner cidades;
        private EditText logradouro;
        private ProgressBar loading;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_busca_de_endereco, container, false);
            ufs = view.FindViewById<Spinner>(Resource.Id.busca_endereco_uf);
            cidades = view.FindViewById<Spinner>(Resource.Id.busca_endereco_cidade);
            logradouro = view.FindViewById<EditText>(Resource.Id.busca_endereco_logradouro);
            loading = view.FindViewById<ProgressBar>(Resource.Id.busca_endereco_loading);
            // Created after the controls are found, because the presenter's callbacks use them.
            presenter = new BuscaDeEnderecoPresenter(this);

            ufs.ItemSelected += (s, e) =>
            {
                // The selection is read back from the adapter by position, so the adapter has to
                // hold the current list.
                presenter.SetUfSelecionada(((Textos)ufs.Adapter).GetGenericItem(e.Position));
                // The city list is disabled while it reloads, and only
                // HabilitarEhDesabilitaSelectCidade can enable it again.
                HabilitarEhDesabilitaSelectCidade(false);
                HabilitarEhDesabilitaInputDeLogradouro(false);
                presenter.RecuperarListaDeCidadesPorUf();
            };
            cidades.ItemSelected += (s, e) =>
            {
                presenter.SetCidadeSelecionada(((Textos)cidades.Adapter).GetGenericItem(e.Position));
                // The street field opens once a city is chosen.
                HabilitarEhDesabilitaInputDeLogradouro(true);
            };
            view.FindViewById<Button>(Resource.Id.busca_endereco_buscar).Click += (s, e) =>
            {
                // The street is passed even when empty.
                presenter.SetLogradouroBuscado(logradouro.Text);
                presenter.BuscarEndereco();
            };

            // Both dependent controls start disabled, before the state list is loaded.
            HabilitarEhDesabilitaSelectCidade(false);
            HabilitarEhDesabilitaInputDeLogradouro(false);
            presenter.RecuperarListaDeUfs();
            return view;
        }

        public void ConstruirListaDeUfs(IList<string> listaDeUfs)
        {
            ufs.Adapter = new Textos(listaDeUfs.ToList());
        }

        public void ConstruirListaDeCidades(IList<string> listaDeCidades)
        {
            cidades.Adapter = new Textos(listaDeCidades.ToList());
        }

        public void HabilitarEhDesabilitaSelectCidade(bool controlador)
        {
            cidades.Enabled = controlador;
        }

        public void HabilitarEhDesabilitaInputDeLogradouro(bool controlador)
        {
            logradouro.Enabled = controlador;
        }

        public void ExibirErro(string message)
        {
            message.ToastShow(ToastLength.Long);
        }

        public void InicializarLoading()
        {
            loading.Visibility = ViewStates.Visible;
        }

        public void FinalizarLoading()
        {
            loading.Visibility = ViewStates.Gone;
        }

        public void NavegarParaResultadoDaBuscaPorEndereco()
        {
            // Opens the results by address.
            NavigateApp.FragmentToActivity(this, new ResultadoPesquisaPorEnderecoActivity());
        }

        public void NavegarParaResultadoDaBuscaPorEstabelecimentoEhAlterarTextoDoBuscarEm()
        {
            // Opens the results by establishment and closes the host activity, so Back does not
            // return to this search.
            NavigateApp.ToFragmentIntent(this, new Intent(Activity, typeof(ResultadoDaBuscaPorEstabalecimentosActivity)));
            Activity.Finish();
        }

        /// <summary>
        /// The rows of a drop-down list of texts.
        /// </summary>
        private class Textos : SpinnerAdapter<string>
        {
            public Textos(List<string> lista) : base(lista)
            {
            }

            /// <summary>
            /// Each row is a new plain TextView holding the item's text; the view passed in for
            /// reuse is ignored.
            /// </summary>
            protected override View SetView(int position, View view, ViewGroup viewGroup)
            {
                return new TextView(viewGroup.Context) { Text = GetGenericItem(position) };
            }
        }
    }
}
