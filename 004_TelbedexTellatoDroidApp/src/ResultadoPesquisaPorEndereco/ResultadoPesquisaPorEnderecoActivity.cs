/*
 * Lists the addresses that a presenter gets for the pending street or CEP search, and lets the
 * user choose one. The presenter drives the screen: it opens and closes the loading popup, builds
 * the list and reports errors. After the choice is stored, it moves on to the establishment search
 * results.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.App.ResultadoPesquisaPorEndereco;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco
{
    /// <summary>
    /// The addresses found for the street or CEP searched; choosing one makes it the place to
    /// search in.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ResultadoPesquisaPorEnderecoActivity : BaseActivity, IResultadoPesquisaPorEnderecoActivity
    {
        private IResultadoPesquisaPorEnderecoPresenter presenter;
        private ProgressDialog progressDialog;

        protected override int LayoutResource => Resource.Layout.resultado_pesquisa_por_endereco_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            // The layout manager is set before the presenter is asked for results, so the list can
            // draw as soon as an adapter arrives.
            FindViewById<RecyclerView>(Resource.Id.resultado_endereco_lista).SetLayoutManager(new LinearLayoutManager(this));
            presenter = new ResultadoPesquisaPorEnderecoPresenter(this);
            // The presenter receives no query here; it works out what to look up on its own.
            presenter.RecuperarResultadoDaPesquisaPorTipoDeEndereco();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        public void ConstruirListaDeEnderecosPesquisados(IList<string> enderecos)
        {
            var adapter = new ResultadoPesquisaPorEnderecoRecyclerAdapter(enderecos);
            // The adapter reports a position, which indexes the same list it was built from.
            adapter.OnClickNoEndereco += (sender, posicao) => presenter.SetarEnderecoSelecionado(enderecos[posicao]);
            FindViewById<RecyclerView>(Resource.Id.resultado_endereco_lista).SetAdapter(adapter);
            // Building the list also closes the loading dialog, besides FecharPopupCarregando.
            progressDialog.Dismiss();
        }

        public void AbrirPopupCarregando()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharPopupCarregando()
        {
            progressDialog.Dismiss();
        }

        public void ExibirErro(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        public void IrParaResultadoDaBuscaPorEstabelecimentosEhAlterarTextoDoBuscarEm()
        {
            StartActivity(new Intent(this, typeof(ResultadoDaBuscaPorEstabalecimentosActivity)));
            // Finishing keeps the address list out of the back stack, so going back from the
            // results skips it.
            Finish();
        }
    }
}
