/*
 * Callback for a spinner item click that passes the item text and its position.
 */
namespace Telbedex.Tellato.Droid.Util
{
    interface IOnSpinerItemClick
    {
        void OnItemSpinnerClick(string item, int position);
    }
}
