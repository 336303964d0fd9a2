using System;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Cliente.Principal;
using Xunit;

namespace NorriVo.Tests.Site
{
    /// <summary>The members' sign-in page of the start (its web method) and the site's own field rules.</summary>
    public class InicioSesionTests
    {
        [Fact]
        public void SignInWithoutUserGivesThePagesMessage()
        {
            var ex = Assert.Throws<Exception>(() => Cliente_Principal_IniciaSessionp.ValidarUsuarioIngreso("  ", "", 1));
            Assert.Equal("Recuerda ingresar el usuario", ex.Message);
        }

        [Fact]
        public void CardNumbersPassTheLuhnCheck()
        {
            var f = new Funciones();
            Assert.True(f.IsValidCardNumber("4111111111111111"));
            Assert.True(f.IsValidCardNumber("5555555555554444"));
            Assert.False(f.IsValidCardNumber("4111111111111112"));
            Assert.False(f.IsValidCardNumber("41111111111a1111"));
        }

        [Fact]
        public void IdentityDocumentsFollowTheirPattern()
        {
            var f = new Funciones();
            Assert.True(f.ValidarNIT("900123456-7"));
            Assert.False(f.ValidarNIT("0900123456"));
            Assert.True(f.ValidarCC("1020304050"));
            Assert.False(f.ValidarCC("1234"));
            Assert.True(f.ValidarTI("051231-12345"));
            Assert.True(f.ValidarTI("52841236"));
            Assert.True(f.ValidarSSN("123-45-6789"));
            Assert.False(f.ValidarPPN_LIC_TAX("AB1"));
        }

        [Fact]
        public void NumbersAndSurnamesAreSplitOut()
        {
            var f = new Funciones();
            Assert.Equal(123456d, f.extraerNumeros("id=12-34 56"));
            Assert.Equal(0d, f.extraerNumeros("sin"));
            Assert.Equal(new[] { "Pérez", "de la Cruz" }, f.dividirApellidos("Pérez de la Cruz"));
            Assert.Equal(new[] { "Gómez", "" }, f.dividirApellidos("Gómez"));
        }
    }
}
