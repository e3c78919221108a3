using System.Linq;
using System.Text;
using Android.Widget;

namespace Telbedex.Tellato.Droid.Util
{
    /// <summary>
    /// Input masks: '#' stands for a digit, any other character is written as it is.
    /// </summary>
    public static class Mascaras
    {
        public const string Telefone = "(##) #####-####";
        public const string Data = "##/##/####";
        public const string CPF = "###.###.###-##";
        public const string CEP = "#####-###";
    }

    /// <summary>
    /// Keeps the text of a field in the form of its mask while the user types.
    /// </summary>
    public class Mascara
    {
        private readonly EditText campo;
        private readonly string mascara;
        private bool aplicando;

        public Mascara(EditText campo, string mascara)
        {
            this.campo = campo;
            this.mascara = mascara;
            campo.TextChanged += (s, e) => Aplicar();
        }

        private void Aplicar()
        {
            if (aplicando)
                return;
            aplicando = true;
            campo.Text = Formatar(campo.Text, mascara);
            aplicando = false;
        }

        /// <summary>
        /// The digits of the text, e.g. "(31) 98888-7777" gives "31988887777".
        /// </summary>
        public static string Unmask(string texto)
        {
            return new string((texto ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        public static string Formatar(string texto, string mascara)
        {
            var digitos = Unmask(texto);
            var resultado = new StringBuilder();
            var indice = 0;
            foreach (var caractere in mascara)
            {
                if (indice >= digitos.Length)
                    break;
                resultado.Append(caractere == '#' ? digitos[indice++] : caractere);
            }
            return resultado.ToString();
        }
    }

    public static class MascaraExtensions
    {
        public static Mascara AplicarMascara(this EditText campo, string mascara)
        {
            return new Mascara(campo, mascara);
        }

        public static Mascara AplicarMascara(this EditText campo, Mascara mascara)
        {
            return mascara;
        }
    }
}
