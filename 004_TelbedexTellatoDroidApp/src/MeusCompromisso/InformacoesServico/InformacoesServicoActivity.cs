/*
 * Shows the name, photo and description of one establishment service. The service id comes from
 * the launching intent. The activity creates its loading dialog and presenter, sets up a toolbar
 * with only a close button, and then asks the presenter for the service details. The presenter
 * calls back through the view interface to open and close the loading dialog, show messages, or
 * fill the three fields.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.InformacoesServico
{
    /// <summary>
    /// SingleTop reuses an instance already on top instead of stacking a second one. The screen is
    /// locked to portrait.
    /// </summary>
    [Activity(Label = "", LaunchMode = Android.Content.PM.LaunchMode.SingleTop,
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class InformacoesServicoActivity : BaseActivity, IInformacoesServicoActivity
    {
        private ProgressDialog _progressDialog;
		private IInformacoesServicoPresenter _iInformacoesServicoPresenter;

		protected override int LayoutResource => Resource.Layout.meus_compromissos_tela_pequena;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			_progressDialog = new ProgressDialog(this);
			// The dialog and presenter must exist before `ObterInformacoesDoServico` runs, because
			// the presenter opens the dialog right away.
			_iInformacoesServicoPresenter = new InformacoesServicoPresenter(this);

			SobrescrevendoAhToolbar();
			ObterInformacoesDoServico();
		}

		private void ObterInformacoesDoServico()
		{
			// The id travels as a string under a key prefixed with the details activity's name. A
			// missing extra converts to 0, and non-numeric text throws a FormatException here.
			var idServicoEstabelecimento = Convert.ToInt32(NavigateApp.GetExtra<string>(Intent, "MeusCompromissosDetalhesActivity.IdDoServicoEstabelecimento"));

			_iInformacoesServicoPresenter.ObterInformacoesDoServico(idServicoEstabelecimento);
		}

		/// <summary>
		/// The home/up arrow is turned off. Closing is left to the `fechar_servico` image, which
		/// finishes the activity.
		/// </summary>
		private void SobrescrevendoAhToolbar()
		{
			if (toolbar != null)
			{
				SupportActionBar.SetHomeButtonEnabled(false);
				SupportActionBar.SetDisplayHomeAsUpEnabled(false);

				toolbarTitle.SetText(Resource.String.informacoes_servico_page_title);
				var close = FindViewById<ImageView>(Resource.Id.fechar_servico);
				close.Click -= FecharActivity;
				close.Click += FecharActivity;
			}
		} 

		private void FecharActivity(object obj, EventArgs e)
		{
			this.Finish();
		}

		public void FecharLoad()
		{
			_progressDialog.Dismiss();
		}

		public void AbrirLoad()
		{
			DeviceApp.ConfigStartLoading(_progressDialog);
		}

		public void ExibirMensagem(string message)
		{
			Toast.MakeText(this, message, ToastLength.Short).Show();
		}

		public void InserirInformacoesDoServico(string nome, string urlFotoPrincipal, string descricao)
		{
			FindViewById<TextView>(Resource.Id.nomeServico).Text = nome;

			var imagemDoServico = FindViewById<ImageView>(Resource.Id.imagemServico);
			DefineImagemVindaDaUrl(imagemDoServico, urlFotoPrincipal);

			FindViewById<TextView>(Resource.Id.descricaoServico).Text = descricao;
		}

		private void DefineImagemVindaDaUrl(ImageView imagemDoServico, string urlFoto)
		{
			// Loads the photo with this activity as context and the `ico_usuario` drawable as the
			// fallback argument.
			imagemDoServico.CarregarImagemDeUrl(urlFoto, this, null, Resource.Drawable.ico_usuario, false);
		}

    }
}
