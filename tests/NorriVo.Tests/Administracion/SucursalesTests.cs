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
        public void TheBranchMasterListsTheGymsBranchesAndTheInvoicePageReadsItsBranchCurrency()
        {
            DataTable tabla = new SucursalesBll(1).SpConsultaSucursales("SeleccionarTodoParaTabla", 1, 1);
            DataRow principal = tabla.Select("suc_intpkIdentificacion = 1").Single();
            Assert.Equal("Principal", principal["suc_strNombre"].ToString());
            Assert.True(tabla.Columns.Contains("gim_nombre_gimnasio") && tabla.Columns.Contains("dia_resolucionNoElectronica") && tabla.Columns.Contains("emp_nombre"));

            DataTable divisa = new SucursalesBll(1).SpConsultaSucursales("SeleccionarTodoParaDivisa", 1, 1);
            Assert.Single(divisa.Rows.Cast<DataRow>());
            Assert.True(divisa.Columns.Contains("div_icon") && divisa.Columns.Contains("GuardarImprimeFactura"));
        }

        [Fact]
        public void ABranchRelatedToAUserIsTheOneTheUserMayEnter()
        {
            string usuario = "8" + new Random().Next(10000000, 99999999);
            var bll = new SucursalesIngresoUsrBll(1);
            Assert.Contains(bll.TablaSucursalIngresoUsuario(1, usuario, "Sucursales", "", 0, false, 0, 0).Rows.Cast<DataRow>(), r => r["ID"].ToString() == "1");
            Assert.Empty(bll.TablaSucursalIngresoUsuario(1, usuario, "SucursalesIngreso", "", 0, false, 0, 0).Rows.Cast<DataRow>());

            Assert.Single(bll.TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0).Rows.Cast<DataRow>());
            Assert.Single(bll.List_User_Branches_Entry(1, usuario));
            Assert.Equal("Principal", bll.TablaSucursalIngresoUsuario(1, usuario, "SucursalesIngreso", "", 0, false, 0, 0).Rows.Cast<DataRow>().Single()["DESCRIPCION"].ToString());
            Assert.Equal("1", bll.TablaSucursalIngresoUsuario(1, usuario, "SucursalesIngreso", "900000001", 0, false, 0, 0).Rows.Cast<DataRow>().Single()["ID"].ToString());
            Assert.Equal("900000001", bll.TablaSucursalIngresoUsuario(1, usuario, "EmpresaSucursal", "", 0, false, 0, 0).Rows.Cast<DataRow>().Single()["ID"].ToString());
        }
    }
}
