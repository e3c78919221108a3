/*
 * Data shapes for the app data reply. DadosDoApp carries one Comunicado, which holds an id, type,
 * action and action text, a list of images and the popup colours. Each image has a width and
 * height, a size identifier, a URL and a minimum and maximum vertical position for the button.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.App
{
    public class DadosDoApp
    {
        public Comunicado Comunicado { get; set; }
    }

    public class Comunicado
    {
        public Comunicado()
        {
            // Imagens starts as an empty list so callers can iterate it without a null check,
            // though assigning through the setter can still make it null.
            Imagens = new List<ImagemComunicado>(); 
        }

        public string Id { get; set; }
        public string Tipo { get; set; }
        public string Acao { get; set; }
        public string TextoDaAcao { get; set; }
        public List<ImagemComunicado> Imagens { get; set; }
        public CoresDaPopup Cores { get; set; }
    }

    public class ImagemComunicado
    {
        public int Largura { get; set; }
        public int Altura { get; set; }
        public string IdentificadorDeTamanho { get; set; }
        public PosicaoVertical PosicaoVerticalDoBotao { get; set; }
        public string Url { get; set; }
    }

    public class CoresDaPopup
    {
        public string CorDaBarra { get; set; }
        public string CorDoBotaoDeAcao { get; set; }
        public string CorDoBotaoDeFechar { get; set; }
        public string CorDoTextoDoBotaoDeAcao { get; set; }
    }

    public class PosicaoVertical
    {
        public int PosicaoMinima { get; set; }
        public int PosicaoMaxima { get; set; }
    }
}
