/*
 * Signs in the shared admin user through UsuariosBll, changes its password and checks both the
 * success path and the refusals.
 */
using System;
using NorriVo.Core.BLL;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>Sign-in and password change of a user, through UsuariosBll on the data host.</summary>
    public class UsuariosTests
    {
        [Fact]
        public void ChangedPasswordSignsInAndOldOneNoLonger()
        {
            var bll = new UsuariosBll();
            string old = "8e7fca10040318874e36f6d10efe5363";
            // Sign-in accepts the user name in any letter case and, further down, the document
            // number as well.
            Assert.Equal("1000000001", bll.validarUsuario("ADMIN", old).usu_documento.Trim());
            try
            {
                // changepassapi returns 1 when the current password matches.
                Assert.Equal(1, bll.changepassapi("1000000001", old, "nueva", 1));
                Assert.Null(bll.validarUsuario("admin", old));
                Assert.Equal("admin", bll.validarUsuario("1000000001", "nueva").usu_usuario);
            }
            finally
            {
                // The original password is put back whatever the assertions did, because other
                // tests sign in with it.
                bll.changepassapiNew("1000000001", old, 1);
            }
        }

        [Fact]
        public void PasswordChangeRefusesUnknownUserAndWrongCurrentPassword()
        {
            var bll = new UsuariosBll();
            // Failures come as a plain Exception whose message is a code: 002 for an unknown user
            // and 009 for a wrong current password.
            Assert.Equal("002", Assert.Throws<Exception>(() => bll.changepassapi("999", "x", "y", 1)).Message);
            Assert.Equal("009", Assert.Throws<Exception>(() => bll.changepassapi("1000000001", "x", "y", 1)).Message);
        }
    }
}
