/*
 * Checks several administration read and write paths, one test class per namespace block. They
 * cover branch listings and the branches a user may enter, the version a user has seen, sign-up
 * steps, and master equivalence codes. The tests use gym 1, its branch 1 named "Principal" and the
 * NIT 900000001. Random user names and ids keep this run's inserts from matching earlier ones.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>The gym's branches as the branch masters and the invoice page read them, and the branches a staff user
    /// may enter (Empleado/Seguridad Users relates them; the branch choice after sign-in lists them).</summary>
    public class SucursalesTests
    {
        [Fact]
        public void TheBranchListsGiveTheGymsBranchesAndTheInvoicePageItsBranchCurrency()
        {
            // The first argument selects the query; "SeleccionarTodoParaTabla" returns the gym's
            // branches with joined gym, resolution and employee columns.
            DataTable tabla = new SucursalesBll(1).SpConsultaSucursales("SeleccionarTodoParaTabla", 1, 1);
            DataRow principal = tabla.Select("suc_intpkIdentificacion = 1").Single();
            Assert.Equal("Principal", principal["suc_strNombre"].ToString());
            Assert.True(tabla.Columns.Contains("gim_nombre_gimnasio") && tabla.Columns.Contains("dia_resolucionNoElectronica") && tabla.Columns.Contains("emp_nombre"));

            // The currency query returns a single row carrying the currency icon and the invoice
            // print flag.
            DataTable divisa = new SucursalesBll(1).SpConsultaSucursales("SeleccionarTodoParaDivisa", 1, 1);
            Assert.Single(divisa.Rows.Cast<DataRow>());
            Assert.True(divisa.Columns.Contains("div_icon") && divisa.Columns.Contains("GuardarImprimeFactura"));
            // consultar_sucursales takes the NIT and must list branch 1.
            Assert.Contains(new SalonesBll().consultar_sucursales("900000001"), s => s.suc_intpkIdentificacion == 1 && s.suc_strNombre == "Principal");
        }

        [Fact]
        public void ABranchRelatedToAUserIsTheOneTheUserMayEnter()
        {
            // A new random user starts with no branch assigned.
            string usuario = "8" + new Random().Next(10000000, 99999999);
            var bll = new SucursalesIngresoUsrBll(1);
            // "Sucursales" lists every branch of the gym, including id 1, while
            // "SucursalesIngreso" lists only the branches the user may enter, and there are none
            // yet.
            Assert.Contains(bll.TablaSucursalIngresoUsuario(1, usuario, "Sucursales", "", 0, false, 0, 0).Rows.Cast<DataRow>(), r => r["ID"].ToString() == "1");
            Assert.Empty(bll.TablaSucursalIngresoUsuario(1, usuario, "SucursalesIngreso", "", 0, false, 0, 0).Rows.Cast<DataRow>());

            // "Insert" with branch 1 and true relates that branch to the user and returns one row.
            Assert.Single(bll.TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0).Rows.Cast<DataRow>());
            Assert.Single(bll.List_User_Branches_Entry(1, usuario));
            Assert.Equal("Principal", bll.TablaSucursalIngresoUsuario(1, usuario, "SucursalesIngreso", "", 0, false, 0, 0).Rows.Cast<DataRow>().Single()["DESCRIPCION"].ToString());
            // Passing the NIT as the fourth argument still finds branch 1 as the user's only
            // entry.
            Assert.Equal("1", bll.TablaSucursalIngresoUsuario(1, usuario, "SucursalesIngreso", "900000001", 0, false, 0, 0).Rows.Cast<DataRow>().Single()["ID"].ToString());
            // "EmpresaSucursal" returns the company of the user's branch, with its NIT in the ID
            // column.
            Assert.Equal("900000001", bll.TablaSucursalIngresoUsuario(1, usuario, "EmpresaSucursal", "", 0, false, 0, 0).Rows.Cast<DataRow>().Single()["ID"].ToString());
        }
    }
}

namespace NorriVo.Tests.Administracion
{
    /// <summary>The platform version a staff user has seen (VersionByUserBll, as AppCode/Generic's version notice uses it).</summary>
    public class VersionUsuarioTests
    {
        [Fact]
        public void AVersionSeenByAUserIsRecordedOnce()
        {
            // A random version id between 100000 and 999998 keeps the record new for employee user
            // "1000000001".
            var visto = new NorriVo.Core.Entidades.eVersionByUser { versionId = new Random().Next(100000, 999999), userId = "1000000001", userType = "Empleado", dateOfView = DateTime.Now };
            var bll = new VersionByUserBll();
            Assert.Empty(bll.GetSpecificRecord(visto.versionId, visto.userId, visto.userType).Rows.Cast<DataRow>());
            Assert.True(bll.Insert(visto));
            visto.dateOfView = DateTime.Today;
            Assert.True(bll.Update(visto));
            // The stored dateOfView must be today's midnight, which shows that Update replaced the
            // earlier time. Single shows that Insert and Update left only one row.
            Assert.Equal(DateTime.Today, (DateTime)bll.GetSpecificRecord(visto.versionId, visto.userId, visto.userType).Rows.Cast<DataRow>().Single()["dateOfView"]);
        }
    }
}

namespace NorriVo.Tests.Administracion
{
    /// <summary>The online sign-up steps of a gym's users as the sync web service lists them (PasosRegistroBll).</summary>
    public class PasosRegistroTests
    {
        [Fact]
        public void AStepRecordedAtSignUpIsListedForItsGym()
        {
            // An e-mail-like name with a random number keeps this run's step apart from others.
            string usuario = "p" + new Random().Next(100000, 999999) + "@example.com";
            Assert.True(new PasosRegistroBll(1).InsertarPaso(usuario, 1, 2, "Autoregistro/Datos.aspx?id=1"));
            // Steps are joined as "number|URL", and Single fails if this user has more than one
            // step listed.
            Assert.Equal("2|Autoregistro/Datos.aspx?id=1", new PasosRegistroBll(1).listaPasosRegistro(1).Where(p => p.pr_str_Usuario == usuario).Select(p => p.pr_int_Numero_Paso + "|" + p.pr_str_URL).Single());
        }
    }
}

namespace NorriVo.Tests.Administracion
{
    /// <summary>The configurable masters' equivalence codes (EquivalenciasBLL, as Empleado/Administracion/Maestros lists them).</summary>
    public class EquivalenciasTests
    {
        [Fact]
        public void AMasterRowIsListedWithItsEquivalenceOfTheKindAsked()
        {
            // For gim_tipo_identificacion, kind 2 gives row 1 the equivalence "CC", while kind 5
            // gives an empty string rather than no row at all.
            var fila = new EquivalenciasBLL().getListEquivalencias("gim_tipo_identificacion", 1, 2, 0).Single(e => e.intIDMaestro == 1);
            Assert.Equal("CC", fila.equi_strEquivalencia);
            Assert.Equal("", new EquivalenciasBLL().getListEquivalencias("gim_tipo_identificacion", 1, 5, 0).Single(e => e.intIDMaestro == 1).equi_strEquivalencia);
        }
    }
}
