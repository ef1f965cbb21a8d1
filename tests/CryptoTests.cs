/*
 * Round-trips a fixed text through Crypto. The ciphertext must differ from the text and from a
 * second encryption of the same text, and it must decrypt back.
 */
using CryptoLib;
using Xunit;

namespace BussinessLayer.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void DecryptingAnEncryptedTextGivesItBack()
        {
            string encrypted = Crypto.EncryptString("jane.doe@example.com");

            Assert.NotEqual("jane.doe@example.com", encrypted);
            Assert.NotEqual(encrypted, Crypto.EncryptString("jane.doe@example.com"));
            Assert.Equal("jane.doe@example.com", Crypto.DecryptString(encrypted));
        }
    }
}
