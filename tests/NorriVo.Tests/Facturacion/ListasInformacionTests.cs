using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The information pages whose grids bind a SqlDataSource with the gym of the session (Cancelaciones, InformacionPagos,
    /// PlanesUsuario): the select of the page's markup run as its data source runs it, on rows the jobs made.
    /// </summary>
    public class ListasInformacionTests
    {
        public class Listas : PaginasFacturacionTests.Pagina
        {
            /// <summary>The rows of the page's data source (the markup's SelectCommand, cdgimnasio 1 as the page sets it) for
            /// the test's client, their columns joined by "|".</summary>
            public string[] Filas(string pagina, params string[] columnas)
            {
                string marcado = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/Empleado/Informacion/" + pagina + ".aspx"));
                var sds = new SqlDataSource(new AbstractEntityDataContext().Connection.ConnectionString,
                    System.Web.HttpUtility.HtmlDecode(Regex.Match(marcado, "SelectCommand=\"([^\"]*)\"").Groups[1].Value));
                sds.SelectParameters.Add(new Parameter("cdgimnasio") { DefaultValue = "1" });
                var vista = (DataView)sds.Select(System.Web.UI.DataSourceSelectArguments.Empty);
                return vista.Table.Rows.Cast<DataRow>().Where(f => f["Identificacion"].ToString() == Cliente)
                    .Select(f => string.Join("|", columnas.Select(c => f[c].ToString()))).ToArray();
            }

            public string[] Cancelacion()
            {
                new NorriVo.Core.BLL.CancelacionPlanBll(1).InsertCancelacionPlan(new gim_CancelacionPlan { can_strIdentificacionCliente = Cliente, can_strTipoCancelacion = "COMPRAR RENOVAR",
                    can_dtmFechaCancelacion = DateTime.Now, can_intIdPlanCancelado = Plan, can_intIdSucursal = Sucursal, cdgimnasio = 1 });
                return Filas("Cancelaciones", "Cliente", "Plan", "Sucursal", "Tipo");
            }
        }

        private static T EnPagina<T>(Func<Listas, T> trabajo)
        {
            var pagina = Aparte.Crear<Listas>();
            pagina.Entrar();
            return trabajo(pagina);
        }

        [Fact]
        public void CancellationOfAClientsPlanIsListedOnTheCancellationsPage()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Cancelacion()).ToArray());
            Assert.Equal("Ana Prueba" + r[0] + "|MES " + r[0] + "|Sede " + r[0] + "|COMPRAR RENOVAR", r.Skip(1).Single());
        }

        [Fact]
        public void PaymentOfAPlanSoldIsListedOnThePaymentsPage()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString(), p.Vender() }.Concat(p.Filas("InformacionPagos", "Factura", "Cliente", "Valor", "Sucursal")).ToArray());
            Assert.Equal(r[1] + "|Ana Prueba" + r[0] + "|119000|Sede " + r[0], r.Skip(2).Single());
        }
    }
}
