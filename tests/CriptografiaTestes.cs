/*
 * Asserts that Criptografar outputs uppercase hex byte pairs and that Descriptografar restores the
 * original text. Empty input gives null from Criptografar, while an empty string or plain text
 * gives an empty string from Descriptografar.
 */
using System.Linq;
using Xunit;

namespace ServerClassSpace
{
    public class CriptografiaTestes
    {
        private readonly Criptografia criptografia = new Criptografia();

        [Fact]
        public void DescriptografarDevolveOTextoCifrado()
        {
            // Repeating an accented sentence four times makes the round trip cover non-ASCII
            // characters and a longer input.
            string texto = string.Concat(Enumerable.Repeat("Ação é só à vista, não à prazo; ", 4));

            string cifra = criptografia.Criptografar(texto);

            Assert.Matches("^([0-9A-F]{2})+$", cifra);
            Assert.Equal(texto, criptografia.Descriptografar(cifra));
        }

        [Fact]
        public void TextoVazioOuQueNaoECifraNaoSeDecifra()
        {
            Assert.Null(criptografia.Criptografar(""));
            Assert.Equal("", criptografia.Descriptografar(""));
            Assert.Equal("", criptografia.Descriptografar("Texto sem cifra"));
        }
    }
}
