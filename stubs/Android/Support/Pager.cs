// Stand-in for the support library's ViewPager and pager adapters, and the design library's
// TabLayout: the pager creates every page's fragment when its adapter is set and shows the current one.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;
        public virtual void NotifyDataSetChanged() => Alterado?.Invoke();
        internal event Action Alterado;
    }

    [Register("android/support/v4/view/ViewPager")]
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;
        private int atual;
        private readonly List<Android.Views.View> paginas = new List<Android.Views.View>();
        private readonly List<IOnPageChangeListener> ouvintes = new List<IOnPageChangeListener>();

        public ViewPager(Context context) : base(context) { }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        internal event Action AdapterMudou;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                adapter.Alterado += Montar;
                Montar();
                AdapterMudou?.Invoke();
            }
        }

        public int CurrentItem
        {
            get => atual;
            set
            {
                // Out-of-range values are ignored here, whereas the real pager clamps them to the
                // first or last page; scroll callbacks never fire.
                if (value < 0 || value >= paginas.Count || value == atual)
                    return;
                atual = value;
                Mostrar();
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
                ouvintes.ForEach(o => o.OnPageSelected(value));
            }
        }

        public void SetCurrentItem(int item, bool smoothScroll) => CurrentItem = item;
        public void AddOnPageChangeListener(IOnPageChangeListener listener) => ouvintes.Add(listener);

        /// <summary>Each page of a fragment adapter is its fragment's view, in the pager.</summary>
        private void Montar()
        {
            RemoveAllViews();
            paginas.Clear();
            var activity = Context as Android.App.Activity;
            // Every page is built at once, whereas the real pager keeps only the pages within its
            // offscreen limit.
            for (var i = 0; i < adapter.Count; i++)
            {
                var pagina = new Android.Widget.FrameLayout(Context);
                AddView(pagina);
                paginas.Add(pagina);
                if (adapter is App.FragmentPagerAdapter fragmentos)
                {
                    var fragmento = fragmentos.GetItem(i);
                    if (fragmento.Activity == null)
                    {
                        fragmentos.Gerenciador.Fragmentos.Add((pagina.Id, fragmento, null));
                        fragmento.Anexar(activity, pagina, fragmentos.Gerenciador);
                    }
                    else if (fragmento.View != null)
                        pagina.AddView(fragmento.View);
                }
                else
                    adapter.InstantiateItem(pagina, i);
            }
            atual = Math.Min(atual, Math.Max(paginas.Count - 1, 0));
            Mostrar();
        }

        private void Mostrar()
        {
            for (var i = 0; i < paginas.Count; i++)
                paginas[i].Visibility = i == atual ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>The page's title as the adapter gives it.</summary>
        public string Titulo(int posicao) => adapter?.GetPageTitleFormatted(posicao)?.ToString();
    }
}

namespace Android.Support.V4.App
{
    public abstract class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        protected FragmentPagerAdapter(FragmentManager fm) { Gerenciador = fm; }
        internal FragmentManager Gerenciador { get; }
        public abstract Fragment GetItem(int position);
    }

    /// <summary>
    /// This behaves the same as its base here, whereas the real one destroys fragments that are off
    /// screen and keeps their saved state.
    /// </summary>
    public abstract class FragmentStatePagerAdapter : FragmentPagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm) : base(fm) { }
    }
}

namespace Android.Support.Design.Widget
{
    [Register("android/support/design/widget/TabLayout")]
    public class TabLayout : Android.Widget.LinearLayout
    {
        private V4.View.ViewPager pager;
        private readonly List<Tab> abas = new List<Tab>();

        public TabLayout(Context context) : base(context) { }

        public class Tab : Java.Lang.Object
        {
            internal TabLayout Layout { get; set; }
            public int Position { get; internal set; }
            public string Text { get; set; }
            public Tab SetText(string text) { Text = text; return this; }
            public Tab SetIcon(int resId) => this;
            public void Select() => Layout.Selecionar(this);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected;
        public int SelectedTabPosition { get; private set; }

        public Tab GetTabAt(int index) => index >= 0 && index < abas.Count ? abas[index] : null;
        public Tab NewTab() => new Tab { Layout = this };

        public void AddTab(Tab tab)
        {
            tab.Position = abas.Count;
            abas.Add(tab);
        }

        /// <summary>One tab per page of the pager, named by the adapter's titles, kept in step with it.</summary>
        public void SetupWithViewPager(V4.View.ViewPager viewPager)
        {
            pager = viewPager;
            viewPager.PageSelected += (s, e) => SelectedTabPosition = e.Position;
            // Tabs are rebuilt only when an adapter is set, not on NotifyDataSetChanged as with
            // the real TabLayout.
            viewPager.AdapterMudou += Montar;
            Montar();
        }

        /// <summary>The tabs are made again whenever the pager gets an adapter.</summary>
        private void Montar()
        {
            abas.Clear();
            for (var i = 0; i < (pager.Adapter?.Count ?? 0); i++)
                AddTab(NewTab().SetText(pager.Titulo(i)));
            SelectedTabPosition = pager.CurrentItem;
        }

        /// <summary>The person taps the tab with that title, or at that position.</summary>
        public override void DefinirTexto(string texto) =>
            (abas.Find(a => string.Equals(a.Text, texto, StringComparison.OrdinalIgnoreCase)) ?? abas[int.Parse(texto) - 1]).Select();

        internal void Selecionar(Tab tab)
        {
            SelectedTabPosition = tab.Position;
            if (pager != null)
                pager.CurrentItem = tab.Position;
            // This fires even for the tab already selected, whereas the real layout reports a
            // reselection instead.
            TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
        }

        public override string TextoParaExibir() => string.Join(" | ", abas.ConvertAll(a => (a.Position == SelectedTabPosition ? "*" : "") + a.Text));
    }
}
