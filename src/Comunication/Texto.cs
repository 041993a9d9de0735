/*
 * Extension helpers that normalise strings. Accent removal writes the text into ISO-8859-8 bytes
 * and reads those bytes back as UTF-8, so characters that code page cannot hold are replaced by
 * its encoder fallback. The static constructor registers the code-page provider that GetEncoding
 * needs for that page. Other helpers strip punctuation, keep only ASCII letters, digits and
 * spaces, map null to empty, and zero-pad numbers.
 */
namespace Utility.Comunication
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class Texto
    {
        /// <summary>
        /// Runs before any member is used, so the first GetEncoding("iso-8859-8") call already
        /// finds the code page.
        /// </summary>
        static Texto()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Null or empty input returns "", while both Upper variants below return null unchanged.
        /// </summary>
        public static string RemoverAcentos(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            var bytes = Encoding.GetEncoding("iso-8859-8").GetBytes(input);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Uppercases, removes / . - ( ), then keeps only letters, digits and spaces. For example,
        /// "(11) 9876-5432" becomes "11 98765432".
        /// </summary>
        public static string UpperRemoverAcentos(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var bytes = Encoding.GetEncoding("iso-8859-8").GetBytes(input.ToUpper().Replace("/","").Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", ""));
            return TiraCaracterEspecial(Encoding.UTF8.GetString(bytes));
        }

        /// <summary>
        /// Unlike the variant above, punctuation is kept and no character filtering follows.
        /// </summary>
        public static string UpperRemoverAcentosEndereco(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var bytes = Encoding.GetEncoding("iso-8859-8").GetBytes(input.ToUpper());
            return Encoding.UTF8.GetString(bytes);
        }

        public static string TiraCaracterEspecial(this string valor)
        {
            StringBuilder retorno = new StringBuilder();

            if (!String.IsNullOrEmpty(valor))
            {
                char[] word = valor.ToCharArray();
                foreach (char c in word)
                {
                    // Tests each character on its own against the pattern; null or empty input
                    // yields "".
                    if (Regex.IsMatch(c.ToString(), "^[a-zA-Z0-9 ]+$"))
                        retorno.Append(c);
                }
            }

            return retorno.ToString();
        }

        public static string ToStringNew(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            return value;
        }

        public static string TrimEspecial(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            return value.Trim();
        }

        /// <summary>
        /// Left-pads with zeros to the given length: 42 with length 5 gives "00042", and longer
        /// values are returned unchanged. The minus sign counts toward the length, so -5 with
        /// length 4 gives "00-5".
        /// </summary>
        public static string CompleteNumero(this int value, int lenght)
        {
            string retorno = value.ToString();
            while (retorno.Length < lenght)
            {
                retorno = "0" + retorno;
            }
            return retorno;
        }
    }

}
