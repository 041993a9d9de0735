/*
 * Turns metres into a distance string and whole seconds into a short duration string. The two
 * Duracao overloads share one formatting rule, and the double version rounds to an int first.
 */
using System;

namespace Utility.Extensions
{
    public static class DoubleExtension
    {
        /// <summary>
        /// Below 1000 the value is shown in metres with two decimals (850 → "850.00m"); otherwise
        /// it is shown in kilometres (1500 → "1.50Km"). Separators follow the current culture.
        /// </summary>
        public static string Distancia(this double metros)
        {
            if (metros < 1000)
            {
                return metros.ToString("0.00") + "m";

            }
            else
            {
                return (metros / 1000).ToString("#,###,##0.00") + "Km";
            }
        }

        /// <summary>
        /// Only days, hours and minutes are shown, each followed by a space: 3725 gives "1h 2m ",
        /// while anything under 60 seconds, or a negative value, gives "".
        /// </summary>
        public static string Duracao(this int segundos)
        {
            string duracao = "";
            TimeSpan tSpan = new TimeSpan(0, 0, segundos);

            if (tSpan.Days > 0)
                duracao = tSpan.Days.ToString() + "d " + tSpan.Hours.ToString() + "h " + tSpan.Minutes.ToString() + "m ";
            else if (tSpan.Hours > 0)
                duracao = tSpan.Hours.ToString() + "h " + tSpan.Minutes.ToString() + "m ";
            else if (tSpan.Minutes > 0)
                duracao = tSpan.Minutes.ToString() + "m ";

            return duracao;
        }

        public static string Duracao(this double segundosD)
        {
            string duracao = "";

            // Convert.ToInt32 rounds half to even, so 59.6 becomes 60 and formats as "1m ".
            int segundos = Convert.ToInt32(segundosD);

            TimeSpan tSpan = new TimeSpan(0, 0, segundos);

            if (tSpan.Days > 0)
                duracao = tSpan.Days.ToString() + "d " + tSpan.Hours.ToString() + "h " + tSpan.Minutes.ToString() + "m ";
            else if (tSpan.Hours > 0)
                duracao = tSpan.Hours.ToString() + "h " + tSpan.Minutes.ToString() + "m ";
            else if (tSpan.Minutes > 0)
                duracao = tSpan.Minutes.ToString() + "m ";

            return duracao;
        }
    }
}
