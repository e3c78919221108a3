/*
 * Binds reward items to list rows, marking which ones the customer's balance already covers. Items
 * the balance covers get dark text and no section header; the rest get light grey text and a label
 * with the points still missing, and the first of them to be bound opens a section with a header
 * line. The adapter also supplies the paging footer with a wait message, and row taps are raised
 * as ItemClick events.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Content;
using Android.OS;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V4.Content;
using Telbedex.Tellato.ProgramaDeFidelidade;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos
{
    public class ProdutosRecyclerAdapter : EndlessRecyclerViewAdapter<ItemQueClientePodeResgatarDTO, ProdutosRecyclerHolder, FooterViewHolder>
    {
        public event EventHandler<ProdutosRecyclerAdapterClickEventArgs> ItemClick;
        public event EventHandler<ProdutosRecyclerAdapterClickEventArgs> ItemLongClick;
        /// <summary>
        /// Id of the first unaffordable item bound; 0 means none recorded yet. It is never reset,
        /// so the header stays with that item.
        /// </summary>
        private int _idsalvo;
        private List<ItemQueClientePodeResgatarDTO> _produtos;
        private Context _context;
        /// <summary>
        /// Balance that each row's PontosParaResgate is compared with.
        /// </summary>
        private int _pontosEstabelecimento;  

        public ProdutosRecyclerAdapter(List<ItemQueClientePodeResgatarDTO> produtos, Context context, int pontosEstabelecimento) : base(produtos, context)
        {
            _produtos          = produtos;
            _context           = context;
            _pontosEstabelecimento = pontosEstabelecimento;
        }

        private void DefinirLayoutComPontosDisponiveis(ProdutosRecyclerHolder viewLayout)
        {
            // Also hides any section header the recycled row may still carry.
            viewLayout.linear_nova_secao.Visibility = ViewStates.Gone;
            viewLayout.txtview_descricao_produto.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.Cinza_Escuro_Texto_Pontos)));
            viewLayout.txtview_pontos.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.Azul_Escuro_Tellato)));
            viewLayout.txtview_pontos_texto.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.Azul_Escuro_Tellato)));
        }

        /// <summary>
        /// Leaves the header's visibility to OnBindDataViewHolder, which sets it before calling
        /// this.
        /// </summary>
        private void DefinirLayoutComPontosNecessarios(ProdutosRecyclerHolder viewLayout)
        {
            viewLayout.txtview_descricao_produto.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.Cinza_Claro)));
            viewLayout.txtview_pontos.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.Cinza_Claro)));
            viewLayout.txtview_pontos_texto.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.Cinza_Claro)));
        }

        private string RetornarTextoParaPontosNecessários(int pontosEstabelecimento, int pontosParaResgate)
        {
            // Example: balance 40 and cost 45 give "faltam 5 pontos"; cost 41 gives "falta 1
            // ponto".
            int valorRestante = pontosParaResgate - pontosEstabelecimento;

            return valorRestante > 1 ? $"faltam {valorRestante.ToString()} pontos" : $"falta {valorRestante.ToString()} ponto";
        }

        /// <summary>
        /// Counted from the list passed in, the same list given to the base class.
        /// </summary>
        public override int ItemCount => _produtos.Count;

        private void OnClick(ProdutosRecyclerAdapterClickEventArgs args) 
            => ItemClick?.Invoke(this, args);

        private void OnLongClick(ProdutosRecyclerAdapterClickEventArgs args) 
            => ItemLongClick?.Invoke(this, args);
       
        public override FooterViewHolder OnCreateFooterViewHolder(ViewGroup parent, FooterViewHolder reusableFooterHolder)
        {
            // Reuses the holder it is given and only inflates a new footer row when there is none.
            if (reusableFooterHolder == null)
                return new FooterViewHolder(inflater.Inflate(Resource.Layout.endless_foot_loading_footer, parent, false));
            else
                return reusableFooterHolder;
        }

        public override void OnBindFooterViewHolder(FooterViewHolder holder, int position)
        {
            holder.TextViewLoadingFooter.Text = "Por favor, aguarde...";
        }

        public override ProdutosRecyclerHolder OnCreateDataViewHolder(ViewGroup parent, int viewType)
        {
            View row = LayoutInflater.From(_context).Inflate(Resource.Layout.fragmento_meus_descontos_produtoscatalogo_row, parent, false);

            // Passes OnClick so a tap on the row raises ItemClick.
            return new ProdutosRecyclerHolder(row, OnClick);
        }

        public override void OnBindDataViewHolder(ProdutosRecyclerHolder holder, int position)
        {   
            // A recycled row may still show the header it had before; each branch sets it.
            var viewLayout = (ProdutosRecyclerHolder)holder;            
            viewLayout.txtview_descricao_produto.Text    = _produtos[position].Descricao;
            viewLayout.txtview_pontos.Text               = _produtos[position].PontosParaResgate.ToString();            

            // A cost equal to the balance counts as affordable.
            if (_pontosEstabelecimento >= _produtos[position].PontosParaResgate)
            {
                DefinirLayoutComPontosDisponiveis(viewLayout);

                // The singular is used for costs of 0 or 1.
                viewLayout.txtview_pontos_texto.Text = _produtos[position].PontosParaResgate > 1 ? "pontos" : "ponto";

                return;
            }

            // The first unaffordable row bound fixes _idsalvo; that row gets the header and every
            // other unaffordable row hides it.
            if (_idsalvo == 0)
                _idsalvo = _produtos[position].Id;
            if (_idsalvo == _produtos[position].Id)
                AdicionarDivisorDePontos(viewLayout);
            else
                viewLayout.linear_nova_secao.Visibility = ViewStates.Gone;

            DefinirLayoutComPontosNecessarios(viewLayout);

            viewLayout.txtview_pontos_texto.Text = RetornarTextoParaPontosNecessários(_pontosEstabelecimento, _produtos[position].PontosParaResgate);
        }

        private void AdicionarDivisorDePontos(ProdutosRecyclerHolder viewLayout)
        {
            LinearLayout layoutNovaSecao = viewLayout.linear_nova_secao;
            TextView textViewHeaderSecao = viewLayout.txtview_header_nova_secao;

            layoutNovaSecao.Visibility = ViewStates.Visible;
            textViewHeaderSecao.Text = "Continue juntando, falta pouco para: ";
        }
    }

    /// <summary>
    /// Row holder that reports both taps and long taps with the row view and its adapter position
    /// at the moment of the tap.
    /// </summary>
    public class ProdutosRecyclerAdapterViewHolder : RecyclerView.ViewHolder
    {        
        public ProdutosRecyclerAdapterViewHolder(View itemView, Action<ProdutosRecyclerAdapterClickEventArgs> clickListener,                        
                            Action<ProdutosRecyclerAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            itemView.Click += (sender, e) => clickListener(new ProdutosRecyclerAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
            itemView.LongClick += (sender, e) => longClickListener(new ProdutosRecyclerAdapterClickEventArgs { View = itemView, Position = AdapterPosition });                                                                 
        }        
    }

    /// <summary>
    /// Footer row holder; it keeps the text view the adapter fills with the wait message.
    /// </summary>
    public class FooterViewHolder : RecyclerView.ViewHolder
    {
        public TextView TextViewLoadingFooter;

        public FooterViewHolder(View itemView) : base(itemView)
        {
            TextViewLoadingFooter = itemView.FindViewById<TextView>(Resource.Id.LoadingFooter_TextView);
        }
    }

    public class ProdutosRecyclerAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }
}
