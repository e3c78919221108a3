/*
 * Shows an establishment's service packages. The presenter fetches them and then either has one
 * row built per package or writes a no-packages notice. Each row shows the name, the description,
 * the formatted price and an item list whose visibility a tap on the row toggles; the open state
 * is kept on the package object. The consultando flag, which the presenter sets around its
 * request, stops a second request from starting when the view is recreated while one is still
 * running.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.HotSite.Pacote
{
    /// <summary>
    /// The establishment's packages of services, or the text that it has none; tapping a package
    /// shows or hides its items.
    /// </summary>
    public class PacotesDoHotSiteFragment : Android.Support.V4.App.Fragment, IPacotesDoHotSiteFragment
    {
        private readonly int idDoEstabelecimento;
        private ProgressDialog progressDialog;
        private View view;
        /// <summary>
        /// True while a presenter request is running; changed only through ConsultandoApi.
        /// </summary>
        private bool consultando;

        public PacotesDoHotSiteFragment(int idDoEstabelecimento)
        {
            this.idDoEstabelecimento = idDoEstabelecimento;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.hotsite_pacotes, container, false);
            progressDialog = new ProgressDialog(Activity);
            // A view recreated during a running request starts no new one; that request's
            // callbacks use the view field, so they write into the newest view.
            if (!consultando)
                new PacotesDoHotSitePresenter(this).RecuperarPacotesPorEstabelecimento(idDoEstabelecimento);
            return view;
        }

        public void ConstruirListaDePacotesDoEstabelecimento(List<PacoteServicoEstabelecimento> list)
        {
            var lista = view.FindViewById<LinearLayout>(Resource.Id.hotsite_pacotes_lista);
            // Clears earlier rows so a rebuild does not add the packages twice.
            lista.RemoveAllViews();
            foreach (var pacote in list)
            {
                var linha = LayoutInflater.From(Context).Inflate(Resource.Layout.hotsite_item_pacote, lista, false);
                linha.FindViewById<TextView>(Resource.Id.hotsite_pacote_nome).Text = pacote.Nome;
                linha.FindViewById<TextView>(Resource.Id.hotsite_pacote_descricao).Text = pacote.Descricao;
                linha.FindViewById<TextView>(Resource.Id.hotsite_pacote_valor).Text = pacote.Valor.Formatar();
                var itens = linha.FindViewById<TextView>(Resource.Id.hotsite_pacote_itens);
                // One line per item; for example, quantity 2 of item A at value 10 gives "2x A -
                // 10". Unlike the package price, item values are not passed through Formatar.
                itens.Text = string.Join("\n", pacote.Itens.Select(item => $"{item.Quantidade}x {item.Nome} - {item.Valor}"));
                linha.Click += (s, e) =>
                {
                    // Each closure captures its own package and text view, so a tap flips only
                    // that row.
                    pacote.Expanded = !pacote.Expanded;
                    itens.Visibility = pacote.Expanded ? ViewStates.Visible : ViewStates.Gone;
                };
                lista.AddView(linha);
            }
        }

        public void ExibirMensagemDeNenhumPacoteEncontrado(string nenhumPacoteEncontrado)
        {
            var vazio = view.FindViewById<TextView>(Resource.Id.hotsite_pacotes_vazio);
            vazio.Text = nenhumPacoteEncontrado;
            vazio.Visibility = ViewStates.Visible;
        }

        public void ConsultandoApi(bool isConsulta)
        {
            consultando = isConsulta;
        }

        public void ExibirMensagem(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        public void AbrirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharLoad()
        {
            progressDialog.Dismiss();
        }
    }
}
