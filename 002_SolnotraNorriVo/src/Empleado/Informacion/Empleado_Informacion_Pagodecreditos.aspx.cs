/*
 * Builds the payment screen for the employee session stored under "Empleado". On the first request
 * it writes HTML option markup for the gym's payment methods, leaving out credit, into ListFormaP.
 * It also reads the branch's currency icon into divisa and its auto-print flag into impresionauto.
 * Two static helpers call the same credit stored procedure with different action names and copy
 * each row into ClienteGen or Principal objects as text.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Pagodecreditos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no valid session the page loads nothing.
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            global::NorriVo.Core.Session.ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            // The option list and branch settings are built only on the first request, not on
            // postbacks.
            if (!IsPostBack)
            {
                cargarDatosCombos(objSession.cdgimnasio, objSession.IdSucursal);
            }

        }

        private void cargarDatosCombos(int cdGimnasioAct, int idsucursal)
        {
            global::NorriVo.Core.BLL.FormasPagoBll FormaPagoBll = new global::NorriVo.Core.BLL.FormasPagoBll(cdGimnasioAct);
            var lista = FormaPagoBll.listadoFormasPago(cdGimnasioAct);
            // A placeholder option with an empty value comes first, so if no method is picked an
            // empty value is submitted.
            ListFormaP = "<option value=''>Seleccione</option>";
            foreach (var item in lista)
            {
                // Both spellings, with and without the accent, are skipped. The comparison is
                // exact and case-sensitive, so "Credito" would still be listed.
                if (item.pag_descrip != "CREDITO" && item.pag_descrip != "CRÉDITO")
                    ListFormaP +=
                       "<option value='" + item.pag_codigo + "'>" + item.pag_descrip + "</option>";
            }
            global::NorriVo.Core.BLL.SucursalesBll SucursalesBll_ = new SucursalesBll(cdGimnasioAct);
            //Traer Listado de sucursales
            DataTable ListaSucursales = new DataTable();

            ListaSucursales = SucursalesBll_.ConsultaDivisaSucursal(cdGimnasioAct, idsucursal);

            // If the branch query returns no rows, divisa and impresionauto are left as they were.
            if (ListaSucursales.Rows.Count > 0)
            {
                // A blank icon falls back to the "attach_money" icon name.
                if (ListaSucursales.Rows[0]["div_icon"].ToString() == "")
                {
                    divisa = "attach_money";
                }
                else if (ListaSucursales.Rows[0]["div_icon"] == null)
                {
                    divisa = "attach_money";
                }
                else
                {
                    divisa = ListaSucursales.Rows[0]["div_icon"].ToString();
                }
                // An empty value counts as "false". "True" or "False" in any casing parses, but
                // any other text makes Convert.ToBoolean throw a FormatException. impresionauto is
                // only ever set to "SI" here and is never cleared.
                if (Convert.ToBoolean(ListaSucursales.Rows[0]["GuardarImprimeFactura"].ToString() == "" ? "false" : ListaSucursales.Rows[0]["GuardarImprimeFactura"].ToString()))
                {
                    impresionauto = "SI";
                }
            }
        }

        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc, int sucursal)
        {
            List<ClienteGen> lista = new List<ClienteGen>();

            global::NorriVo.Core.BLL.CreditosBLL cliBLL = new CreditosBLL();

            DataTable listadoClientesDataTable = new DataTable("XD");
            // Blank or whitespace-only identification is sent as "0".
            if (cc.Trim() == string.Empty)
            {
                cc = "0";
            }
            // Runs the "ClienteBusqueda" action. The remaining arguments are zeros and empty
            // strings.
            listadoClientesDataTable = cliBLL.ConsultaCreditosSp("ClienteBusqueda", cdgimnasio, cc, sucursal, "0", 0d, 0d, "", 0, "", "");
            foreach (DataRow item in listadoClientesDataTable.Rows)
            {
                ClienteGen clien = new ClienteGen();
                clien.identificacion = item["id"].ToString();
                clien.nombre = item["Cliente"].ToString();
                string gf = item["Grupo"].ToString();
                clien.grupo = item["Grupo"].ToString();
                clien.subgrupo = item["Subgrupo"].ToString();
                // The discount is always "0" for search results.
                clien.descuento = "0";
                // Only the exact text "True" becomes "SI"; "False", empty or anything else becomes
                // "NO".
                if (gf == "True")
                {
                    clien.grupofamiliar = "SI";
                }
                else { clien.grupofamiliar = "NO"; }
                lista.Add(clien);
            }
            return lista;
        }

        private static List<Principal> ConsultaPrincipal(int cdgimnasio, int sucursal)
        {
            DataTable listadoDataTable = new DataTable("XD");
            global::NorriVo.Core.BLL.CreditosBLL cli = new CreditosBLL();


            // Runs the "SeleccionaParaGridPrincipal" action for the whole branch, with "0" as the
            // identification.
            listadoDataTable = cli.ConsultaCreditosSp("SeleccionaParaGridPrincipal", cdgimnasio, "0", sucursal, "0", 0d, 0d, "", 0, "", "");
            List<Principal> lista = new List<Principal>();
            // An empty result gives an empty list, not null.
            if (listadoDataTable.Rows.Count > 0)
            {

                for (int i = 0; i < listadoDataTable.Rows.Count; i++)
                {
                    Principal dato = new Principal();
                    // Each column is copied with ToString, so a database null becomes an empty
                    // string.
                    dato.Cliente = listadoDataTable.Rows[i]["Cliente"].ToString();
                    dato.cre_sucursal = listadoDataTable.Rows[i]["cre_sucursal"].ToString();
                    dato.Identificacion = listadoDataTable.Rows[i]["Identificacion"].ToString();
                    dato.NRO = listadoDataTable.Rows[i]["NRO"].ToString();
                    dato.Pag_fecha = listadoDataTable.Rows[i]["Pag_fecha"].ToString();
                    dato.pag_valor = listadoDataTable.Rows[i]["pag_valor"].ToString();

                    lista.Add(dato);
                }
            }
            return lista;
        }
    }
}
