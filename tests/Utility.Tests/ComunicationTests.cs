/*
 * xUnit tests that pin down the library's response wrapper, text helpers and mail sending. The
 * response tests check message kinds and that a populated response comes back unchanged from XML
 * and data-contract serialization. The text tests fix the exact output of the accent, punctuation
 * and padding helpers, including null and empty input. The email tests send real messages and then
 * read them back from a maildir named by the UTILITY_MAILDIR variable, so that variable must point
 * at the delivery folder.
 */
namespace Utility.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using Utility.Comunication;
    using Utility.Extensions;
    using Xunit;

    public class MessageResponseTests
    {
        [Fact]
        public void ResultadoSemMensagens()
        {
            // A response built from a result alone starts with an empty message list, so none of
            // the kind checks report anything.
            var resposta = new MessageResponse<int>(7);

            Assert.Equal(7, resposta.Result);
            Assert.Empty(resposta.Exceptions);
            Assert.False(resposta.HasErrors() || resposta.HasWarnings() || resposta.HasInfos());
        }

        [Fact]
        public void TiposDeMensagem()
        {
            // The one-string constructor is expected to record the message as an Error, while the
            // second call sets Warning explicitly.
            var erro = new MessageResponse<int>("falhou");
            Assert.True(erro.HasErrors());
            Assert.False(erro.HasWarnings());

            var aviso = new MessageResponse<int>("cuidado", ResponseKind.Warning);
            Assert.True(aviso.HasWarnings());
            Assert.False(aviso.HasErrors());
            // HasResponseKinds is true when any one of the listed kinds is present: the Warning
            // alone satisfies (Error, Warning), and nothing satisfies (Error, Info).
            Assert.True(aviso.HasResponseKinds(ResponseKind.Error, ResponseKind.Warning));
            Assert.False(aviso.HasResponseKinds(ResponseKind.Error, ResponseKind.Info));
        }

        /// <summary>
        /// Builds a response with a list result, a row count and one warning, so a round trip can
        /// lose something in each of these three places.
        /// </summary>
        private static MessageResponse<List<string>> Resposta()
        {
            var resposta = new MessageResponse<List<string>>("parcial", ResponseKind.Warning);
            resposta.Result = new List<string> { "a", "b" };
            resposta.TotalRow = 2;
            return resposta;
        }

        /// <summary>
        /// Shared assertions for both serializers: the result list, TotalRow, the single message
        /// text and its Warning kind must all survive.
        /// </summary>
        private static void Conferir(MessageResponse<List<string>> copia)
        {
            Assert.Equal(new[] { "a", "b" }, copia.Result);
            Assert.Equal(2, copia.TotalRow);
            Assert.Equal("parcial", copia.Exceptions.Single().Description);
            Assert.True(copia.HasWarnings());
        }

        [Fact]
        public void SobreviveAoXmlSerializer()
        {
            Conferir(Resposta().XmlSerializeToString().XmlDeserializeFromString<MessageResponse<List<string>>>());
        }

        [Fact]
        public void SobreviveAoDataContractSerializer()
        {
            var serializador = new DataContractSerializer(typeof(MessageResponse<List<string>>));
            var memoria = new MemoryStream();
            serializador.WriteObject(memoria, Resposta());
            // The stream must be rewound after WriteObject; otherwise ReadObject would start at
            // the end and find no data.
            memoria.Position = 0;

            Conferir((MessageResponse<List<string>>)serializador.ReadObject(memoria));
        }
    }

    public class TextoTests
    {
        [Fact]
        public void RemoveAcentos()
        {
            // Accented letters and cedillas map to their base letters, and case is preserved.
            Assert.Equal("Joao Acao ceu AEIOU", "João Ação çéü ÁÉÍÓÚ".RemoverAcentos());
            // The upper-case variant drops the hyphen, parentheses, slash and full stop without
            // putting spaces in their place, so "São-João" becomes "SAOJOAO" and "(12/3)." becomes
            // "123".
            Assert.Equal("RUA SAOJOAO 123", "Rua São-João (12/3).".UpperRemoverAcentos());
            // The address variant keeps the comma and the spaces that the plain upper-case variant
            // would remove.
            Assert.Equal("RUA SAO JOAO, 12", "Rua São João, 12".UpperRemoverAcentosEndereco());
        }

        [Fact]
        public void EntradaVazia()
        {
            Assert.Equal("", ((string)null).RemoverAcentos());
            // Null handling differs: UpperRemoverAcentos returns null, while the other helpers
            // return an empty string.
            Assert.Null(((string)null).UpperRemoverAcentos());
            Assert.Equal("", "".UpperRemoverAcentosEndereco());
            Assert.Equal("", ((string)null).TiraCaracterEspecial());
            Assert.Equal("", ((string)null).ToStringNew());
            Assert.Equal("", ((string)null).TrimEspecial());
            Assert.Equal("a b", "  a b ".TrimEspecial());
        }

        [Fact]
        public void TiraCaracterEspecial()
        {
            // Only letters, digits and spaces remain; "#", ",", "@" and "!" are removed.
            Assert.Equal("Ab 12", "A#b, 1@2!".TiraCaracterEspecial());
        }

        [Fact]
        public void CompleteNumero()
        {
            Assert.Equal("00042", 42.CompleteNumero(5));
            // Padding only adds leading zeros. A number wider than the requested width comes back
            // whole, not cut.
            Assert.Equal("123456", 123456.CompleteNumero(3));
        }
    }

    public class EmailTests
    {
        /// <summary>
        /// Finds the one delivered file in the maildir's "new" folder whose text has this subject
        /// header. Single fails on zero or several matches, so each test uses a GUID subject to
        /// stay unique across runs.
        /// </summary>
        private static string Mensagem(string assunto)
        {
            string maildir = Environment.GetEnvironmentVariable("UTILITY_MAILDIR");
            Assert.False(string.IsNullOrEmpty(maildir), "UTILITY_MAILDIR vazio: rode os testes por tests/run.sh");
            return Directory.GetFiles(Path.Combine(maildir, "new")).Select(File.ReadAllText)
                .Single(texto => texto.Contains("Subject: " + assunto));
        }

        [Fact]
        public void EnviaParaVariosComBcc()
        {
            string assunto = "Teste " + Guid.NewGuid().ToString("N");
            var email = new Email { Bcc = "oculto@example.com" };

            Assert.True(email.enviaEmail(assunto, "<p>Olá</p>", "a@example.com;b@example.com"));

            string mensagem = Mensagem(assunto);
            // The "(?m)" flag anchors each header to its own line, and "\r?" accepts either line
            // ending.
            Assert.Matches(@"(?m)^To: a@example\.com, b@example\.com\r?$", mensagem);
            Assert.Matches(@"(?m)^X-RcptTo: a@example\.com, b@example\.com, oculto@example\.com\r?$", mensagem);
            // The Bcc address may appear on exactly one line, the X-RcptTo header, so it is never
            // exposed in To.
            Assert.Single(mensagem.Split('\n'), linha => linha.Contains("oculto@"));
            Assert.Contains("Content-Type: text/html; charset=iso-8859-1", mensagem);
            // The body is sent as quoted-printable ISO-8859-1, so "á" in the source appears as
            // "=E1".
            Assert.Contains("<p>Ol=E1</p>", mensagem);
        }

        [Fact]
        public void IgnoraEnderecosEmBranco()
        {
            string assunto = "Lista " + Guid.NewGuid().ToString("N");
            string anexo = "anexo-" + Guid.NewGuid().ToString("N") + ".txt";

            // Spaces around addresses and an empty entry after a trailing semicolon must be
            // ignored, not sent as blank recipients.
            Assert.True(new Email().enviaEmail(assunto, "<p>Oi</p>", " a@example.com ; b@example.com; "));
            Assert.True(new Email().enviaEmail(anexo, "<p>Oi</p>", "a@example.com;", new byte[] { 65 }));

            Assert.Matches(@"(?m)^To: a@example\.com, b@example\.com\r?$", Mensagem(assunto));
            Assert.Matches(@"(?m)^To: a@example\.com\r?$", Mensagem(anexo));
        }

        [Fact]
        public void EnviaArquivoAnexo()
        {
            string assunto = "relatorio-" + Guid.NewGuid().ToString("N") + ".txt";

            // The subject is also used as the attachment's file name, which is why these subjects
            // end in ".txt".
            Assert.True(new Email().enviaEmail(assunto, "<p>Segue</p>", "a@example.com", new byte[] { 65, 66, 67 }));

            string mensagem = Mensagem(assunto);
            Assert.Contains("attachment; filename=" + assunto, mensagem);
            // The attachment bytes are carried in base64, so the encoded form of "ABC" must appear
            // in the raw message.
            Assert.Contains(Convert.ToBase64String(new byte[] { 65, 66, 67 }), mensagem);
        }
    }
}
