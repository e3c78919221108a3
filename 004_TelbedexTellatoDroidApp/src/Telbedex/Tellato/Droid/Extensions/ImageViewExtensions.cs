using Android.Content;
using Android.Widget;
using Square.Picasso;

namespace Telbedex.Tellato.Droid.Extensions
{
    public static class ImageViewExtensions
    {
        /// <summary>
        /// Loads the picture of the address into the view; without an address the placeholder
        /// (or the error image) is shown.
        /// </summary>
        public static void CarregarImagemDeUrl(this ImageView imageView, string url, Context context, int? placeholder, int? erro = null, bool centralizar = true)
        {
            if (string.IsNullOrEmpty(url))
            {
                var imagem = placeholder ?? erro;
                if (imagem.HasValue)
                    imageView.SetImageResource(imagem.Value);
                return;
            }

            var requisicao = Picasso.With(context).Load(url);
            if (placeholder.HasValue)
                requisicao = requisicao.Placeholder(placeholder.Value);
            if (erro.HasValue)
                requisicao = requisicao.Error(erro.Value);
            if (centralizar)
                requisicao = requisicao.Fit().CenterCrop();
            requisicao.Into(imageView);
        }
    }
}
