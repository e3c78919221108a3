using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Avaliacoes.Avaliar;
using Telbedex.Tellato.Droid.Extensions;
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
            var idDoEstabelecimento = Convert.ToInt32(NavigateApp.GetExtra<string>(Intent, "MeusCompromissosDetallesActivity.IdDoEstabelecimento"));
            var idDoHorario = NavigateApp.GetExtra<string>(Intent, "MeusCompromissosDetallesActivity.IdDoHorario");
            presenter = new AvaliarOhEstabelecimentoPresenter(this, idDoEstabelecimento, idDoHorario == null ? (int?)null : Convert.ToInt32(idDoHorario));
            estrelas = FindViewById<RatingBar>(Resource.Id.avaliacao_estrelas);
            comentario = FindViewById<EditText>(Resource.Id.avaliacao_comentario);
            comentario.Hint = Mensagens.Hotsite.TextoPadraoDosComentariosDaAvaliacao;
            FindViewById<Button>(Resource.Id.avaliacao_enviar).Click += (s, e) => presenter.SalvarAvaliacaoDoEstabelecimento(comentario.Text, (int)estrelas.Rating);
            presenter.RecuperarAhAvaliacaoDoEstabelecimento(idDoEstabelecimento);
            if (idDoHorario != null)
                presenter.ObterInformacoesParaAvaliacao(idDoEstabelecimento, new List<int> { Convert.ToInt32(idDoHorario) });
        }

        public void ExibirProfissionais(List<ProfissionalEstabelecimento> profissionais)
        {
            var lista = FindViewById<LinearLayout>(Resource.Id.avaliacao_profissionais);
            lista.RemoveAllViews();
            for (var posicao = 0; posicao < profissionais.Count; posicao++)
            {
                var profissional = profissionais[posicao];
                var linha = LayoutInflater.Inflate(Resource.Layout.avaliacao_item_profissional, lista, false);
                linha.FindViewById<TextView>(Resource.Id.avaliacao_profissional_nome).Text = profissional.Nome;
                linha.FindViewById<ImageView>(Resource.Id.avaliacao_profissional_foto).CarregarImagemDeUrl(profissional.UrlFoto, this, Resource.Drawable.avatar_profissional);
                var favorito = linha.FindViewById<CheckBox>(Resource.Id.avaliacao_profissional_favorito);
                favorito.Checked = profissional.Favorito;
                var posicaoDaLinha = posicao;
                favorito.Click += async (s, e) =>
                {
                    try
                    {
                        await presenter.MarcarOuDesmarcarEstabelecimentoFavorito(profissional.idProfissionalEstabelecimento, favorito.Checked, posicaoDaLinha);
                    }
                    catch (Exception)
                    {
                        favorito.Checked = !favorito.Checked;
                        ExibirMensagem(Mensagens.ErroGenerico);
                    }
                };
                lista.AddView(linha);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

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
