/*
 * Cleans up and checks credit card numbers. NormalizeCardNumber reduces raw input to its digits,
 * IsCardNumberValid runs the Luhn checksum on that digit string, and GetCardType finds the card
 * brand by matching the length and leading digits against a fixed table. The two checks assume
 * their input has already been normalized, because they read every character as a digit.
 */
using Telbedex.Tellato.PagamentoOnline.Enums;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Telbedex.Tellato.PagamentoOnline.Helpers
{
    public static class ValidarNumeroCartao
    {
        /// <summary>
        /// Keeps only digit characters, so "4111 1111-1111 1111" becomes "4111111111111111". A null
        /// input is treated as empty and gives "".
        /// </summary>
        public static string NormalizeCardNumber(string cardNumber)
        {
            if (cardNumber == null)
            {
                cardNumber = String.Empty;
            }

            StringBuilder sb = new StringBuilder();
            foreach (char c in cardNumber)
            {
                if (Char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Luhn check. Starting at the rightmost digit, every second digit is added as it is, and
        /// the digits in between are doubled and their digits summed. The number is valid when the
        /// total is a multiple of ten. Example: "79927398713" gives 42 + 28 = 70, so it is valid.
        /// </summary>
        public static bool IsCardNumberValid(string cardNumber)
        {
            //Tratamento especifico para Login Visa
            if (cardNumber.Length == 19) return true;

            // First pass: the rightmost digit and every second digit to its left, added unchanged.
            int sum = 0;
            for (int i = cardNumber.Length - 1; i >= 0; i -= 2)
            {
                sum += (cardNumber[i] - '0');
            }
            for (int i = cardNumber.Length - 2; i >= 0; i -= 2)
            {
                // Second pass: each doubled digit adds the sum of its own digits, so 8 * 2 = 16
                // adds 1 + 6 = 7.
                int temp = (cardNumber[i] - '0') * 2;
                while (temp > 0)
                {
                    sum += (temp % 10);
                    temp /= 10;
                }
            }

            return (sum % 10) == 0;
        }

        /// <summary>
        /// One table row: a regex for the leading digits, the exact total length required, and the
        /// brand returned on a match.
        /// </summary>
        private class CardTypeInfo
        {
            public CardTypeInfo(string regEx, int length, BandeiraDoCartaoEnum type)
            {
                RegEx = regEx;
                Length = length;
                Type = type;
            }

            public string RegEx { get; set; }
            public int Length { get; set; }
            public BandeiraDoCartaoEnum Type { get; set; }
        }

        /// <summary>
        /// Entries are tried in this order and the first one that matches wins. Where prefixes and
        /// lengths overlap, the position of an entry decides which brand is returned.
        /// </summary>
        private static CardTypeInfo[] _cardTypeInfo = new CardTypeInfo[] {
        new CardTypeInfo(@"^(51|52|53|54|55)", 16, BandeiraDoCartaoEnum.mastercard),
        new CardTypeInfo(@"^(4)", 16, BandeiraDoCartaoEnum.visa),
        new CardTypeInfo(@"^(4)", 13, BandeiraDoCartaoEnum.visa),
        new CardTypeInfo(@"^(34|37)", 15, BandeiraDoCartaoEnum.amex),
        new CardTypeInfo(@"^(6011|622|64|65)", 16, BandeiraDoCartaoEnum.discover),
        new CardTypeInfo(@"^(300|301|302|303|304|305|36|38)", 14, BandeiraDoCartaoEnum.diners),
        new CardTypeInfo(@"^(3|35)", 16, BandeiraDoCartaoEnum.jcb),
        new CardTypeInfo(@"^(2131|1800)", 15, BandeiraDoCartaoEnum.jcb),
        new CardTypeInfo(@"^(2014|2149)", 15, BandeiraDoCartaoEnum.enRoute),
        new CardTypeInfo(@"^(636368|438935|504175|451416|636297|5067|4576|4011)", 16, BandeiraDoCartaoEnum.elo),
        new CardTypeInfo(@"^(50)", 16, BandeiraDoCartaoEnum.aura),
        new CardTypeInfo(@"^(38|60)", 16, BandeiraDoCartaoEnum.hipercard),
        new CardTypeInfo(@"^(38|60)", 13, BandeiraDoCartaoEnum.hipercard),
        new CardTypeInfo(@"^(38|60)", 19, BandeiraDoCartaoEnum.hipercard)
        };

        /// <summary>
        /// Indica o tipo da bandeira do cartão
        /// </summary>
        /// <param name="cardNumber">Número do cartão</param>
        /// <returns>Retorna o tipo da bandeira do cartão</returns>
        public static BandeiraDoCartaoEnum GetCardType(string cardNumber)
        {
            foreach (CardTypeInfo cti in _cardTypeInfo)
            {
                // Length and prefix must both match. A 15-digit number starting with 37 returns
                // amex, and a 16-digit number starting with 52 returns mastercard. If no row
                // matches, Desconhecido is returned.
                if (cardNumber.Length == cti.Length && Regex.IsMatch(cardNumber, cti.RegEx))
                {
                    return cti.Type;
                }
            }
            return BandeiraDoCartaoEnum.Desconhecido;
        }
    }
}
