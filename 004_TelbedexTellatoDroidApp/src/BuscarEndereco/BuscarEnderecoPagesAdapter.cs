/*
 * Feeds the address-search ViewPager from two parallel lists, one of fragments and one of tab
 * titles. AddFragment keeps the two at equal length, so one position indexes both.
 */
using System.Collections.Generic;
using Android.Support.V4.App;
using Java.Lang;
using Android.Runtime;
using Java.Interop;

namespace Telbedex.Tellato.Droid.App.BuscarEndereco
{
    public class BuscarEnderecoPagesAdapter : FragmentPagerAdapter
    {
        private List<Fragment> listaDeFragments = new List<Fragment>();
        private List<string> listaDeTitulosDasFragments = new List<string>();

        public BuscarEnderecoPagesAdapter(FragmentManager manager) : base(manager)
        {
        }

        public override int Count
        {
            get { return listaDeFragments.Count; }
        }

        /// <summary>
        /// The position comes from the pager and must be below Count. FragmentPagerAdapter asks for
        /// a page only when that page's fragment is not yet in the manager.
        /// </summary>
        public override Fragment GetItem(int postion)
        {
            return listaDeFragments[postion];
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // Wrapped in a Java String because the pager expects an ICharSequence.
            return new String(listaDeTitulosDasFragments[position]);
        }

        public void AddFragment(Fragment fragment, string title)
        {
            listaDeFragments.Add(fragment);
            listaDeTitulosDasFragments.Add(title);
        }
    }
}
