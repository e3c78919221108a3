/*
 * A notification as shown in a list. EnviadoEm turns its timestamp into relative Portuguese text.
 */
using Telbedex.Tellato.Core.Helpers;
using System;

namespace Telbedex.Tellato.Notificacoes
{
    public class DetalheNotificacao
    {
        public int Id { get; set; }
        public DateTime DataHora { get; set; }

        public string EnviadoEm
        {
            get
            {
                // DataHora is compared with UtcNow, so it is read as UTC, while the later branches
                // format it unchanged. For example, 90 seconds old gives "Há 1 min" and 3.5 hours
                // old gives "Há 3h atrás".
                var intervalo = DateTime.UtcNow - DataHora;
                if (intervalo.TotalDays < 1)
                {
                    if (intervalo.TotalHours < 1)
                    {
                        return $"Há {(int)intervalo.TotalMinutes} min";
                    }
                    else
                    {
                        return $"Há {(int)intervalo.TotalHours}h atrás";
                    }
                }
                else if (intervalo.TotalDays <= 7)
                {
                    // Up to seven days old, it shows the short weekday with a capital first letter
                    // plus the time. Older notifications show the day and month name. Both use the
                    // current culture.
                    string data = DataHora.ToString("ddd").PrimeiraLetraMaiuscula();

                    return $"{data} às {DataHora:HH:mm}";
                }
                else
                {
                    return $"{DataHora:dd 'de' MMMM}";
                }
            }
        }

        public string Estabelecimento { get; set; }
        public string UrlFoto { get; set; }
        public string TextoCompleto { get; set; }
    }

}
