/*
 * Generic BaseAdapter for spinners backed by a List<T>. Each row is drawn by the subclass's
 * SetView. Items are read through GetGenericItem, because the Java-facing GetItem returns null and
 * GetItemId returns 0 for every position. Refresh swaps in a new list, and AddItem and UpdateItem
 * change the list in place; all three call NotifyDataSetChanged so the spinner redraws.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using static Android.Widget.AdapterView;

namespace Telbedex.Tellato.Droid.App
{
    public abstract class SpinnerAdapter<T> : BaseAdapter where T : class
    {
        #region Atributos
        /// <summary>
        /// Called on every GetView with the recycled row, which is null when nothing can be reused;
        /// the subclass returns the view to show.
        /// </summary>
        protected abstract View SetView(int position, View view, ViewGroup viewGroup);

        /// <summary>
        /// Held by reference, so AddItem and UpdateItem change the caller's list itself.
        /// </summary>
        private List<T> lista;
        #endregion

        #region Constructors

        public SpinnerAdapter(List<T> lista)
        {
            this.lista = lista;
        }

        #endregion

        #region Override Methods

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return SetView(position, convertView, parent);
        }

        /// <summary>
        /// Método Base. Não é utilizado. Necessário utilizar o GetGenericItem();
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// Método que retorna o item que o Spinner está representando.
        /// </summary>
        public T GetGenericItem(int position)
        {
            // A position outside 0..Count-1 throws ArgumentOutOfRangeException from the list
            // indexer.
            return lista[position];
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        /// <summary>
        /// Retorna o número de itens que o spinner está representando.
        /// </summary>
        public override int Count
        {
            get 
            {
                return lista.Count;
            }
        }

        #endregion

        #region Public Methods

        public void Refresh(List<T> lista)
        {
            this.lista = lista;
            // The adapter switches to the new list reference; later changes to the old list are no
            // longer shown.
            NotifyDataSetChanged();
        }

        public void AddItem(T t)
        {
            lista.Add(t);
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position)
        {
            return base.GetItemViewType(position);
        }

        public override int ViewTypeCount => base.ViewTypeCount;

        /// <summary>
        /// Replaces one item in place. For [a,b,c], UpdateItem(1, x) removes b and inserts x at
        /// index 1, giving [a,x,c]. A position equal to Count fails at RemoveAt.
        /// </summary>
        public void UpdateItem(int position, T t)
        {
            lista.RemoveAt(position);
            lista.Insert(position, t);
            NotifyDataSetChanged();
        }

        #endregion
    }
}
