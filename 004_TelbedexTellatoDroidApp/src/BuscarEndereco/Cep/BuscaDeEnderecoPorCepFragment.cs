/*
 * CEP tab of the address search. It inflates its layout, creates a BuscaDeEnderecoPorCepPresenter
 * bound to itself, and wires a masked CEP field whose length enables the search button. A click
 * passes the typed text to the presenter, which reports back through ExibirErro, ExibirMensagem,
 * the loading methods and NavegarParaResultadoDaBuscaPorEndereco. Those callbacks use the progress
 * dialog made in OnCreateView, so they depend on the view having been created. The keyboard
 * follows the tab: it is shown when this page becomes current in the pager and hidden when it
 * stops being current.
 */
using System;
using Android.App;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.App.BuscarEndereco.Cep;
using Android.Support.Design.Widget;
using Plugin.CurrentActivity;
using Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco;
using Telbedex.Tellato.Ufs;
using Android.Text;
using Android.Util;

namespace Telbedex.Tellato.Droid.App.BuscarEndereco.Cep
{
    public class BuscaDeEnderecoPorCepFragment : ViewWithValidationHelperFragment,IBuscaDeEnderecoPorCepFragment
    {
        private IBuscaDeEnderecoPorCepPresenter iBuscaDeEnderecoPorCepPresenter;
        private ProgressDialog progressDialog;
        private Button botaoBuscar;

        private View cepDeBuscarEndereco;
        private EditText textoCep;
        private TextInputLayout cepLabel;
        private ViewGroup _container;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _container = container;
            // Inflated with no parent, so the root gets no layout parameters from the container;
            // the fragment manager attaches the returned view.
            cepDeBuscarEndereco = inflater.Inflate(Resource.Layout.FragmentBuscarEnderecoPorCep, null);
            iBuscaDeEnderecoPorCepPresenter = new BuscaDeEnderecoPorCepPresenter(this);
            progressDialog = new ProgressDialog(Activity);

            MapearElementosdaView();

            return cepDeBuscarEndereco;
        }

        /// <summary>
        /// FragmentPagerAdapter calls this as the current page changes, and it serves here as the
        /// signal that the CEP tab became, or stopped being, the visible one.
        /// </summary>
        public override void SetMenuVisibility(bool menuVisible)
        {
            base.SetMenuVisibility(menuVisible);
            if (menuVisible)
            {
                DeviceApp.ShowKeyboardFragment(this,cepDeBuscarEndereco);
            }
            else
            {
                DeviceApp.HideKeyboardFragment(this, cepDeBuscarEndereco);
            }
        }

        private void MapearElementosdaView()
        {
            ConstruirCampoDeCep();
            ConstruirBtnDeBuscarCep();
        }

        private void ConstruirCampoDeCep()
        {
            cepLabel = cepDeBuscarEndereco.FindViewById<TextInputLayout>(Resource.Id.BuscarEnderecoPorCepTextInputLayoutWidget41);

            textoCep = cepDeBuscarEndereco.FindViewById<EditText>(Resource.Id.cepBuscaEndereco);
            // Re-evaluates the button's enabled state on each text change.
            textoCep.TextChanged += HabilitarBotaoBuscar;
            textoCep.AplicarMascara(Mascaras.CEP);
        }

        private void ConstruirBtnDeBuscarCep()
        {
            botaoBuscar = cepDeBuscarEndereco.FindViewById<Button>(Resource.Id.BtnBuscarEnderecoPorCep);
            // Sets the initial enabled state from the current text, since TextChanged fires only
            // on later edits.
            HabilitarBotaoBuscar();
            botaoBuscar.Click += delegate { OnClickBuscarCep(); };
        }

        private void OnClickBuscarCep()
        {
            // Only an empty field is rejected here; any other content is left for the presenter to
            // judge.
            if (!string.IsNullOrEmpty(textoCep.Text))
            {
                iBuscaDeEnderecoPorCepPresenter.BuscarPorCep(textoCep.Text);
            }
            else
            {
                ExibirErro("Informe o CEP a ser pesquisado.");
            }
        }

        /// <summary>
        /// Also dismisses the loading dialog, so an error raised mid-request does not leave it
        /// open; ExibirMensagem does not dismiss it.
        /// </summary>
        public void ExibirErro(string mensagem)
        {
            Toast.MakeText(Context, mensagem, ToastLength.Short).Show();
            FinalizarLoading();
        }

        public void ExibirMensagem(string mensagem)
        {
            Toast.MakeText(Context, mensagem, ToastLength.Short).Show();
        }

        /// <summary>
        /// The defaults let this run both as the TextChanged handler and as a plain call. More than
        /// 8 characters enables the button: 9 enables it, while 8 keeps it disabled.
        /// </summary>
        private void HabilitarBotaoBuscar(Object sender = null, TextChangedEventArgs e = null)
        {
            if (textoCep.Length() > 8)
            {
                botaoBuscar.Enabled = true;
            }
            else
            {
                botaoBuscar.Enabled = false;
            }
        }

        public void NavegarParaResultadoDaBuscaPorEndereco()
        {
            FinalizarLoading();
            NavigateApp.FragmentToActivity(this, new ResultadoPesquisaPorEnderecoActivity());
        }

        /// <summary>
        /// Both methods act on the same dialog, so every start needs a matching finish from the
        /// presenter or from ExibirErro.
        /// </summary>
        public void InicializarLoading() => DeviceApp.ConfigStartLoading(progressDialog);
        public void FinalizarLoading() => progressDialog.Dismiss();

       
    }
}
