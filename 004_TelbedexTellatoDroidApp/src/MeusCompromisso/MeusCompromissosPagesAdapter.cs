/*
 * Supplies the appointment tabs' fragments and titles to the ViewPager from two parallel lists.
 * `AddFragment` appends to both lists, so index i gives a fragment and its title. The stored
 * instances are returned as they are.
 */
using System.Collections.Generic;
using Android.Content.PM;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Passados;
using Telbedex.Tellato.Droid.Util;


namespace Telbedex.Tellato.Droid.App.MeusCompromisso
{
    public class MeusCompromissosPagesAdapter : FragmentPagerAdapter
    {
        List<Fragment> listaDeFragments = new List<Fragment>();
        List<string> listaDeTitulosDasFragments = new List<string>();

        public MeusCompromissosPagesAdapter(FragmentManager manager) : base(manager)
        { }

        public override int Count
        {
            // The page count follows the fragment list. Titles stay in step only when pages are
            // added through `AddFragment`.
            get { return listaDeFragments.Count; }
        }

        public override Android.Support.V4.App.Fragment GetItem(int postion)
        {
            return listaDeFragments[postion];
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            // Wraps the title at the same index as a Java string for the tab label.
            return new Java.Lang.String(listaDeTitulosDasFragments[position]);
        }

        public void AddFragment(Fragment fragment, string title)
        {
            listaDeFragments.Add(fragment);
            listaDeTitulosDasFragments.Add(title);
        }
    }
}
