/*
 * Builds the professionals tab. The presenter fetches the list and calls back with it and with the
 * rate-professionals setting. Rows come from LinhasDeProfissionais, with the presenter's favourite
 * method as the check callback, and each row then gets its recommendations count by index. The
 * list is kept so AtualizarItem can reset a row's check from the model after a favourite attempt.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.HotSite.Profissional
{
    /// <summary>
    /// The establishment's professionals, each with its photo, its favourite check and, where
    /// professionals may be rated, its recommendations.
    /// </summary>
    public class ProfissionaisDoHotSiteFragment : Android.Support.V4.App.Fragment, IProfissionaisDoHotSiteFragment
    {
        private readonly int idDoEstabelecimento;
        private IProfissionaisDoHotSitePresenter presenter;
        /// <summary>
        /// Replaced by the list the presenter passes in, which is the presenter's own list, so
        /// Favorito changes the presenter makes show up here without another call.
        /// </summary>
        private List<ProfissionalEstabelecimento> profissionais = new List<ProfissionalEstabelecimento>();
        private View view;

        public ProfissionaisDoHotSiteFragment(int idDoEstabelecimento)
        {
            this.idDoEstabelecimento = idDoEstabelecimento;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.hotsite_profissionais, container, false);
            presenter = new ProfissionaisDoHotSitePresenter(this);
            presenter.RecuperarListaDeProfissionaisDoEstabelecimento(idDoEstabelecimento);
            return view;
        }

        public void ConstruirListaDeProfissionaisDoEstabelecimento(List<ProfissionalEstabelecimento> listaDeProfissionalEstabelecimento, bool permiteAvaliarProfissional)
        {
            profissionais = listaDeProfissionalEstabelecimento;
            var lista = view.FindViewById<LinearLayout>(Resource.Id.hotsite_profissionais_lista);
            LinhasDeProfissionais.Preencher(Context, lista, profissionais, presenter.MarcarOuDesmarcarProfissionalFavorito, ExibirErro);
            // Relies on Preencher having added exactly one child per professional in list order,
            // so child i belongs to professional i.
            for (var posicao = 0; posicao < profissionais.Count; posicao++)
                MeusCompromissosDetalhesActivity.ConstruirNumeroDeRecomendacoes(lista.GetChildAt(posicao).FindViewById<TextView>(Resource.Id.avaliacao_profissional_recomendacoes),
                    profissionais[posicao].Recomendacoes, profissionais[posicao].idProfissionalEstabelecimento, permiteAvaliarProfissional);
        }

        /// <summary>
        /// The row's check shows the professional's mark as it now stands.
        /// </summary>
        public void AtualizarItem(int position)
        {
            // position is the row index captured by Preencher, so it indexes both the child rows
            // and the list.
            var linha = view.FindViewById<LinearLayout>(Resource.Id.hotsite_profissionais_lista).GetChildAt(position);
            linha.FindViewById<CheckBox>(Resource.Id.avaliacao_profissional_favorito).Checked = profissionais[position].Favorito;
        }

        public void ExibirErro(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }
    }
}
