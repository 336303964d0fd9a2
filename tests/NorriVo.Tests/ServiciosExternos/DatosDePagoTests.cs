/*
 * Signs a member into the payment data page by putting an ObjSession in the request's session,
 * then saves a bank account for automatic debit through the page's static methods. The saved
 * account must be listed as pending and active, and saving the same account again must throw with
 * the page's duplicate message.
 */
using System.Linq;
using NorriVo.Core.Session;
using Xunit;
using Solnotra.NorriVo.Cliente;

namespace NorriVo.Tests.ServiciosExternos
{
    /// <summary>The member's own payment data page (Cliente/MisDatosDePago.aspx), signed in.</summary>
    public class DatosDePagoTests
    {
        [Fact]
        public void MembersBankAccountForTheAutomaticDebitIsSavedPendingListedAndNotTakenTwice()
        {
            Aparte.Correr(() =>
            {
                string id = NotificacionesTests.Cliente(out string correo);
                // The session is set on this request before the page's static methods run, so they
                // act for this member.
                Aparte.Pedido("/Cliente/MisDatosDePago.aspx", "id=1").Session["Cliente"] = new ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = id, CorreoUsuario = correo };
                var cuenta = new global::NorriVo.Core.Entidades.eDataDebitAccount { holderIdType = 1, holderID = id, holderName = "Ana Paz", bankID = 1, accountType = 1,
                    numberAccount = "0013" + id, confirmNumberAccount = "0013" + id };
                Assert.True(MisDatosDePago.saveAccountDebit(cuenta));
                var listada = MisDatosDePago.GetDatosPago().mediosPagoDC.Single();
                // The four fields are joined with '|' so that one assertion checks client, account
                // number, state and active flag together.
                Assert.Equal(id + "|0013" + id + "|PENDING|True", listada.clientID + "|" + listada.accountNumber + "|" + listada.state + "|" + listada.active);
                Assert.Equal("Esta cuenta ya se encuentra registrada", Assert.ThrowsAny<System.Exception>(() => MisDatosDePago.saveAccountDebit(cuenta)).Message);
            });
        }
    }
}
