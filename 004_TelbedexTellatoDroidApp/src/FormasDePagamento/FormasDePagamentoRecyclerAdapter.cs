/*
 * Adapter that shows the saved cards. Each row gets the card brand's logo, loaded through Picasso,
 * a fixed dot mask and the stored last digits. The adapter works on its own copy of the list:
 * `AddAll` replaces it, `AddItem` inserts at the top and `removeItem` removes by position, each
 * followed by the matching notification. Row taps go from the holder to private callbacks by
 * position, and then out through public events that carry the card as sender and the position as
 * argument.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Enums;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbedex.Tellato.Droid.App.FormasDePagamento
{
    class FormasDePagamentoRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Owned list: it is copied with `ToList` in the constructor and in `AddAll`, so changes
        /// here do not touch the caller's collection.
        /// </summary>
        private List<CartaoDeCreditoDTO> _cartoesCadastrados;
        private string _numeroCartao;

        private Context _context;
        /// <summary>
        /// Mask written into each row's `textview_pontos` view.
        /// </summary>
        private static string dots = "●●●●";

        public override int ItemCount
        {
            get
            {
                return _cartoesCadastrados.Count;
            }
        }

        /// <summary>
        /// Raised with the card object as sender and its adapter position as argument. The
        /// activity's delete handler depends on the sender being a `CartaoDeCreditoDTO`.
        /// </summary>
        public event EventHandler<int> onClickConteiner;
        public event EventHandler<int> onClickExcluir;

        public FormasDePagamentoRecyclerAdapter(List<CartaoDeCreditoDTO> formasDepagamento, Context context, string numeroCartao)
        {
            this._cartoesCadastrados = formasDepagamento.ToList();
            this._context = context;
        }

        /// <summary>
        /// The adapter's private click methods are handed to the holder, so the holder deals only
        /// in positions.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new FormasDePagamentoRecyclerHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.formas_de_pagamento_item, parent, false), OnClickConteiner, OnClickExcluir);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewholder, int position)
        {
            FormasDePagamentoRecyclerHolder holder = viewholder as FormasDePagamentoRecyclerHolder;

            // The brand logo is set for every row from the card's `Bandeira` value.
            AtribuirBaindeira(this._cartoesCadastrados[position].Bandeira, holder.img_logo_cartao);

            try
            {
                holder.textview_pontos.Text = dots;
                holder.txt_numero_cartao.Text = _cartoesCadastrados[position].UltimosDigitos;
            }
            catch (Exception)
            {
            }
        }

        private void DefineImagemVindaDaUrl(ImageView imageView_Estabelecimento, string urlFoto)
        {
            if (urlFoto != null)
            {
                imageView_Estabelecimento.CarregarImagemDeUrl(urlFoto, this._context,
                    Resource.Drawable.img_estabelecimento_place_holder, null);
            }
            else
            {
                imageView_Estabelecimento.CarregarImagemDeUrl(urlFoto, this._context,
                    Resource.Drawable.icone_casinha_perfil, null);
            }
        }

        /// <summary>
        /// Maps the brand to a drawable. A brand not listed in the switch gets the placeholder
        /// image. Picasso then loads the chosen resource id into the view.
        /// </summary>
        private void AtribuirBaindeira(BandeiraDoCartaoEnum operadora, ImageView imageView)
        {
            int image = 0;
            switch (operadora)
            {
                case BandeiraDoCartaoEnum.MASTERCART:
                    image = Resource.Drawable.ic_cartao_band_master;
                    break;
                case BandeiraDoCartaoEnum.VISA:
                    image = Resource.Drawable.ic_cartao_band_visa;
                    break;
                case BandeiraDoCartaoEnum.AMERICAN:
                    image = Resource.Drawable.ic_cartao_band_amex;
                    break;
                case BandeiraDoCartaoEnum.ELO:
                    image = Resource.Drawable.ic_cartao_band_elo;
                    break;
                case BandeiraDoCartaoEnum.DINERSCLUB:
                    image = Resource.Drawable.ic_cartao_band_diners;
                    break;
                default:
                    image = Resource.Drawable.img_estabelecimento_place_holder;
                    break;
            }
            Picasso.With(this._context).Load(image).Into(imageView);
        }

        /// <summary>
        /// Copying the event to a local variable means a handler removed between the null check and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        private void OnClickConteiner(int position)
        {
            var handler = onClickConteiner;
            if (handler != null)
                handler(this._cartoesCadastrados[position], position);
        }

        private void OnClickExcluir(int position)
        {
            var handler = onClickExcluir;
            if (handler != null)
                handler(this._cartoesCadastrados[position], position);
        }

        /// <summary>
        /// Replaces the whole list with a copy and redraws every row.
        /// </summary>
        internal void AddAll(ICollection<CartaoDeCreditoDTO> formasDePagamento)
        {
            this._cartoesCadastrados = formasDePagamento.ToList();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Inserting at index 0 and notifying that single position lets the item animator show the
        /// new card at the top.
        /// </summary>
        internal void AddItem(CartaoDeCreditoDTO cartao)
        {
            this._cartoesCadastrados.Insert(0, cartao);
            this.NotifyItemInserted(0);
        }

        /// <summary>
        /// Removes by position and notifies only that row, so the positions of the rows below shift
        /// up by one.
        /// </summary>
        internal void removeItem(int position)
        {
            this._cartoesCadastrados.RemoveAt(position);
            this.NotifyItemRemoved(position);
        }
    }

    /// <summary>
    /// Holds one card row's views. Click lambdas read `AdapterPosition` at click time, not at bind
    /// time, so they report the row's current position after inserts or removals.
    /// </summary>
    class FormasDePagamentoRecyclerHolder : RecyclerView.ViewHolder
    {
        public RelativeLayout formas_de_pagamento_item_container;
        public ImageView img_logo_cartao;
        public TextView txt_numero_cartao;
        public TextView textview_pontos;
        public Button btn_exluir;

        public FormasDePagamentoRecyclerHolder(View itemView, Action<int> onClickConteiner, Action<int> onClickExcluir)
            : base(itemView)
        {
            formas_de_pagamento_item_container = itemView.FindViewById<RelativeLayout>(Resource.Id.formas_de_pagamento_item_container);
            formas_de_pagamento_item_container.Click -= (object sender, EventArgs e) => onClickConteiner(AdapterPosition);
            formas_de_pagamento_item_container.Click += (object sender, EventArgs e) => onClickConteiner(AdapterPosition);
            img_logo_cartao = itemView.FindViewById<ImageView>(Resource.Id.img_logo);
            txt_numero_cartao = itemView.FindViewById<TextView>(Resource.Id.textview_data_validaode_cartao);
            textview_pontos = itemView.FindViewById<TextView>(Resource.Id.textview_pontos);
            btn_exluir = itemView.FindViewById<Button>(Resource.Id.btn_exluir);
            btn_exluir.Click += (object sender, EventArgs e) => onClickExcluir(AdapterPosition);
            btn_exluir.Click -= (object sender, EventArgs e) => onClickExcluir(AdapterPosition);
        }
    }
}
