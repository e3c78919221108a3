/*
 * Maps a flat sequence of list positions onto sections, each a header row followed by its item
 * rows, so subclasses work with sections and items instead of positions. Counting, view-type
 * choice and binding all walk the sections from the first one, using NumbersOfSections and
 * RowsInSection.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Passados
{
    /// <summary>
    /// A list in sections: each section is a header row followed by its item rows, all in one
    /// sequence of positions.
    /// </summary>
    public abstract class SectionedRecyclerViewAdapter<T> : RecyclerView.Adapter
    {
        private const int TipoSecao = 1;
        private const int TipoItem = 2;

        /// <summary>
        /// A position as its section and, for an item row, the item in the section; a header
        /// row has no item index.
        /// </summary>
        public class IndexPath
        {
            public IndexPath(int sectionIndex, int? itemIndex)
            {
                SectionIndex = sectionIndex;
                ItemIndex = itemIndex;
            }

            public int SectionIndex { get; }
            public int? ItemIndex { get; }
        }

        public abstract int NumbersOfSections();
        public abstract int RowsInSection(int section);
        public abstract T GetItem(IndexPath indexPath);
        public abstract RecyclerView.ViewHolder OnCreateSectionViewHolder(ViewGroup parent);
        public abstract void OnBindSectionViewHolder(RecyclerView.ViewHolder holder, int sectionIndex);
        public abstract RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent);
        public abstract void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath);

        public override int ItemCount
        {
            get
            {
                // Each section adds one for its header plus its rows: sections of 2 and 3 rows
                // give 7 positions.
                var total = 0;
                for (var secao = 0; secao < NumbersOfSections(); secao++)
                    total += 1 + RowsInSection(secao);
                return total;
            }
        }

        public IndexPath GetIndexPath(int position)
        {
            var inicio = 0;
            for (var secao = 0; secao < NumbersOfSections(); secao++)
            {
                var linhas = RowsInSection(secao);
                // With sections of 2 and 3 rows, position 0 is section 0's header and 3 is section
                // 1's header. Position 5 fails the first section (5 > 0 + 2), moves the start to
                // 3, then becomes item 5 - 3 - 1 = 1 of section 1.
                if (position == inicio)
                    return new IndexPath(secao, null);
                if (position <= inicio + linhas)
                    return new IndexPath(secao, position - inicio - 1);
                inicio += 1 + linhas;
            }
            // A position past the last row has no path.
            return null;
        }

        public override int GetItemViewType(int position)
        {
            // No path, as for an out-of-range position, is treated as a header.
            return GetIndexPath(position)?.ItemIndex == null ? TipoSecao : TipoItem;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return viewType == TipoSecao ? OnCreateSectionViewHolder(parent) : OnCreateItemViewHolder(parent);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var indexPath = GetIndexPath(position);
            if (indexPath.ItemIndex.HasValue)
                OnBindItemViewHolder(holder, indexPath);
            else
                OnBindSectionViewHolder(holder, indexPath.SectionIndex);
        }
    }
}
