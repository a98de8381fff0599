/*
 * Checks the MD5 helper against a known digest, the format of the hashed disk serial, and that an
 * invented serial is rejected.
 */
using Xunit;

namespace ServerClassSpace
{
    public class NumeroSerialTestes
    {
        [Fact]
        public void CalculateMD5HashDaOHashEmHexadecimalMaiusculo()
        {
            // The MD5 of "abc" is the standard test vector, expected here in uppercase hex.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", NumeroSerial.CalculateMD5Hash("abc"));
        }

        [Fact]
        public void GetNoSerialHDDaOMD5DoSerialDoDisco()
        {
            Assert.Matches("^[0-9A-F]{32}$", new NumeroSerial().GetNoSerialHD());
        }

        [Fact]
        public void TestarRecusaUmSerialInventado()
        {
            Assert.False(new NumeroSerial().Testar("ABCDEF-123456"));
        }
    }
}
