/*
 * Plays console beeps chosen by sound type, either on the calling thread or on a new thread so the
 * caller does not wait.
 */
namespace Utility.Sound
{
    using System.Threading;

    public enum TypeSound : byte
    {
        Ok,
        Satisfactory,
        Erro
    }

    public static class Beep
    {
        /// <summary>
        /// Emite um som de acordo co o tipo de som desejado
        /// </summary>
        /// <param name="type">Tipo do som</param>
        public static void AssincronoBeep(TypeSound type)
        {
            // Starts a new foreground thread on each call. The caller returns at once, but the
            // process stays alive until the beeps finish.
            Thread thread = new Thread(() => SincronoBeep(type));
            thread.Start();
        }
        public static void SincronoBeep(TypeSound type)
        {
            switch (type)
            {
                // Ok and Satisfactory, like any unlisted value, give the same default beep; Erro
                // plays three 300 ms tones at 1000 Hz, about 900 ms in total.
                case TypeSound.Ok:
                    System.Console.Beep();
                    break;
                case TypeSound.Satisfactory:
                    System.Console.Beep();
                    break;
                case TypeSound.Erro:
                    System.Console.Beep(1000, 300);
                    System.Console.Beep(1000, 300);
                    System.Console.Beep(1000, 300);
                    break;
                default:
                    System.Console.Beep();
                    break;
            }
        }
    }
}
