/*
 * Shows a list of address strings in a RecyclerView, one row each, from the list passed to the
 * constructor. Each holder gets OnClickEndereco, which turns a clicked position back into its
 * address and raises OnClickNoEndereco.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;

namespace Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco
{
    public class ResultadoPesquisaPorEnderecoRecyclerAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> OnClickNoEndereco;

        private IList<string> _listaDeResultadosDaPesquisa = new List<string>();

        public ResultadoPesquisaPorEnderecoRecyclerAdapter(IList<string> resultadoBuscaLocalizacao)
        {
            // The caller's list is kept by reference; ItemCount and binding read it directly.
            _listaDeResultadosDaPesquisa = resultadoBuscaLocalizacao;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ResultadoPesquisaEndereco, parent, false);

            return new ResultadoPesquisaPorEnderecoRecyclerHolder(view, OnClickEndereco);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            var holder = viewHolder as ResultadoPesquisaPorEnderecoRecyclerHolder;

            holder.enderecoCompleto.Text = _listaDeResultadosDaPesquisa[position];
        }

        void OnClickEndereco(int position)
        {
            // The address string is the event sender and its position is the int argument.
            OnClickNoEndereco?.Invoke(_listaDeResultadosDaPesquisa[position], position);
        }


        public override int ItemCount => _listaDeResultadosDaPesquisa.Count;

    }
}
