/*
 * Inflates an establishment's information tab and, once its view exists, starts the presenter that
 * fetches the data; the presenter then calls back one Construir method per section that has
 * content. Each section is a text view found by id in the inflated layout and is made visible only
 * when it is written, so a section that is never called keeps the layout's own visibility. List
 * sections get a label and are joined with commas, and opening hours go one per line. The
 * presenter switches the loading dialog and the container's visibility around its request.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.HotSite.Informacao
{
    /// <summary>
    /// The establishment's information: each section shows only when it has content.
    /// </summary>
    public class InformacoesDoHotSiteFragment : Android.Support.V4.App.Fragment, IInformacoesDoHotSiteFragment
    {
        private readonly int idDoEstabelecimento;
        private ProgressDialog progressDialog;
        /// <summary>
        /// The inflated root, set in OnCreateView; every Construir call and both container toggles
        /// search or change it, so none of them may run before it is assigned.
        /// </summary>
        private View view;

        public InformacoesDoHotSiteFragment(int idDoEstabelecimento)
        {
            this.idDoEstabelecimento = idDoEstabelecimento;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.hotsite_informacoes, container, false);
            progressDialog = new ProgressDialog(Activity);
            // Started only after view and progressDialog are assigned, because the presenter's
            // first calls hide the container and open the loading dialog.
            new InformacoesDoHotSitePresenter(this).ObterInformacoes(idDoEstabelecimento);
            return view;
        }

        /// <summary>
        /// Writes the text, then shows the section; for example, ConstruirTelefone with two numbers
        /// a and b writes "Telefones: a, b".
        /// </summary>
        private void Exibir(int idDaSecao, string texto)
        {
            var secao = view.FindViewById<TextView>(idDaSecao);
            secao.Text = texto;
            secao.Visibility = ViewStates.Visible;
        }

        public void ConstruirFacilidades(List<string> listaDeFacilidades) => Exibir(Resource.Id.hotsite_info_facilidades, "Facilidades: " + string.Join(", ", listaDeFacilidades));

        public void ConstruirQuemSomos(string textoComInformacoesIniciais) => Exibir(Resource.Id.hotsite_info_quem_somos, textoComInformacoesIniciais);

        public void ConstruirInstrucoesEspeciais(string textoComInstrucoesEspeciais) => Exibir(Resource.Id.hotsite_info_instrucoes, textoComInstrucoesEspeciais);

        public void ConstruirPoliticaDeCancelamento(string textoComPoliticasDeCancelamentos) => Exibir(Resource.Id.hotsite_info_politica, "Política de cancelamento: " + textoComPoliticasDeCancelamentos);

        public void ConstruirFormasDePagamento(List<string> formasDePagamento) => Exibir(Resource.Id.hotsite_info_formas_pagamento, "Formas de pagamento: " + string.Join(", ", formasDePagamento));

        public void ConstruirTelefone(List<string> telefones) => Exibir(Resource.Id.hotsite_info_telefones, "Telefones: " + string.Join(", ", telefones));

        public void ConstruirIdiomas(List<string> textoComIdiomas) => Exibir(Resource.Id.hotsite_info_idiomas, "Idiomas: " + string.Join(", ", textoComIdiomas));

        public void ConstruirBannerEcommerce(string urlEcommerce, string nomeEstabelecimento) => Exibir(Resource.Id.hotsite_info_ecommerce, $"Loja de {nomeEstabelecimento}: {urlEcommerce}");

        public void ConstruirSite(string urlDoSite) => Exibir(Resource.Id.hotsite_info_site, urlDoSite);

        /// <summary>
        /// Each day group becomes "days: hours" on its own line, so two groups give two lines in
        /// one text view.
        /// </summary>
        public void ConstruirListaDeHorariosDeFuncionamento(List<HorarioDeFuncionamentoPorDia> listaDeHorariosDeFuncionamento) =>
            Exibir(Resource.Id.hotsite_info_horarios, string.Join("\n", listaDeHorariosDeFuncionamento.Select(horario => $"{horario.TextoDias}: {horario.TextoHorario}")));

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
