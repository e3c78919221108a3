using Telbedex.Tellato.Dispositivos.Enums;

namespace Telbedex.Tellato.Dispositivos
{
    /// <summary>
    /// The device registered for push notifications.
    /// </summary>
    public class Dispositivo
    {
        public string Token { get; set; }
        public TipoPlataformaEnum Plataforma { get; set; }
    }
}
