/*
 * xUnit tests for symmetric encryption with each supported provider and for the sound helper.
 */
namespace Utility.Tests
{
    using Utility.Security;
    using Utility.Sound;
    using Xunit;

    public class CriptografiaTests
    {
        [Theory]
        [InlineData(CryptProvider.Rijndael)]
        [InlineData(CryptProvider.RC2)]
        [InlineData(CryptProvider.DES)]
        [InlineData(CryptProvider.TripleDES)]
        public void CriptografaEVolta(CryptProvider provedor)
        {
            // The key is set by the property initializer, after construction, so it is in place
            // before Encrypt runs.
            var criptografia = new Criptografia(provedor) { Key = "segredo" };

            string criptografado = criptografia.Encrypt("Olá, mundo");

            Assert.NotEqual("Olá, mundo", criptografado);
            Assert.Equal("Olá, mundo", criptografia.Decrypt(criptografado));
            // Decrypting with a different key is expected to return null, not to throw or return
            // the wrong text.
            Assert.Null(new Criptografia(provedor) { Key = "outra" }.Decrypt(criptografado));
        }

        [Fact]
        public void ConstrutorPadrao()
        {
            var criptografia = new Criptografia();

            Assert.Equal("Olá, mundo", criptografia.Decrypt(criptografia.Encrypt("Olá, mundo")));
        }
    }

    public class BeepTests
    {
        [Theory]
        [InlineData(TypeSound.Ok)]
        [InlineData(TypeSound.Satisfactory)]
        [InlineData(TypeSound.Erro)]
        public void SincronoBeep(TypeSound tipo)
        {
            // Only checks that each sound plays to the end without throwing. Nothing about the
            // sound itself is asserted.
            Beep.SincronoBeep(tipo);
        }
    }
}
