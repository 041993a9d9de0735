/*
 * Command-line demo that runs one input through the utility library: it checks an EAN-13 code,
 * strips accents from a text, encrypts and then decrypts that text, and formats a distance and a
 * duration.
 */
namespace Exemplo
{
    using System;
    using System.Globalization;
    using Utility.Comunication;
    using Utility.Extensions;
    using Utility.Security;

    public static class Program
    {
        public static int Main(string[] args)
        {
            // All four positional arguments are required; with fewer, it prints the usage line and
            // exits with code 1 before any parsing.
            if (args.Length < 4)
            {
                Console.WriteLine("uso: Exemplo.exe <codigo EAN-13> <texto> <metros> <segundos>");
                return 1;
            }

            string codigo = args[0];
            string texto = args[1];
            // Parsing with the invariant culture makes "1.5" mean one and a half metres on any
            // machine. The seconds argument is parsed with the current culture.
            double metros = double.Parse(args[2], CultureInfo.InvariantCulture);
            int segundos = int.Parse(args[3]);

            Console.WriteLine("EAN-13 valido: " + codigo.ValidacaoEAN13());
            Console.WriteLine("Validacao completa: " + codigo.ValidacaoCompleta());
            Console.WriteLine("Sem acentos: " + texto.RemoverAcentos());

            // The same instance encrypts and decrypts, so both calls use its default key.
            var criptografia = new Criptografia();
            string criptografado = criptografia.Encrypt(texto);
            Console.WriteLine("Criptografado: " + criptografado);
            Console.WriteLine("Decriptografado: " + criptografia.Decrypt(criptografado));

            Console.WriteLine("Distancia: " + metros.Distancia());
            Console.WriteLine("Duracao: " + segundos.Duracao());
            return 0;
        }
    }
}
