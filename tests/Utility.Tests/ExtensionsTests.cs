/*
 * xUnit tests for the extension helpers: number and duration formatting, EAN-13 checks, enum
 * descriptions, XML serialization and files, configuration paths, directory-service attributes and
 * byte files. Several depend on the environment, namely the test project's app settings, a current
 * culture forced to pt-BR, the temp folder and a directory server running on the local machine.
 */
namespace Utility.Tests
{
    using System;
    using System.ComponentModel;
    using System.DirectoryServices;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Utility.Extensions;
    using Xunit;

    public enum Situacao
    {
        [Description("Em aberto")]
        Aberto,
        Fechado
    }

    public class Produto
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }

    public class NumerosTests
    {
        [Fact]
        public void PorcExcessoDoAppConfig()
        {
            // The expected 12 comes from the test project's app settings, so changing that setting
            // changes this test.
            Assert.Equal(12, AppSettingsExtensions.GetPorcExcesso());
        }

        [Fact]
        public void Distancia()
        {
            CultureInfo cultura = CultureInfo.CurrentCulture;
            // Separators depend on the current culture, so pt-BR is forced and the original is
            // restored in finally even when an assertion fails.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.Equal("999,50m", 999.5.Distancia());
                // Values of 1000 or more are shown in kilometres: 1234567 / 1000 = 1234.567, shown
                // as "1.234,57Km" with two decimals.
                Assert.Equal("1.234,57Km", 1234567.0.Distancia());
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void Duracao()
        {
            // 90061 s = 86400 + 3600 + 60 + 1, giving "1d 1h 1m ". Seconds are never shown, each
            // part ends with a space, and zero parts are left out.
            Assert.Equal("1d 1h 1m ", 90061.Duracao());
            Assert.Equal("1h 2m ", 3725.Duracao());
            Assert.Equal("2m ", 125.Duracao());
            // Under one minute, nothing is printed at all.
            Assert.Equal("", 59.Duracao());
            Assert.Equal("1h 2m ", 3725.4.Duracao());
        }
    }

    public class TextExtensionTests
    {
        [Fact]
        public void ValidacaoEAN13()
        {
            Assert.True("7891276000015".ValidacaoEAN13());
            // These two codes differ only in the last digit, and this one is expected to fail the
            // check.
            Assert.False("7891276000016".ValidacaoEAN13());
            Assert.False("789127600001".ValidacaoEAN13());
            Assert.False(((string)null).ValidacaoEAN13());
            Assert.False("78912760000A5".ValidacaoEAN13());
        }

        [Fact]
        public void ValidacaoCompletaExigePrefixo()
        {
            Assert.True("7891276000015".ValidacaoCompleta());
            // The test name says full validation also requires a prefix, so a code can pass the
            // format check and still be rejected here.
            Assert.False("4006381333931".ValidacaoCompleta());
        }
    }

    public class ToDescriptionTests
    {
        [Fact]
        public void Descricoes()
        {
            Assert.Equal("Em aberto", Situacao.Aberto.GetEnumDescription());
            // Without a Description attribute, the member name itself is returned.
            Assert.Equal("Fechado", Situacao.Fechado.GetEnumDescription());

            var lista = ToDescription.GetEnumList<Situacao>();
            // GetEnumList yields key/value pairs in declaration order, with the enum value as the
            // key and its description as the value.
            Assert.Equal(new object[] { Situacao.Aberto, Situacao.Fechado }, lista.Select(item => item.Key));
            Assert.Equal(new[] { "Em aberto", "Fechado" }, lista.Select(item => item.Value));
        }
    }

    public class XmlTests
    {
        private static readonly Produto produto = new Produto { Codigo = 3, Nome = "Caneta" };

        [Fact]
        public void SerializaEVolta()
        {
            Assert.Equal("Caneta", produto.XmlSerializeToString().XmlDeserializeFromString<Produto>().Nome);
            Assert.Equal(3, produto.Serialize().Deserealize<Produto>().Codigo);
            // Serialize turns null into an empty string, and Deserealize returns null when the
            // root element does not match the type.
            Assert.Equal("", ((Produto)null).Serialize());
            Assert.Null("<Outro><Codigo>1</Codigo></Outro>".Deserealize<Produto>());
        }

        [Fact]
        public void SalvaAbreEApagaArquivo()
        {
            string caminho = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

            produto.SalvarXml(caminho);
            Assert.Equal("Caneta", new Produto().AbrirXml(caminho).Nome);

            Assert.True(XmlExtensions.DeleteFile(caminho));
            Assert.False(File.Exists(caminho));

            // With the file missing, AbrirXml returns the object it was called on. The next line
            // shows that it also saves that object to the path, because a blank Produto then reads
            // "Lapis" back.
            Assert.Equal("Lapis", new Produto { Nome = "Lapis" }.AbrirXml(caminho).Nome);
            Assert.Equal("Lapis", new Produto().AbrirXml(caminho).Nome);
            XmlExtensions.DeleteFile(caminho);
        }

        [Fact]
        public void CaminhosDeConfiguracao()
        {
            // The expected paths join the current directory and the file name with a backslash, so
            // these assertions assume Windows separators.
            Assert.Equal(Directory.GetCurrentDirectory() + @"\Conferencia.xml", XmlExtensions.GetXmlConferenciaConfig());
            Assert.Equal(Directory.GetCurrentDirectory() + @"\Endereco.xml", XmlExtensions.GetXmlEnderecoConfig("EnderecoConfigXml"));
        }
    }

    public class DirectoryEntryExtensionsTests
    {
        [Fact]
        public void LeAtributosDoDiretorio()
        {
            var pesquisa = new DirectorySearcher(new DirectoryEntry("LDAP://127.0.0.1:3890/dc=example,dc=com"), "(uid=maria)");
            SearchResult resultado = pesquisa.FindOne();

            // GetProperty returns the attribute's value as a string, and an empty string when the
            // entry lacks the attribute, as with telephoneNumber.
            Assert.Equal("maria@example.com", resultado.GetProperty("mail"));
            Assert.Equal("Maria Silva", resultado.GetProperty("cn"));
            Assert.Equal("", resultado.GetProperty("telephoneNumber"));
        }

        [Fact]
        public void NomeDoArquivo()
        {
            Assert.Equal("nota.pdf", @"C:\Documentos\Notas\nota.pdf".GetFileNameWithExtenxion());
            Assert.Equal("", "".GetFileNameWithExtenxion());
        }

        [Fact]
        public void SalvaBytesEmPastaNova()
        {
            string caminho = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "dados.bin");

            // The GUID folder does not exist yet, so SaveBytesToFile must create it. The test then
            // deletes the folder recursively.
            new byte[] { 1, 2, 3 }.SaveBytesToFile(caminho);

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(caminho));
            Directory.Delete(Path.GetDirectoryName(caminho), true);
        }
    }
}
