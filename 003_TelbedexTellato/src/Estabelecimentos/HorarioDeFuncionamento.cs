/*
 * One opening period: a weekday number with its opening and closing times kept as strings.
 */
namespace Telbedex.Tellato.Estabelecimentos
{
    public class HorarioDeFuncionamento
    {
        public int DiaDaSemana { get; set; }
        public string HoraAbertura { get; set; }
        public string HoraFechamento { get; set; }
    }
}
