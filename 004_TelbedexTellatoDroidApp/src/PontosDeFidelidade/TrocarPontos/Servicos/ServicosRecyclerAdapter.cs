/*
 * Binds redeemable services to list rows and styles each one by whether the establishment balance
 * covers its cost; it also supplies the loading footer for endless paging. Covered rows are
 * clickable, with a scheduling label and blue points. Short rows are grey, not clickable and say
 * how many points are missing, and the first short row to be bound carries a section header. A tap
 * on a row raises OnClick with the item as sender.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    public class ServicosRecyclerAdapter : EndlessRecyclerViewAdapter<ItemQueClientePodeResgatarDTO, ServicosRecyclerHolder, FooterViewHolder>
    {
        public event EventHandler<int> OnClick;
        private Context _context;
        /// <summary>
        /// Holds the Id of the first short item ever bound, and 0 means none yet. It is never
        /// reset, so only that item's row shows the header.
        /// </summary>
        private int _idsalvo;
        /// <summary>
        /// Point balance fixed at construction; every row compares its cost against it.
        /// </summary>
        private int _pontosEstabelecimento;
        /// <summary>
        /// The same list passed to the base constructor; ItemCount and all binding index into it.
        /// </summary>
        private List<ItemQueClientePodeResgatarDTO> _servicos;

        public ServicosRecyclerAdapter(List<ItemQueClientePodeResgatarDTO> servicos, Context context, int pontosEstabelecimento) : base(servicos, context)
        {
            _pontosEstabelecimento = pontosEstabelecimento;
            _servicos = servicos;
            _context = context;
        }

        /// <summary>
        /// Greys the texts, makes the row not clickable and hides the scheduling label for a row
        /// the balance does not cover.
        /// </summary>
        void DefinirLayoutComPontosNecessarios(ServicosRecyclerHolder viewLayout)
        {
            viewLayout.container_servico_item.Clickable = false;
            viewLayout.txtview_descricao_servico.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.cinza_escuro)));
            viewLayout.txtview_pontos.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.cinza_escuro)));
            viewLayout.txtview_pontos_texto.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.cinza_escuro)));
            viewLayout.txtview_agendar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Only called when the cost exceeds the balance, so the difference is at least 1. With a
        /// balance of 40, a cost of 45 gives "faltam 5 pontos" and a cost of 41 gives "falta 1
        /// ponto".
        /// </summary>
        string RetornarTextoParaPontosNecessários(int pontosEstabelecimento, int pontosParaResgate)
        {
            var pontos = pontosParaResgate - pontosEstabelecimento;

            if (pontos > 1)
            {
                return "faltam " + pontos + " pontos";
            }

            return "falta " + pontos + " ponto";
        }

        void DefinirLayoutComPontosDisponiveis(ServicosRecyclerHolder viewLayout)
        {
            viewLayout.txtview_descricao_servico.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.cinza_medio)));
            viewLayout.txtview_pontos.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.azul)));
            viewLayout.txtview_pontos_texto.SetTextColor(new Color(ContextCompat.GetColor(_context, Resource.Color.azul)));
            // Hides the section header, which a recycled short row may have left visible, and
            // makes the row tappable again.
            viewLayout.linear_nova_secao.Visibility = ViewStates.Gone;
            viewLayout.container_servico_item.Clickable = true;
            viewLayout.txtview_agendar.Visibility = ViewStates.Visible;
        }

        public override int ItemCount
        {
            get { return _servicos.Count; }
        }

        void OnClickItem(int position)
        {
            // Receives the holder's AdapterPosition at tap time and passes the item found there.
            OnClick?.Invoke(_servicos[position], position);
        }

        public override FooterViewHolder OnCreateFooterViewHolder(ViewGroup parent, FooterViewHolder reusableFooterHolder)
        {
            // Inflates a footer only when no reusable holder is handed in; otherwise it returns
            // the given one unchanged.
            if (reusableFooterHolder == null)
            {
                // inflater comes from the base adapter, as it is not declared in this class.
                View root = inflater.Inflate(Resource.Layout.load_data, parent, false);

                return new FooterViewHolder(root);
            }
            return reusableFooterHolder;
        }

        public override void OnBindFooterViewHolder(FooterViewHolder holder, int position)
        {
            holder.TextViewLoadingFooter.Text = "Por favor, aguarde...";
        }

        public override ServicosRecyclerHolder OnCreateDataViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(_context).Inflate(Resource.Layout.item_servico_recyclerview, parent, false);

            return new ServicosRecyclerHolder(itemView, OnClickItem);
        }

        public override void OnBindDataViewHolder(ServicosRecyclerHolder holder, int position)
        {
            AdicionarItemDePontos(holder, position);
        }

        void AdicionarItemDePontos(ServicosRecyclerHolder viewLayout, int position)
        {
            viewLayout.txtview_descricao_servico.Text = _servicos[position].Descricao;
            viewLayout.txtview_pontos.Text = _servicos[position].PontosParaResgate.ToString();
            // Shown on every row before the branch below, and neither layout method hides it.
            viewLayout.view_divisor.Visibility = ViewStates.Visible;

            // Equal counts as covered: a balance of 50 and a cost of 50 gets the covered layout.
            if (_pontosEstabelecimento >= _servicos[position].PontosParaResgate)
            {
                DefinirLayoutComPontosDisponiveis(viewLayout);

                // The singular is used only for costs of 1 or less; 2 and above read "pontos".
                if (_servicos[position].PontosParaResgate > 1)
                {
                    viewLayout.txtview_pontos_texto.Text = "pontos";
                }
                else
                {
                    viewLayout.txtview_pontos_texto.Text = "ponto";
                }
            }
            else
            {
                // The first short item to be bound fixes _idsalvo, and each later bind compares
                // against it. The header therefore follows that item even after scrolling recycles
                // holders.
                if (_idsalvo == 0)
                {
                    _idsalvo = _servicos[position].Id;
                }
                if (_idsalvo == _servicos[position].Id)
                {
                    AdicionarDivisorDePontos(viewLayout);
                }
                else
                {
                    // A reused holder may still show the header from the first short row.
                    viewLayout.linear_nova_secao.Visibility = ViewStates.Gone;
                }
                DefinirLayoutComPontosNecessarios(viewLayout);
                viewLayout.txtview_pontos_texto.Text = RetornarTextoParaPontosNecessários(_pontosEstabelecimento, _servicos[position].PontosParaResgate);
            }
        }

        /// <summary>
        /// Shows the section header inside the row and sets its text;
        /// DefinirLayoutComPontosDisponiveis and the else branch above hide it again when the
        /// holder is reused.
        /// </summary>
        private void AdicionarDivisorDePontos(ServicosRecyclerHolder viewLayout)
        {
            LinearLayout _novaSecao = viewLayout.linear_nova_secao;
            TextView _headerNovaSecao = viewLayout.txtview_header_nova_secao;

            _novaSecao.Visibility = ViewStates.Visible;
            _headerNovaSecao.Text = "Continue juntando, falta pouco para: ";
        }
    }
}
