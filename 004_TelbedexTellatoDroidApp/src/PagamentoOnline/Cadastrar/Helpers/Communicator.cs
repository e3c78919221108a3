/*
 * Card-form helper contract: flip the card preview, update the progress, the pager and
 * per-position text, validate the field at a position, and submit.
 */
namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers
{
    interface Communicator
    {
        void FlipToCardView(bool mostrarVerso);
        void UpdateProgressBar(int progress);
        void UpdateViewPager();
        void Submit();
        void UpdateText(string s, int position);        
        bool ValidateEditText(int position);
    }
}
