/*
 * Runs tests against the database that the data context for gym 1 points to. Each test seeds rows
 * with raw SQL or the data context, then calls a stored procedure, a business-layer class or a
 * page's web method, and compares the result joined into one string. Random years, numbers and
 * gyms keep one run's rows apart from rows left by earlier runs. Page methods run inside
 * Aparte.Correr after SesionEmpleado.Entrar, or through PaginasPersonal.En, so they see a staff
 * session of gym 1.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>The entries report, the branches a user may enter, the sign-up shop's administration fee and the gym's merchant data.</summary>
    public class AdministracionTests
    {
        private static void Ejecutar(string sql, params object[] valores)
        {
            // Takes the connection string from the data context so that the raw SQL reaches the
            // same database as the business-layer calls.
            using (var cn = new System.Data.SqlClient.SqlConnection(new AbstractEntityDataContext(1).Connection.ConnectionString))
            using (var cmd = new System.Data.SqlClient.SqlCommand(sql, cn))
            {
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheEntriesReportCountsAClientsEntriesBetweenTheDates()
        {
            string cedula = ClientesTests.NuevoCliente();
            // The starting enusu_numero is random, and numero++ gives each of the three rows a
            // number of its own.
            int numero = new Random().Next(100000000, 999999999);
            // Two entries fall in March and one on April 1. Only the March entries lie inside the
            // 20260301–20260331 range used below.
            foreach (var dia in new[] { "2026-03-02", "2026-03-05", "2026-04-01" })
                Ejecutar("INSERT INTO dbo.gim_entradas_usuarios (cdgimnasio, enusu_numero, enusu_sucursal, enusu_identifi, enusu_fecha_entrada, enusu_plan, enusu_modificado, bool_modificado_replica, bits_replica) VALUES (1, @p0, 1, @p1, @p2, 1, 1, 0, '')",
                    numero++, cedula, DateTime.Parse(dia));
            // As Informes/ReportedeEntradas_ calls it: no state filter (DBNull), the dates as yyyyMMdd.
            var tabla = new DataTable();
            using (var cn = new System.Data.SqlClient.SqlConnection(new AbstractEntityDataContext(1).Connection.ConnectionString))
            using (var cmd = new System.Data.SqlClient.SqlCommand("[spConsultarEntradasClienteFiltro]", cn) { CommandType = CommandType.StoredProcedure })
            {
                cmd.Parameters.AddWithValue("@cdgimnasio", 1);
                cmd.Parameters.AddWithValue("@estado", DBNull.Value);
                cmd.Parameters.AddWithValue("@fechadesde", "20260301");
                cmd.Parameters.AddWithValue("@fechahasta", "20260331");
                new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(tabla);
            }
            // Only the new client's row is kept. It must count 2 entries, March 2 and March 5,
            // because the April entry is outside the range.
            Assert.Equal("Rosa Luna|Principal|2", string.Join(";", tabla.Rows.Cast<DataRow>().Where(r => r["ID"].ToString() == cedula).Select(r => r["CLIENTE"] + "|" + r["SEDE"] + "|" + r["ENTRADAS"])));
        }

        [Fact]
        public void TheUsersPageShowsWhichBranchesTheUserMayEnter()
        {
            // The leading 7 plus eight random digits gives a user with no branch rights yet, so
            // branch 1 first shows False.
            string usuario = "7" + new Random().Next(10000000, 99999999);
            Assert.Equal("1:False", PaginasPersonal.En(p => p.SucursalesDelUsuario(usuario)));
            // Grants the user entry to branch 1, which flips the listing to True.
            new SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            Assert.Equal("1:True", PaginasPersonal.En(p => p.SucursalesDelUsuario(usuario)));
        }

        [Fact]
        public void EachSpecialDateOfAYearIsSavedUnderAKeyOfItsOwn()
        {
            // A year between 2100 and 8999 has no saved dates. Each date's day is 9 plus its type,
            // so type 1 gives May 10 and type 2 gives May 11.
            short ano = (short)new Random().Next(2100, 9000);
            Assert.Equal("1:05-10,2:05-11", PaginasPersonal.En(p => p.FechasEspecialesGuardadas(ano)));
        }

        [Fact]
        public void ASpecialDateLeftEmptyIsSavedAndListedWithoutADate()
        {
            short ano = (short)new Random().Next(2100, 9000);
            // Type 3 is saved without a date, so the DBNull field prints as nothing and the
            // listing reads "3:".
            Assert.Equal("3:", PaginasPersonal.En(p => p.FechaEspecialVaciaGuardada(ano)));
        }

        [Fact]
        public void AReferralCampaignOverlappingAnotherOfTheBranchIsNotAdded()
        {
            Aparte.Correr(() =>
            {
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Administracion/CampanaReferidos.aspx?id=1");
                int ano = new Random().Next(2100, 9000);
                Func<int, int, gim_CampañaReferidos> campana = (desde, hasta) => new gim_CampañaReferidos { cref_intIdSucursal = 1, cref_bitActivo = true, cref_intNumeroDias = 5,
                    cref_strDescripcion = "Referidos " + ano + "-" + desde, cref_dtmFechaInicio = new DateTime(ano, 3, desde), cref_dtmFechaFinal = new DateTime(ano, 3, hasta) };
                Assert.True(Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_CampanaReferidos.saveCampaingServer(campana(10, 20), "new"));
                // March 15–25 overlaps the saved March 10–20 on days 15 to 20, so the save must
                // throw.
                var ex = Assert.ThrowsAny<Exception>(() => Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_CampanaReferidos.saveCampaingServer(campana(15, 25), "new"));
                Assert.Contains("se cruzarían", ex.Message);
                // Only the first campaign of that year may exist after the rejected save.
                Assert.Single(new CampañaReferidosBll().listadoCampañas(1).Where(c => c.cref_dtmFechaInicio.Year == ano));
            });
        }

        [Fact]
        public void TheAdministrationFeeIsOwedOnTheFirstPlanOrInItsCollectionMonth()
        {
            // A random gym starts with no fee configuration. Collection number 7 is the value that
            // GetAdministrationCashing is expected to return.
            int gym = new Random().Next(100000, 999999), cobro = 7;
            Ejecutar("INSERT INTO dbo.AdminFeeConfiguration (cdgimnasio, per_intId) VALUES (@p0, 1)", gym);
            Ejecutar("INSERT INTO dbo.ConfigDetailAdditionalCashingToAdmin (nro_cobro, cobro_adi_sucursal, afc_intId, cdaca_strModifiedUser, cdaca_dtmModifiedDate, cdgimnasio, bits_replica) SELECT @p0, 1, afc_intId, 'prueba', GETDATE(), cdgimnasio, '' FROM dbo.AdminFeeConfiguration WHERE cdgimnasio = @p1", cobro, gym);
            var bll = new AdministrationBll();
            // Joins the first column of each returned row, so an empty string means no fee is owed
            // on that date.
            Func<DateTime, string> debe = fecha => string.Join(",", bll.GetAdministrationCashing("GetAdministrationCashing", fecha, "123", gym).Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.Equal("7", debe(DateTime.Today));
            // Without a period row, a date one year back owes nothing.
            Assert.Equal("", debe(DateTime.Today.AddYears(-1)));

            // Adds a period covering months 1 to 12 whose collection month is the current month. A
            // date a year ago falls in that same month, so it now owes 7.
            Ejecutar("INSERT INTO dbo.PeriodDetailBuy (pdb_intId, afc_intId, pdb_intInitialMonthPeriod, pdb_intFinalMonthPeriod, pdb_intCashingMonth, pdb_strModifiedUser, pdb_dtmModifiedDate, cdgimnasio, bits_replica) SELECT 1, afc_intId, 1, 12, @p0, 'prueba', GETDATE(), cdgimnasio, '' FROM dbo.AdminFeeConfiguration WHERE cdgimnasio = @p1", DateTime.Today.Month, gym);
            Assert.Equal("7", debe(DateTime.Today.AddYears(-1)));
            DataSet config = bll.GetAdminFeeConfig("GetAdminFeeConfig", cobro, gym);
            // The period saved above comes back as the first row of the configuration's second
            // table.
            Assert.Equal(new object[] { 1, 12, DateTime.Today.Month }, new[] { "pdb_intInitialMonthPeriod", "pdb_intFinalMonthPeriod", "pdb_intCashingMonth" }.Select(c => config.Tables[1].Rows[0][c]));
        }

        [Fact]
        public void TheMerchantDataPageDeletesOnlyTheSessionsGymsRecords()
        {
            Aparte.Correr(() =>
            {
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Administracion/Empleado_Administracion_DataCommerce.aspx?id=1");
                // Inserts a record for gym 2 and then one for gym 1, so ids[0] belongs to gym 2
                // and ids[1] to the session's gym 1.
                int[] ids = new[] { 2, 1 }.Select(gym =>
                {
                    using (var ctx = new AbstractEntityDataContext())
                    {
                        var d = new DataCommerce { cdgimnasio = gym, BranchID = 1, PaymentMethodID = 2, Identifier = "comercio", TransactionalKey = "clave", MerchantID = "", AccountID = "", UserCreation = "prueba", DateCreation = DateTime.Today };
                        ctx.DataCommerce.InsertOnSubmit(d);
                        ctx.SubmitChanges();
                        return d.DataCommerceID;
                    }
                }).ToArray();
                // Deleting the other gym's record has to fail.
                Assert.ThrowsAny<Exception>(() => Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_DataCommerce.deleteDataCommerce(ids[0]));
                Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_DataCommerce.deleteDataCommerce(ids[1]);
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal(new[] { 1, 0 }, ids.Select(id => ctx.DataCommerce.Count(d => d.DataCommerceID == id)));
            });
        }
    }
}
