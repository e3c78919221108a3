/*
 * Fragment that shows one establishment photo in a carousel, with a caption giving its place in
 * the sequence. The full constructor packs the URL, the zero-based position and the total into
 * Arguments. OnCreate restores the fields from Arguments, and OnCreateView loads the picture
 * through the CarregarImagemDeUrl extension and writes the caption.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Extensions;

namespace Telbedex.Tellato.Droid.HotSite.CarouselFotosEstabelecimento
{
    public class FotoDoCarouselDeFotosDoEstabelecimentoFragment : Android.Support.V4.App.Fragment
    {
        #region Atributos

        private string _urlDaFoto;
        private int posicaoNoCarousel;
        private int quantidadeDePosicoesDoCarousel;

        #endregion

        #region Construtores

        /// <summary>
        /// The parameterless constructor is what the platform calls when it recreates the fragment;
        /// OnCreate then reads the URL, position and total back from the arguments.
        /// </summary>
        public FotoDoCarouselDeFotosDoEstabelecimentoFragment()
        {

        }

        public FotoDoCarouselDeFotosDoEstabelecimentoFragment(string urlDaFoto, int posicao, int totalDeFotos)
        {
            _urlDaFoto = urlDaFoto;
            posicaoNoCarousel = posicao;
            quantidadeDePosicoesDoCarousel = totalDeFotos;
            Arguments = new Bundle();
            // Keys come from nameof, so the writer here and the reader in OnCreate always use the
            // same key, even if a field is renamed.
            Arguments.PutString(nameof(_urlDaFoto), urlDaFoto);
            Arguments.PutInt(nameof(posicaoNoCarousel), posicao);
            Arguments.PutInt(nameof(quantidadeDePosicoesDoCarousel), totalDeFotos);
        }

        #endregion

        #region Métodos

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _urlDaFoto = Arguments?.GetString(nameof(_urlDaFoto));
            // Without Arguments, position and total fall back to 0, which gives the caption "1 de
            // 0".
            posicaoNoCarousel = Arguments?.GetInt(nameof(posicaoNoCarousel)) ?? 0;
            quantidadeDePosicoesDoCarousel = Arguments?.GetInt(nameof(quantidadeDePosicoesDoCarousel)) ?? 0;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_carousel_fotos_estabelecimento, container, false);

            DefineImagemVindaDaUrl(view.FindViewById<ImageView>(Resource.Id.foto_do_carousel_de_fotos_do_estabelecimento), _urlDaFoto);

            // The position is zero-based, so the third of five photos (posicao 2) shows "3 de 5".
            string posicaoDaFotoNoCarrousel = string.Format("{0} de {1}", posicaoNoCarousel + 1, quantidadeDePosicoesDoCarousel);

            view.FindViewById<TextView>(Resource.Id.PosicaoDaFotoNoCarrousel).SetText(posicaoDaFotoNoCarrousel, TextView.BufferType.Spannable);

            return view;
        }

        private void DefineImagemVindaDaUrl(ImageView fotoDoEstabelecimento, string urlFoto)
        {
            fotoDoEstabelecimento.CarregarImagemDeUrl(urlFoto, Context, null, Resource.Drawable.default_no_image, false);
            // CenterCrop fills the image view and crops the overflow while keeping the picture's
            // aspect ratio.
            fotoDoEstabelecimento.SetScaleType(ImageView.ScaleType.CenterCrop);
        }

        #endregion
    }
}
