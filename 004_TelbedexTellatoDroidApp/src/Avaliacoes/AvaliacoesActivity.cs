/*
 * Lets the user rate an establishment and, when opened from an appointment, mark the professionals
 * who served it as favourites. OnCreate reads the establishment id and an optional appointment id
 * from extras, and hands both to a presenter that does all the API work. The presenter calls back
 * into the public methods here to fill in the saved rating and the professionals, to show messages
 * and to toggle the loading dialog. The send button passes the current text and stars to the
 * presenter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Avaliacoes.Avaliar;
using Telbedex.Tellato.Droid.App.HotSite.Profissional;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.Avaliacoes
{
    /// <summary>
    /// The user's rating of an establishment: stars and a comment. Opened from an appointment, it
    /// also lists the professionals who served it, each with its favourite check.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AvaliacoesActivity : BaseActivity
    {
        private IAvaliarOhEstabelecimentoPresenter presenter;
        private RatingBar estrelas;
        private EditText comentario;
        private ProgressDialog progressDialog;

        protected override int LayoutResource => Resource.Layout.avaliacoes_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            // Convert.ToInt32 of a null string gives 0, so a missing establishment id becomes 0
            // rather than an exception.
            var idDoEstabelecimento = Convert.ToInt32(NavigateApp.GetExtra<string>(Intent, "MeusCompromissosDetallesActivity.IdDoEstabelecimento"));
            var idDoHorario = NavigateApp.GetExtra<string>(Intent, "MeusCompromissosDetallesActivity.IdDoHorario");
            // A missing appointment id becomes null, which marks a rating made from the
            // establishment's page.
            presenter = new AvaliarOhEstabelecimentoPresenter(this, idDoEstabelecimento, idDoHorario == null ? (int?)null : Convert.ToInt32(idDoHorario));
            estrelas = FindViewById<RatingBar>(Resource.Id.avaliacao_estrelas);
            comentario = FindViewById<EditText>(Resource.Id.avaliacao_comentario);
            comentario.Hint = Mensagens.Hotsite.TextoPadraoDosComentariosDaAvaliacao;
            // The stars are truncated to a whole number; for example, a rating of 3.5 is sent as
            // 3.
            FindViewById<Button>(Resource.Id.avaliacao_enviar).Click += (s, e) => presenter.SalvarAvaliacaoDoEstabelecimento(comentario.Text, (int)estrelas.Rating);
            // Loads any earlier rating so that the stars and comment start filled in.
            presenter.RecuperarAhAvaliacaoDoEstabelecimento(idDoEstabelecimento);
            // Professionals are loaded only for a rating tied to an appointment.
            if (idDoHorario != null)
                presenter.ObterInformacoesParaAvaliacao(idDoEstabelecimento, new List<int> { Convert.ToInt32(idDoHorario) });
        }

        /// <summary>
        /// Each row's favourite check calls the presenter's toggle, and errors from it are shown
        /// through ExibirMensagem.
        /// </summary>
        public void ExibirProfissionais(List<ProfissionalEstabelecimento> profissionais)
        {
            LinhasDeProfissionais.Preencher(this, FindViewById<LinearLayout>(Resource.Id.avaliacao_profissionais), profissionais,
                presenter.MarcarOuDesmarcarProfissionalFavorito, ExibirMensagem);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        /// <summary>
        /// Called by the presenter with a rating already saved, replacing whatever is on screen.
        /// </summary>
        public void ExibirAvaliacao(int numeroDeEstrelas, string texto)
        {
            estrelas.Rating = numeroDeEstrelas;
            comentario.Text = texto;
        }

        public void AbrirLoad() => progressDialog.ConfigStartLoading();

        public void FecharLoad() => progressDialog.Dismiss();

        public void ExibirMensagem(string mensagem) => mensagem.ToastShow(ToastLength.Long);
    }
}
