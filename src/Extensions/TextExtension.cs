/*
 * Checks EAN-13 barcodes: the length and check digit are validated, and a stricter variant also
 * requires a fixed leading prefix.
 */
namespace Utility.Extensions
{
    using System;
    using System.Linq;

    public static class TextExtension
    {
        /// <summary>
        /// Valida o digito verificador de um codigo EAN-13
        /// </summary>
        /// <param name="codigo">Codigo de barras</param>
        /// <returns>Verdadeiro quando o codigo e valido</returns>
        public static bool ValidacaoEAN13(this string codigo)
        {
            // Any non-digit character makes Convert.ToInt32 throw, which is caught and returned as
            // false.
            try
            {
                if (string.IsNullOrEmpty(codigo) || codigo.Trim().Length != 13)
                {
                    return false;
                }

                codigo = codigo.Trim();
                int digitoVerificador = Convert.ToInt32(codigo.LastOrDefault().ToString());

                int soma = 0;
                for (int posicao = 0; posicao < 12; posicao++)
                {
                    int digito = Convert.ToInt32(codigo[posicao].ToString());
                    // The weight is 1 at even indexes and 3 at odd ones (posicao % 2 * 2 + 1).
                    soma += digito * (posicao % 2 * 2 + 1);
                }

                // Rounds the sum up to a multiple of 10, and the gap is the expected digit: a sum
                // of 57 gives 60 and digit 3, and a sum of 60 gives digit 0.
                int proximoMultiplo = soma;
                while (proximoMultiplo % 10 != 0)
                {
                    proximoMultiplo++;
                }

                int digitoCalculado = proximoMultiplo - soma;
                return digitoVerificador == digitoCalculado;
            }
            catch
            {
                return false;
            }
        }

        public static bool ValidacaoCompleta(this string codigo)
        {
            // A null code fails the first check, so StartsWith is never reached with null.
            return ValidacaoEAN13(codigo) && codigo.StartsWith("7891276");
        }
    }
}
