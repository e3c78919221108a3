/*
 * Feeds a sectioned, endlessly loading RecyclerView with establishment search results. Each
 * establishment is a section header card, each of its services is a row beneath it, and the
 * endless base adds a loading footer. Section and row counts come from the list given to the
 * constructor, and GetItem maps an index path back to its establishment. The holders get this
 * adapter's click callbacks, which turn an adapter position into an index path with GetIndexPath
 * and raise one of the three public events, passing the establishment as sender. The favourite
 * flag lives on the list items; clicks change it only for a logged-in user, and UpdateItem copies
 * it back from an outside Estabelecimento.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Core.Helpers;
using Telbedex.Tellato.Droid.App.EndLessRecyclerView;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Passados;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    internal class EndlessSectionedResultadoDaBuscaPorEstabelecimentoAdapter : EndlessSectionRecyclerViewAdapter<EstabelecimentoPesquisa, DataViewHolder, EndlessSectionedResultadoDaBuscaPorEstabelecimentoAdapter.FooterViewHolder>
    {
        /// <summary>
        /// Raised with the establishment as sender and the clicked adapter position as argument,
        /// after its Favorito has already been toggled.
        /// </summary>
        public event EventHandler<int> OnClickParaFavoritar;
        /// <summary>
        /// Unlike the other two events, the int argument is a service Id, not a position.
        /// </summary>
        public event EventHandler<int> OnClickParaIrParaAgendamentoViaServico;
        public event EventHandler<int> OnClickParaIrAoHotSiteDoEstabelecimento;

        /// <summary>
        /// The same list reference that is handed to the base, so counts and lookups here follow
        /// whatever the caller later puts in it.
        /// </summary>
        List<EstabelecimentoPesquisa> _listaDeResultadosDaBusca = new List<EstabelecimentoPesquisa>();
        /// <summary>
        /// Set each time a holder is created; OnBindItemViewHolder reads its Context, which relies
        /// on RecyclerView creating a holder before binding one.
        /// </summary>
        ViewGroup _parent;
        Context _context;
        /// <summary>
        /// Login state fixed at construction; it decides whether favouriting is allowed.
        /// </summary>
        private bool isLog;

        public EndlessSectionedResultadoDaBuscaPorEstabelecimentoAdapter(List<EstabelecimentoPesquisa> estabelecimentosPesquisados, Context context, bool isLog) : base(estabelecimentosPesquisados, context)
        {
            _listaDeResultadosDaBusca = estabelecimentosPesquisados;
            _context = context;
            this.isLog = isLog;
        }

        public override int NumbersOfSections()
        {
            // One section per establishment, so an empty list shows only what the base adds, such
            // as the footer.
            return _listaDeResultadosDaBusca.Count;
        }

        public override int RowsInSection(int section)
        {
            // An establishment with no services has a header but no rows.
            return _listaDeResultadosDaBusca.ElementAt(section).Servicos.Count;
        }

        public override EstabelecimentoPesquisa GetItem(SectionedRecyclerViewAdapter<EstabelecimentoPesquisa>.IndexPath indexPath)
        {
            return _listaDeResultadosDaBusca.ElementAt(indexPath.SectionIndex);
        }

        public override RecyclerView.ViewHolder OnCreateSectionViewHolder(ViewGroup parent)
        {
            _parent = parent;
            _context = parent.Context;

            return new SectionViewHolder(LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.CartaoResultadoBuscaLayout_new, parent, false)
                , OnClickAgendamentoRepetir, OnClickFavoritar, OnClickNavegarParaHotSiteDoEstabelecimento);
        }

        public override void OnBindSectionViewHolder(RecyclerView.ViewHolder holder, int sectionIndex)
        {
            var viewHolder = holder as SectionViewHolder;

            var estabelecimento = _listaDeResultadosDaBusca.ElementAt(sectionIndex);

            // Clears the recycled holder's previous photo so it is not shown while the new one
            // loads.
            viewHolder.FotoDoEstabelecimento.SetImageDrawable(null);

            DefineImagemVindaDaUrl(viewHolder.FotoDoEstabelecimento, estabelecimento.UrlFoto);

            viewHolder.NomeDoEstabelecimento.Text = estabelecimento.Nome;
            viewHolder.EnderecoDoEstabelecimento.Text = estabelecimento.Endereco;

            ConstruirDistanciaDoEstabelecimento(viewHolder, estabelecimento);

            ContruirRepetirServico(viewHolder, estabelecimento.UltimoServicoRealizado);

            ExibeAvaliacoesEstabelecimento(viewHolder.QuantidadeDeEstrelas, viewHolder.QuantidadeDeAvaliacoes,
                    estabelecimento);

            viewHolder.EhFavorito.Checked = estabelecimento.Favorito;
            // Removing before adding keeps exactly one subscription, even though the same holder
            // is bound many times.
            viewHolder.EhFavorito.CheckedChange -= EventoCheckBox;
            viewHolder.EhFavorito.CheckedChange += EventoCheckBox;
            ExibirTagSemAgendamentoOnline(viewHolder.TagSemAgendamentoOnline, estabelecimento.PossuiAgendamentoOnline);
        }

        private void EventoCheckBox(object sender, EventArgs e)
        {
            CheckBox viewFavorito = (CheckBox)sender;

            // A guest cannot tick the box: it is forced back to unchecked and a login prompt is
            // shown.
            if (!isLog)
            {
                viewFavorito.Checked = false;
                DeviceApp.ToastShow(Mensagens.EfetueLoginParaMarcarComoFavorito);
            }
        }

        public override RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent)
        {
            _parent = parent;
            _context = parent.Context;

            return new ItemViewHolder(LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.CartaoResultadoBuscaLayoutSecundario_new, parent, false),
                OnClickNavegarParaHotSiteDoEstabelecimento, OnClickAgendamentoRepetir, true);
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, SectionedRecyclerViewAdapter<EstabelecimentoPesquisa>.IndexPath indexPath)
        {
            var viewHolder = holder as ItemViewHolder;

            var estabelecimento = GetItem(indexPath);
            // ItemIndex is always set for item rows; only section headers leave it empty.
            var servico = estabelecimento.Servicos.ElementAt(indexPath.ItemIndex.Value);

            ExibirBotaoDeVerMaisServicos(viewHolder, servico, estabelecimento.Servicos);

            viewHolder.TextViewNomeDoServico.Text = servico.Nome;
            viewHolder.TextViewDuracaoDoServico.Text = TimeSpanHelper.ConverterDuracaoParaTexto(servico.DuracaoEmMinutos);

            if (PrecoDoServico.ExibeValor(servico.ExibePreco, servico.IdPrecoTipo))
            {
                ConstruirServico(viewHolder, servico);
            }
            else
            {
                viewHolder.TextViewPrecoLiquido.Text = PrecoDoServico.TextoSemValor(_parent.Context, servico.IdPrecoTipo);

                // Both extra price views are hidden so a recycled row does not keep a discount or
                // a struck-through price.
                viewHolder.TextViewDescontoDoServico.Visibility = ViewStates.Gone;
                viewHolder.TextViewPrecoBruto.Visibility = ViewStates.Gone;
            }
        }

        private void ExibirBotaoDeVerMaisServicos(ItemViewHolder viewHolder, ServicoEstabelecimento servico, List<ServicoEstabelecimento> servicos)
        {
            var ultimoServico = servicos.Last();

            // Matched by Id, so the "see more" button goes only on the row whose service shares
            // the last service's Id. Last() cannot fail here, because a section with no services
            // has no rows to bind.
            var servicoEhUltimaPosicao = servico.Id.Equals(ultimoServico.Id);

            viewHolder.ButtonVerMaisServicos.Visibility = servicoEhUltimaPosicao ? ViewStates.Visible : ViewStates.Gone;
        }

        public override FooterViewHolder OnCreateFooterViewHolder(ViewGroup parent, FooterViewHolder reusableFooterHolder)
        {
            // Hands back the holder the base offers for reuse and inflates a new footer only when
            // there is none.
            if (reusableFooterHolder != null)
                return reusableFooterHolder;

            return new FooterViewHolder(inflater.Inflate(Resource.Layout.ResultadoPesquisaLoadingFooter, parent, false));
        }

        public override void OnBindFooterViewHolder(FooterViewHolder holder, int position) => holder.TextViewLoadingFooter.Text = "Por favor, aguarde...";

        private void ConstruirDistanciaDoEstabelecimento(SectionViewHolder viewHolder, EstabelecimentoPesquisa estabelecimentoPesquisa)
        {
            var posicaoAtual = Localizacao.Current;

            if (estabelecimentoPesquisa.Latitude.HasValue && estabelecimentoPesquisa.Longitude.HasValue)
            {
                if (posicaoAtual.Latitude.HasValue && posicaoAtual.Longitude.HasValue)
                {
                    var atual = GeoLocation.FromDegrees(posicaoAtual.Latitude.Value, posicaoAtual.Longitude.Value);

                    var estabelecimento = GeoLocation.FromDegrees(estabelecimentoPesquisa.Latitude.Value, estabelecimentoPesquisa.Longitude.Value);

                    var distanciaEmKm = atual.DistanceTo(estabelecimento);

                    // The distance is shown in km with one decimal from 1 upward, else in rounded
                    // metres. For example, 2.345 gives "~ 2.3km" (the decimal separator follows
                    // the current culture) and 0.4567 gives 456.7, rounded to "~ 457m".
                    if (distanciaEmKm >= 1)
                    {
                        viewHolder.DistanciaDoEstabelecimento.Text = $"~ {distanciaEmKm:0.0}km";
                        return;
                    }

                    viewHolder.DistanciaDoEstabelecimento.Text = $"~ {Convert.ToInt32(Math.Round(distanciaEmKm * 1000))}m";
                    return;
                }
            }

            // Reached when either the establishment or the current location lacks a coordinate, so
            // a recycled card never keeps an old distance.
            viewHolder.DistanciaDoEstabelecimento.Text = string.Empty;
        }

        private void ContruirRepetirServico(SectionViewHolder viewHolder, UltimoServicoRealizadoPesquisa ultimoServicoRealizadoPesquisa)
        {

            // Everything is reset first because the holder may still show the repeat-service block
            // of another establishment.
            viewHolder.BotaoRepetirServico.Visibility = ViewStates.Gone;
            viewHolder.LinhaDivisorRepetirServico.Visibility = ViewStates.Gone;
            viewHolder.LinhaDivisorRepetirServicoFinal.Visibility = ViewStates.Gone;

            viewHolder.TextoDeRepetirServico.Text = string.Empty;
            viewHolder.TextoDaDuracaoDoRepetirServico.Text = string.Empty;

            if (ultimoServicoRealizadoPesquisa != null)
            {
                viewHolder.BotaoRepetirServico.Visibility = ViewStates.Visible;
                viewHolder.LinhaDivisorRepetirServico.Visibility = ViewStates.Visible;
                viewHolder.LinhaDivisorRepetirServicoFinal.Visibility = ViewStates.Visible;

                viewHolder.TextoDeRepetirServico.Text = $"Repetir {ultimoServicoRealizadoPesquisa.Nome}";
                viewHolder.TextoDaDuracaoDoRepetirServico.Text =
                    TimeSpanHelper.ConverterDuracaoParaTexto(ultimoServicoRealizadoPesquisa.DuracaoEmMinutos);
            }
        }

        private void ConstruirServico(ItemViewHolder viewHolder, ServicoEstabelecimento servico)
        {
            // Reads Preco.Value, so a service that reaches this point must carry a price; with a
            // discount, PrecoAnterior must carry one too.
            viewHolder.TextViewPrecoLiquido.Text = CurrencyHelper.Formatar(servico.Preco.Value);

            if (servico.PercentualDesconto.HasValue)
            {
                viewHolder.TextViewDescontoDoServico.Visibility = ViewStates.Visible;
                viewHolder.TextViewPrecoBruto.Visibility = ViewStates.Visible;

                // For example, a PercentualDesconto of 20 gives "até 20% OFF".
                viewHolder.TextViewDescontoDoServico.Text = $"até {servico.PercentualDesconto.Value}% OFF";
                viewHolder.TextViewPrecoBruto.Text = CurrencyHelper.Formatar(servico.PrecoAnterior.Value);
                // Assigning PaintFlags replaces every flag, so this sets strike-through alone.
                viewHolder.TextViewPrecoBruto.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
            }
            else
            {
                viewHolder.TextViewDescontoDoServico.Visibility = ViewStates.Gone;
                viewHolder.TextViewPrecoBruto.Visibility = ViewStates.Gone;

                if (!servico.PrecoFixo)
                {
                    viewHolder.TextViewPrecoBruto.Visibility = ViewStates.Visible;
                    // Replacing the flags with AntiAlias also removes a strike-through left by a
                    // discounted service that this holder showed before.
                    viewHolder.TextViewPrecoBruto.PaintFlags = Android.Graphics.PaintFlags.AntiAlias;
                    viewHolder.TextViewPrecoBruto.Text = "a partir de";
                }
            }
        }

        public void UpdateItem(Estabelecimento estabelecimento, int position)
        {
            // The position is a flat adapter position; GetIndexPath gives the section, and so the
            // establishment, it falls in.
            var indexPath = GetIndexPath(position);
            var pesquisa = GetItem(indexPath);

            var favorito = estabelecimento.Favorito;

            // The whole list is refreshed only when the flag really changed.
            if (pesquisa.Favorito != favorito)
            {
                pesquisa.Favorito = favorito;

                NotifyDataSetChanged();
            }
        }

        private void DefineImagemVindaDaUrl(ImageView fotoDoEstabelecimento, string urlFoto)
        {
            if (!string.IsNullOrEmpty(urlFoto))
            {
                fotoDoEstabelecimento.SetImageResource((int)Android.Graphics.Color.Transparent);
                fotoDoEstabelecimento.CarregarImagemDeUrl(urlFoto, _context, Resource.Mipmap.estabelecimentos_avatar_generico);
            }
            else
            {
                fotoDoEstabelecimento.SetBackgroundResource(Resource.Mipmap.estabelecimentos_avatar_generico);
            }
        }

        private void ExibeAvaliacoesEstabelecimento(RatingBar estrelas, TextView quantidadeDeAvaliacoes, EstabelecimentoPesquisa estabelecimento)
        {
            // Hidden first so a recycled card of an establishment without ratings shows none.
            estrelas.Visibility = Android.Views.ViewStates.Gone;
            quantidadeDeAvaliacoes.Visibility = Android.Views.ViewStates.Gone;

            if (estabelecimento.ExibeAvaliacoesEstabelecimento)
            {
                estrelas.Visibility = Android.Views.ViewStates.Visible;
                quantidadeDeAvaliacoes.Visibility = Android.Views.ViewStates.Visible;

                estrelas.Rating = (float)estabelecimento.TotalEstrelas;

                // The singular form is used for any count up to 1: 1 gives "(1 avaliação)", 0
                // gives "(0 avaliação)", and 5 gives "(5 avaliações)".
                quantidadeDeAvaliacoes.Text = string.Format(estabelecimento.TotalAvaliacoes > 1 ? "({0} avaliações)" : "({0} avaliação)", estabelecimento.TotalAvaliacoes.ToString());
            }
        }

        void OnClickFavoritar(int position)
        {
            // Guests get no toggle and no event here; EventoCheckBox shows them the prompt.
            if (isLog)
            {
                var indexPath = GetIndexPath(position);
                var estabelecimento = GetItem(indexPath);

                var estabelecimentoASerFavoritado = _listaDeResultadosDaBusca.ElementAt(indexPath.SectionIndex);
                // GetItem and this lookup both use SectionIndex, so they reach the same item, and
                // the event below carries the already toggled value.
                estabelecimentoASerFavoritado.Favorito = !estabelecimento.Favorito;

                OnClickParaFavoritar?.Invoke(estabelecimento, position);
            }
        }

        /// <summary>
        /// Shared by header cards and service rows: a row books its own service, while a header
        /// books the last service done, which is only shown when UltimoServicoRealizado is not
        /// null.
        /// </summary>
        void OnClickAgendamentoRepetir(int position)
        {

            var indexPath = GetIndexPath(position);
            var estabelecimento = GetItem(indexPath);

            int idServicoParaAgendamento = 0;

            if (indexPath.ItemIndex.HasValue)
                idServicoParaAgendamento = estabelecimento.Servicos.ElementAt(indexPath.ItemIndex.Value).Id;
            else
                idServicoParaAgendamento = estabelecimento.UltimoServicoRealizado.Id;

            OnClickParaIrParaAgendamentoViaServico?.Invoke(estabelecimento, idServicoParaAgendamento);
        }

        void OnClickNavegarParaHotSiteDoEstabelecimento(int position)
        {
            var indexPath = GetIndexPath(position);
            var estabelecimento = GetItem(indexPath);

            // Copies Favorito from the list entry at the same section before raising the event
            // with the position.
            estabelecimento.Favorito = _listaDeResultadosDaBusca.ElementAt(indexPath.SectionIndex).Favorito;

            OnClickParaIrAoHotSiteDoEstabelecimento?.Invoke(estabelecimento, position);
        }

        private void ExibirTagSemAgendamentoOnline(LinearLayout conteiner, bool possuiAgendamentoOnline)
        {
            // The "no online scheduling" tag is shown only when the establishment lacks online
            // scheduling.
            if (!possuiAgendamentoOnline)
            {
                conteiner.Visibility = ViewStates.Visible;
                return;
            }
            conteiner.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Holds the loading text view of the footer that the endless base shows while more results
        /// load.
        /// </summary>
        public class FooterViewHolder : RecyclerView.ViewHolder
        {
            public readonly TextView TextViewLoadingFooter;

            public FooterViewHolder(View itemView)
                : base(itemView)
            {
                TextViewLoadingFooter = itemView.FindViewById<TextView>(Resource.Id.txtLoadingFooter);
            }
        }
    }

    /// <summary>
    /// A holder with no views of its own, used as the data holder type argument of the base
    /// adapter.
    /// </summary>
    public class DataViewHolder : RecyclerView.ViewHolder
    {
        public DataViewHolder(View itemView)
            : base(itemView)
        {
        }
    }
}
