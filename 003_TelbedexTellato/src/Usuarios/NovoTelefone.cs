/*
 * Phone entry sent at sign-up, with Ddd and Numero strings.
 */
namespace Telbedex.Tellato.Usuarios
{
    public class NovoTelefone
    {
        public string Ddd { get; set; }
        public string Numero { get; set; }
    }
}
