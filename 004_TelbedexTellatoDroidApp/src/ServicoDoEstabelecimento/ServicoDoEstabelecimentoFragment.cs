/*
 * Shows an establishment's services grouped by category. A presenter fills them in from the API
 * once the layout is inflated. Each category gets a row whose inner list holds one text row per
 * service, with its name, price and duration. Two establishment settings govern the rows: one
 * replaces every price with the hidden-price text, and the other decides whether tapping a service
 * opens the booking screen with the service id and the establishment's basic data.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.ServicoDoEstabelecimento
{
    /// <summary>
    /// The establishment's services under their categories, each with its price by the results'
    /// rule; a service opens its booking, as a search result's service row does. The
    /// establishment's settings may hide the prices or the booking.
    /// </summary>
    public class ServicoDoEstabelecimentoFragment : Android.Support.V4.App.Fragment, IServicoDoEstabelecimentoFragment
    {
        private readonly EstabelecimentoPesquisa estabelecimento;
        private readonly ConfiguracoesDoEstabelecimento configuracoes;
        /// <summary>
        /// The inflated layout is kept so the presenter's later callback can find the list inside
        /// it.
        /// </summary>
        private View view;

        public ServicoDoEstabelecimentoFragment(EstabelecimentoPesquisa estabelecimento, ConfiguracoesDoEstabelecimento configuracoes)
        {
            this.estabelecimento = estabelecimento;
            this.configuracoes = configuracoes;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.hotsite_servicos, container, false);
            // A new presenter is made for each view, and it calls back into this fragment. The
            // view field is assigned on the line above, so the callback can use it.
            new ServicoDoEstabelecimentoPresenter(this).RecuperarServicosDeEstabelecimentoPorCategoria(estabelecimento.Id);
            return view;
        }

        public void ConstruirListaDeCategoriasComServicos(List<CategoriaServicoEstabelecimento> listCategoriaServicoEstabelecimento)
        {
            var lista = view.FindViewById<LinearLayout>(Resource.Id.hotsite_servicos_lista);
            // Clears earlier rows so that a rebuilt list does not repeat categories.
            lista.RemoveAllViews();
            foreach (var categoria in listCategoriaServicoEstabelecimento)
            {
                var linhaDaCategoria = LayoutInflater.From(Context).Inflate(Resource.Layout.hotsite_item_categoria, lista, false);
                linhaDaCategoria.FindViewById<TextView>(Resource.Id.hotsite_categoria_descricao).Text = categoria.Descricao;
                var servicos = linhaDaCategoria.FindViewById<LinearLayout>(Resource.Id.hotsite_categoria_servicos);
                foreach (var servico in categoria.Servicos)
                {
                    var linha = (TextView)LayoutInflater.From(Context).Inflate(Resource.Layout.hotsite_item_servico, servicos, false);
                    // When the establishment hides prices, each service shows the hidden-price
                    // text whatever its own flags say. Otherwise PrecoDoServico decides:
                    // ExibePreco set, type Normal and PrecoFixo false put "a partir de" before the
                    // formatted price.
                    var preco = configuracoes.PermiteExibicaoPrecoHotsite
                        ? PrecoDoServico.Texto(Context, servico.ExibePreco, servico.IdPrecoTipo, servico.Preco, servico.PrecoFixo)
                        : GetString(Resource.String.precoOculto);
                    // Each row reads as name, price and duration joined by " - ", with the minutes
                    // turned into text by TimeSpanHelper.
                    linha.Text = $"{servico.Nome} - {preco} - {TimeSpanHelper.ConverterDuracaoParaTexto(servico.DuracaoEmMinutos)}";
                    // Without the booking setting the row has no click handler. The foreach
                    // variable is new on each pass, so each handler books its own service.
                    if (configuracoes.PermiteAgendamentoHotsite)
                        linha.Click += (s, e) => Agendar(servico);
                    servicos.AddView(linha);
                }
                lista.AddView(linhaDaCategoria);
            }
        }

        private void Agendar(ServicoEstabelecimento servico)
        {
            var intent = new Intent(Context, typeof(AgendamentoActivity));
            // The id is sent as text, and the establishment goes as a model holding only its id,
            // name and address.
            NavigateApp.PutExtra(intent, "ResultadoDaBuscaPorEstabalecimentosActivity.IdDoServico", servico.Id.ToString());
            NavigateApp.PutExtra(intent, "ResultadoDaBuscaPorEstabalecimentosActivity.DadosDoEstabelecimentoModel",
                new DadosDoEstabelecimentoModel { Id = estabelecimento.Id, Nome = estabelecimento.Nome, Endereco = estabelecimento.Endereco });
            NavigateApp.ToFragmentIntent(this, intent);
        }

        public void ExibirMensagem(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }
    }
}
