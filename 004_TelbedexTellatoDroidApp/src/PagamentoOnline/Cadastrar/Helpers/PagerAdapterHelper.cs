/*
 * Builds the card form's four inputs once, in page order, and serves them as the pages of a
 * ViewPager. Each input's keyboard action goes to an OnEditorActionListenerHelper that knows its
 * page. Each text change is passed to the Communicator with its page, which lets the host mirror
 * the typing on the card picture.
 */
using Android.Content;
using Android.Support.V4.View;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers
{
    /// <summary>
    /// The four pages of the card form: number, expiry, holder's name and security code, one input
    /// each; the keyboard's action key moves on, or submits on the last page.
    /// </summary>
    internal class PagerAdapterHelper : PagerAdapter
    {
        private readonly EditText[] entradas;

        public PagerAdapterHelper(Context context, Communicator communicator)
        {
            InputEditCardNumber = Entrada(context, Resource.Id.cadastro_cartao_numero, Resource.String.cadastro_cartao_numero, InputTypes.ClassNumber);
            InputEditExpiredDate = Entrada(context, Resource.Id.cadastro_cartao_validade, Resource.String.cadastro_cartao_validade, InputTypes.ClassNumber);
            InputEditCardHolder = Entrada(context, Resource.Id.cadastro_cartao_titular, Resource.String.cadastro_cartao_titular, InputTypes.ClassText);
            InputEditCvvCode = Entrada(context, Resource.Id.cadastro_cartao_cvv, Resource.String.cadastro_cartao_cvv, InputTypes.ClassNumber);
            entradas = new[] { InputEditCardNumber, InputEditExpiredDate, InputEditCardHolder, InputEditCvvCode };

            for (var posicao = 0; posicao < entradas.Length; posicao++)
            {
                // A C# for-loop variable is shared by all iterations, so the lambda below captures
                // this per-iteration copy. Without it, every handler would read index 4, past the
                // end of the array.
                var pagina = posicao;
                // Only the last input gets Done; the others get Next.
                entradas[posicao].ImeOptions = posicao == entradas.Length - 1 ? ImeAction.Done : ImeAction.Next;
                entradas[posicao].SetOnEditorActionListener(new OnEditorActionListenerHelper(communicator, posicao));
                // Each change sends the whole current text, not just the change, so the picture
                // always shows what the field holds.
                entradas[posicao].TextChanged += (s, e) => communicator.UpdateText(entradas[pagina].Text, pagina);
            }
        }

        public EditText InputEditCardNumber { get; }
        public EditText InputEditExpiredDate { get; }
        public EditText InputEditCardHolder { get; }
        public EditText InputEditCvvCode { get; }

        public override int Count => entradas.Length;

        /// <summary>
        /// A page is the input itself, not a new view, so the text typed in it is kept.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            container.AddView(entradas[position]);
            return entradas[position];
        }

        private static EditText Entrada(Context context, int id, int dica, InputTypes tipo)
        {
            return new EditText(context) { Id = id, Hint = context.GetString(dica), InputType = tipo };
        }
    }
}
