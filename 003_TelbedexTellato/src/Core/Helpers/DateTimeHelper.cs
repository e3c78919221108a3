namespace Telbedex.Tellato.Core.Helpers
{
    /// <summary>
    /// Weekday names; day 1 is Sunday and day 7 is Saturday.
    /// </summary>
    public static class DateTimeHelper
    {
        private static readonly string[] nomesCurtos = { "Dom", "Seg", "Ter", "Qua", "Qui", "Sex", "Sáb" };

        public static string NomeCurtoDoDiaDaSemana(int diaDaSemana)
        {
            return nomesCurtos[diaDaSemana - 1];
        }

        public static string NomeDoDiaDaSemanaAbreviado(int diaDaSemana)
        {
            return NomeCurtoDoDiaDaSemana(diaDaSemana);
        }
    }
}
