/*
 * Checks helpers of Core that compute without a database: the fixed-width padding and value checks
 * of DebitAccountBll, email recognition in FuncionesVarias, and ObjSession's choice of master page
 * by gym and role.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>Rules of Core that compute without the database.</summary>
    public class ReglasTests
    {
        [Fact]
        public void DebitFileFieldsArePaddedOrCutToTheirWidth()
        {
            var bll = new DebitAccountBll();
            // The text loses its leading space and is padded on the right to width 4, so " 12 "
            // becomes "12" followed by two spaces.
            Assert.Equal("12  ", bll.fillLongitud(" 12 ", 4, " "));
            // A 16-character text is cut to its first 15 characters.
            Assert.Equal("Compra en SYLAT", bll.fillLongitud("Compra en SYLATO", 15, " "));
            Assert.Equal("0007", bll.fillLongitud("0007", 4, " "));
        }

        [Fact]
        public void BulkUploadValuesAreCheckedByKind()
        {
            var bll = new DebitAccountBll();
            Assert.True(bll.isBoolean("si"));
            Assert.True(bll.isBoolean("NO"));
            // Only si and no count, in any letter case; the English word true is refused.
            Assert.False(bll.isBoolean("true"));
            Assert.True(bll.IsNumeric("123"));
            Assert.False(bll.IsNumeric("12a"));
            // A minus sign is not a digit, so -5 fails even though it is a number.
            Assert.False(bll.digitsOnly("-5"));
        }

        [Fact]
        public void EmailAddressesAreRecognised()
        {
            var f = new FuncionesVarias();
            // Surrounding spaces do not stop a match, a domain with no dot is refused, and null
            // gives false instead of an exception.
            Assert.True(f.IsEmail(" socio@gimnasio.com.co "));
            Assert.False(f.IsEmail("socio@gimnasio"));
            Assert.False(f.IsEmail(null));
        }

        [Fact]
        public void TheFirstGymHasItsOwnMasterPage()
        {
            var session = new ObjSession();
            // Gym 1 gets a client master page of its own, while any other gym gets the role name
            // followed by .master.
            Assert.Equal("Cliente_Allenor.master", session.Seleccionar_Master(1, "Cliente"));
            Assert.Equal("Cliente.master", session.Seleccionar_Master(20, "Cliente"));
            Assert.Equal("Empleado.master", session.Seleccionar_Master(7, "Empleado"));
        }
    }
}
