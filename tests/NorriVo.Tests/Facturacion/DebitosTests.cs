/*
 * Tests automatic debits through PaginaDebitos, a subclass of PaginasFacturacionTests.Pagina whose
 * Cliente, Plan and Sucursal are in place after Entrar. Its helper Debito saves an approved bank
 * account and then a debit on it for that client, plan and branch. The debit is either active or
 * cancelled, and the helper returns the debit's id. Listar, Creado and TiposDeCuenta run the staff
 * pages' static methods over these rows and return joined strings for the facts to compare. The
 * last fact stands apart: two buyers register accounts on the sign-up debit page, and the shop's
 * answer with the form closed must reject only the account of the current visit.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Xunit;
using I = Solnotra.NorriVo.Empleado.Informacion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// Automatic debits (issue 13, job 5): a client's debit to a bank account on the automatic debits page, and the bank
    /// account types of the staff's masters page. The debit and its account are the test's own rows: they come from the
    /// online sign-up with a debit to an account, whose bank list no page of this area makes.
    /// </summary>
    public class DebitosTests
    {
        public class PaginaDebitos : PaginasFacturacionTests.Pagina
        {
            private int Debito(bool activo)
            {
                // The account is submitted first, so that its generated AccountDebitAccountID
                // exists when the debit is built.
                using (var ctx = new AbstractEntityDataContext())
                {
                    // The account number ends with the branch id, so each page's account is
                    // distinct; the name that gets listed comes from the client, not from
                    // HolderName.
                    var cuenta = new AccountDebitAccount { ClientID = Cliente, HolderID = Cliente, HolderName = "Ana Prueba", BankID = 1, AccountType = 1, AccountNumber = "000123" + Sucursal,
                        State = "APPROVED", DateCreation = DateTime.Now, Active = true, cdgimnasio = 1, User = "prueba" };
                    ctx.AccountDebitAccount.InsertOnSubmit(cuenta);
                    ctx.SubmitChanges();
                    // The flag sets both State, to APPROVED or CANCELED, and Active, so the
                    // inactive debit is cancelled in both.
                    var debito = new DebitAccount { cdgimnasio = 1, ClientID = Cliente, PlanID = Plan, BranchID = Sucursal, CreationDate = DateTime.Now, CreationUser = "prueba",
                        State = activo ? "APPROVED" : "CANCELED", AccountDebitAccountID = cuenta.AccountDebitAccountID, Active = activo };
                    ctx.DebitAccount.InsertOnSubmit(debito);
                    ctx.SubmitChanges();
                    return debito.DebitAccountID;
                }
            }

            public string[] Listar()
            {
                // Both debits belong to the same client, and their ids go back in the first string
                // for the fact to compare.
                int activo = Debito(true), inactivo = Debito(false);
                // Single requires this call to return exactly one debit; the fact checks that it
                // is the active one.
                var tarjeta = I.Empleado_Informacion_DebitoAutomatico.cargarRecurrencias(1, 0, Cliente).Single();
                // The fact expects this call to return both debits, sorted with the active one
                // first because it was saved first.
                var todos = I.Empleado_Informacion_DebitoAutomatico.cargarRecurrencias(3, 0, Cliente).Select(d => d.idDebitoAutomatico).OrderBy(d => d);
                // The fact expects this call to return only the active debit.
                var activos = I.Empleado_Informacion_DebitoAutomatico.cargarRecurrencias(3, 1, Cliente).Select(d => d.idDebitoAutomatico);
                return new[] { activo + "|" + inactivo, tarjeta.idDebitoAutomatico + "|" + tarjeta.nombreCliente + "|" + tarjeta.nombrePlan + "|" + tarjeta.sucursal + "|" + tarjeta.tipo + "|" +
                               tarjeta.numeroTarjeta + "|" + tarjeta.state + "|" + tarjeta.estado, string.Join(",", todos), string.Join(",", activos) };
            }

            public string Creado()
            {
                int id = Debito(true);
                // Both reads of the new debit must give today's date as yyyy/MM/dd text.
                return new NorriVo.Core.BLL.DebitAccountBll(1).getActive(id).creationDate + "|" + new NorriVo.Core.BLL.DebitAccountBll(1).get(id).creationDate;
            }

            public string[] TiposDeCuenta()
            {
                // The branch id in the name lets Single find this run's type by name alone.
                string nombre = "Ahorros " + Sucursal;
                // An empty second argument creates a type; passing the found type's value below
                // renames that row instead.
                bool creado = Solnotra.NorriVo.Empleado.Administracion.Maestros.InsertOrUpdateMaster("accountTypes", "", nombre, "", "", "");
                var tipo = Solnotra.NorriVo.Empleado.Administracion.Maestros.fillMasterTables("accountTypes").Single(t => t.key == nombre);
                bool cambiado = Solnotra.NorriVo.Empleado.Administracion.Maestros.InsertOrUpdateMaster("accountTypes", tipo.value, nombre + " B", "", "", "");
                // A count of 1 for the original value under the new name shows that the row itself
                // was renamed.
                return new[] { creado + "|" + cambiado, Solnotra.NorriVo.Empleado.Administracion.Maestros.fillMasterTables("accountTypes").Count(t => t.value == tipo.value && t.key == nombre + " B").ToString() };
            }
        }

        /// <summary>
        /// Every fact gets its own page, signed in through Entrar before any helper is called.
        /// </summary>
        private static PaginaDebitos Entrar()
        {
            var p = Aparte.Crear<PaginaDebitos>();
            p.Entrar();
            return p;
        }

        [Fact]
        public void ClientsDebitToAccountIsListedWithItsPlanAndInactiveOnesOnlyWhenAsked()
        {
            var p = Entrar();
            var r = p.Listar();
            var ids = r[0].Split('|');
            // The tipo column reads 2, although the account was saved with AccountType 1.
            Assert.Equal(ids[0] + "|Ana Prueba" + p.Sucursal + "|MES " + p.Plan + "|Sede " + p.Sucursal + "|2|000123" + p.Sucursal + "|Activo|APPROVED", r[1]);
            Assert.Equal(ids[0] + "," + ids[1], r[2]);
            Assert.Equal(ids[0], r[3]);
        }

        [Fact]
        public void AccountNeverModifiedShowsItsCreationDate()
        {
            string hoy = DateTime.Today.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(hoy + "|" + hoy, Entrar().Creado());
        }

        [Fact]
        public void BankAccountTypeIsCreatedListedAndRenamedOnTheMastersPage()
        {
            Assert.Equal(new[] { "True|True", "1" }, Entrar().TiposDeCuenta());
        }

        [Fact]
        public void ShopsDebitAnswerWithTheFormClosedRejectsOnlyTheAccountThisVisitRegistered()
        {
            Aparte.Correr(() =>
            {
                // Two buyers register the account to be debited on the sign-up's debit page (the shop's link: gym, branch, plan, client).
                Action<string> registrar = id =>
                {
                    // Each registration opens its own request with the shop link's gym, branch,
                    // plan and client id before saving.
                    Aparte.Pedido("/Autoregistro/DebitAccount.aspx", "id=1&SucId=1&PlanId=1&clientID=" + id);
                    Solnotra.NorriVo.Autoregistro.Autoregistro_DebitAccount.saveDebitAccount(new NorriVo.Core.Entidades.eDataDebitAccount { holderIdType = 1, holderID = id,
                        holderName = "Ana Paz", bankID = 1, accountType = 1, numberAccount = "000123", confirmNumberAccount = "000123" });
                };
                string otro = ServiciosExternos.NotificacionesTests.Cliente(out _), propio = ServiciosExternos.NotificacionesTests.Cliente(out _);
                registrar(otro);
                registrar(propio);
                // The second buyer's visit, back on the shop's answer page with the debit form closed, names an account holder.
                var visita = System.Web.HttpContext.Current.Session;
                Func<Func<NorriVo.Core.Entidades.eRespPago>, string, string> cerrar = (respuesta, titular) =>
                {
                    Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1&ref=&autoDeb=3&initDate=&rn=false&SucId=1&PlanId=1&ClienteId=" + titular +
                        "&ValuePlan=100&ValuePlanWithOutIva=100&btnClose=true&holderID=" + titular);
                    // Copying every key into the new session lets the answer handler see the visit
                    // that registered propio's account.
                    foreach (string k in visita.Keys) System.Web.HttpContext.Current.Session[k] = visita[k];
                    respuesta();
                    // The outcome is the state of the debit account found for the holder in gym 1.
                    return new NorriVo.Core.BLL.DebitAccountBll(1).getByClient(titular, 1).state;
                };
                // Naming the other buyer as holder must not reject that buyer's account, whichever
                // answer handler runs.
                Assert.NotEqual("REJECTED", cerrar(() => Solnotra.NorriVo.Autoregistro.Autoregistro_Shop.GetDataTransaction(1, "", 3, "", false), otro));
                Assert.NotEqual("REJECTED", cerrar(() => Solnotra.NorriVo.Autoregistro.Cliente_WompiRecurrente.GetDataTransaction(1, "", 3, "", false), otro));
                // Only the buyer of this visit gets REJECTED.
                Assert.Equal("REJECTED", cerrar(() => Solnotra.NorriVo.Autoregistro.Autoregistro_Shop.GetDataTransaction(1, "", 3, "", false), propio));
            });
        }
    }
}
