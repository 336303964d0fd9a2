/*
 * Checks that two encryption helpers return the original text. dEncriptaDesdencripta gives the
 * same output for the same input every time. EncriptaRALTERO gives a different output on each
 * call, yet every output decrypts back to the original.
 */
using NorriVo.Core.Helpers;
using NorriVo.Core.MelleTiaControler;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>The encryption helpers that settings and stored values go through come back to the same text.</summary>
    public class CifradoTests
    {
        [Fact]
        public void SettingsEncryptionRoundTripsAndIsStable()
        {
            var cifrado = new dEncriptaDesdencripta();
            string valor = cifrado.Encripta("SYLATO_Admin");
            // Equal input gives equal output, so values encrypted this way can be compared as they
            // are.
            Assert.Equal(valor, cifrado.Encripta("SYLATO_Admin"));
            Assert.Equal("SYLATO_Admin", cifrado.Desencripta(valor));
        }

        [Fact]
        public void StoredValuesEncryptionRoundTripsWithAFreshPrefixEachTime()
        {
            string a = new EncriptaRALTERO().Encriptar("Contraseña 123");
            string b = new EncriptaRALTERO().Encriptar("Contraseña 123");
            // Two encryptions of one text differ, yet each decrypts on its own, so the varying
            // part travels inside the encrypted text.
            Assert.NotEqual(a, b);
            Assert.Equal("Contraseña 123", new DesEncriptaRALTERO().DesEncriptar(a));
            Assert.Equal("Contraseña 123", new DesEncriptaRALTERO().DesEncriptar(b));
        }
    }
}
