/*
 * Makes QR codes with QrAccesCodesBLL for gym 1 and checks them through the web service. A client
 * marked as needing no fingerprint gets his id once and passes one validation, after which the
 * code is spent. A client with a fingerprint, or an altered code, gets the service's other return
 * codes.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.WebServices;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>QR access codes (CodigosQrBLL) as the entry devices ask for them through WebServices/Generic1.asmx.</summary>
    public class CodigosQrTests
    {
        [Fact]
        public void ClientsCodeOpensOnceWhenTheClientNeedsNoFingerprint()
        {
            string id = ServiciosWebTests.Cliente(DateTime.Today.AddMonths(1));
            // Setting cli_sin_huella turns the client into one that this code may open for.
            using (var dc = new AbstractEntityDataContext(1)) { dc.ExecuteCommand("UPDATE gim_clientes SET cli_sin_huella = 1 WHERE cdgimnasio = 1 AND cli_identifi = {0}", id); }
            string qr = new QrAccesCodesBLL(1).GenerateAccessQRCode(id, 1, 1);
            var ws = new Generic1();
            Assert.Equal(id + "1", ws.GetIdByQR(qr, 1));
            Assert.Equal(id, ws.validationAccess(qr, 1));
            // A second validation of the same code returns "3", and GetIdByQR then returns "0".
            Assert.Equal("3", ws.validationAccess(qr, 1));
            Assert.Equal("0", ws.GetIdByQR(qr, 1));
        }

        [Fact]
        public void CodeOfAClientWithFingerprintOrUnknownIsRefused()
        {
            string qr = new QrAccesCodesBLL(1).GenerateAccessQRCode(ServiciosWebTests.Cliente(), 1, 1);
            var ws = new Generic1();
            Assert.Equal("2", ws.validationAccess(qr, 1));
            // Prefixing the code gives a code that the service does not know, and it returns "4".
            Assert.Equal("4", ws.validationAccess("nv-" + qr, 1));
        }
    }
}
