/*
 * Fills an employee billing page and offers static lookups of invoice data. On a first,
 * non-postback load, Page_Load reads the ObjSession stored under "Empleado" and calls
 * cargarDatosCombos, which builds HTML option lists and a grid header row from the gym's extra
 * charges, branches and reasons, and sets the currency icon, the auto-print flag and the code from
 * dian(). dian() reads the same session entry to find the branch's linked gim_dian record.
 * listFacturas queries the gym's invoices and maps each row to a Factura.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System.Data;
using System.Security.Cryptography;
using ClosedXML.Excel;
namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Looks up the logged-in employee's branch by IdSucursal and cdgimnasio, then loads the
        /// gim_dian record whose id is that branch's suc_intfkCodigoDianWeb. It needs an ObjSession
        /// under "Empleado", so it only works inside a request with that session.
        /// </summary>
        public static gim_dian dian()
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            SucursalesBll obj = new SucursalesBll();
            gim_sucursales objsede = new gim_sucursales();
            objsede = obj.GetSucursalById(objSession.IdSucursal, objSession.cdgimnasio);
            DianBll objdian = new DianBll();
            gim_dian dian = new gim_dian();
            dian = objdian.GetDianByIdDian(Convert.ToInt32(objsede.suc_intfkCodigoDianWeb), objSession.cdgimnasio);
            return dian;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Stops loading when there is no session, so the code below can read objSession
                // without first checking whether a session exists.
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;
                var objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
                // Fields are set only on the first load, so their values are not rebuilt on
                // postbacks.
                if (!IsPostBack)
                {
                    cdGim = objSession.cdgimnasio.ToString();
                    cargarDatosCombos(objSession.cdgimnasio, objSession.IdSucursal);
                    // Sets two flags that the markup can read: without MELLETIA_CREAR the page
                    // gets "NO" and a hidden-style attribute, and otherwise "SI" with
                    // display:block.
                    if (!objSession.MELLETIA_CREAR)
                    {
                        permitirCrear = "NO";
                        OcultarBoton = "style='display:none'";
                    }
                    else
                    {
                        permitirCrear = "SI";
                        OcultarBoton = "style='display:block'";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds page fields as ready HTML strings. Database text is HTML-encoded before it goes
        /// into option labels and header cells, but ids and amounts are inserted as they are.
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct, int idsucursal)
        {
            CobrosAdicionalesBll objLib = new CobrosAdicionalesBll();
            List<gim_cobros_adicionales> listCobrAdi = new List<gim_cobros_adicionales>();
            listCobrAdi = objLib.GetListaCobrosAdicionales(cdGimnasioAct);
            // The "Ninguno" option with value 0 comes first. Each charge option then carries its
            // amount and VAT in data-valor and data-iva, so client code can price a charge without
            // another request.
            incripcionList = "<option value='0'>Ninguno</option>";
            foreach (gim_cobros_adicionales incr in listCobrAdi)
            {
                incripcionList += "<option value='" + incr.nro_cobro + "' data-valor='" + incr.valor_cobro + "' data-iva='" + incr.por_iva + "'>" + HttpUtility.HtmlEncode(incr.detalle_cobro) + "</option>";
            }
            // The header has five fixed columns plus one per branch. For example, two branches
            // give seven header cells.
            columnasGrid = "<tr><th>Se vende en</th><th>Sucursal</th><th>Valor</th><th>Venta online</th><th>Venta a nuevos</th>";
            SucursalesBll objLib2 = new SucursalesBll();
            List<gim_sucursales> listSeVen2 = new List<gim_sucursales>();
            listSeVen2 = objLib2.listaSucursalesByGym(cdGimnasioAct);
            foreach (gim_sucursales sed2 in listSeVen2)
            {
                columnasGrid += "<th>" + HttpUtility.HtmlEncode(sed2.suc_strNombre) + "</th>";
            }
            columnasGrid += "</tr>";
            DataTable dtDivisa = new DataTable();
            objLib2 = new SucursalesBll();
            dtDivisa = objLib2.SpConsultaSucursales("SeleccionarTodoParaDivisa", cdGimnasioAct, idsucursal);
            // If the query returns no rows, divisa and impresionauto keep whatever values they
            // held before.
            if (dtDivisa.Rows.Count > 0)
            {
                // An empty icon value falls back to the "attach_money" icon name.
                if (dtDivisa.Rows[0]["div_icon"].ToString() == "")
                {
                    divisa = "attach_money";
                }
                else if (dtDivisa.Rows[0]["div_icon"] == null || dtDivisa.Rows[0]["div_icon"].ToString() == string.Empty)
                {
                    divisa = "attach_money";
                }
                else
                {
                    divisa = dtDivisa.Rows[0]["div_icon"].ToString();
                }
                // Only a column value that parses as true gives "SI". An empty value gives "NO",
                // and text that is not a boolean makes Convert.ToBoolean throw.
                if (dtDivisa.Rows[0]["GuardarImprimeFactura"].ToString() == "" || dtDivisa.Rows[0]["GuardarImprimeFactura"].ToString() == null)
                {
                    impresionauto = "NO";
                }
                else if (Convert.ToBoolean(dtDivisa.Rows[0]["GuardarImprimeFactura"].ToString()) == true)
                {
                    impresionauto = "SI";
                }
                else
                {
                    impresionauto = "NO";
                }
            }
            MotivosBLL objLib3 = new MotivosBLL();
            List<gim_motivos> listasMOT = new List<gim_motivos>();
            listasMOT = objLib3.listadoMotivos(cdGimnasioAct);
            // Options are appended to the existing ListMotivos value, and the "Otro" option with
            // value 0 is always added last.
            foreach (gim_motivos motm in listasMOT)
            {
                ListMotivos += "<option value='" + motm.mot_Numero + "'>" + HttpUtility.HtmlEncode(motm.mot_Descripcion) + "</option>";
            }
            ListMotivos += "<option value='0'>Otro</option>";

            gim_dian objdian = new gim_dian();
            objdian = dian();
            // If no gim_dian record is found, cdDian is set to an empty string.
            if (objdian != null)
            {
                cdDian = objdian.dia_codigo.ToString();
            }
            else
            {
                cdDian = "";
            }
        }
        /// <summary>
        /// Runs the same invoice query as listFacturas, with the false flag and DateTime.Now for
        /// both dates. It returns null when there are no rows, so callers must handle null.
        /// </summary>
        public static List<FacturaComp> listFacturasComp(int cdgimnasio)
        {
            try
            {
                Funciones fnComp = new Funciones();
                List<FacturaComp> listFacturasComp = new List<FacturaComp>();
                DataTable dtFacturasComp = new DataTable();
                PlanesUsuarioBll objlibreriaFacComp = new PlanesUsuarioBll();
                dtFacturasComp = objlibreriaFacComp.consultaFacturasUsuariosGymComp(cdgimnasio, false, DateTime.Now, DateTime.Now);

                if (dtFacturasComp.Rows.Count == 0)
                    return null;

                return listFacturasComp;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns null instead of an empty list when the gym has no matching invoices.
        /// </summary>
        public static List<Factura> listFacturas(int cdgimnasio)
        {
            try
            {
                Funciones fn = new Funciones();
                List<Factura> listFacturas = new List<Factura>();
                DataTable dtFacturas = new DataTable();
                PlanesUsuarioBll objlibreria = new PlanesUsuarioBll();
                dtFacturas = objlibreria.consultaFacturasUsuariosGymComp(cdgimnasio, false, DateTime.Now, DateTime.Now);

                if (dtFacturas.Rows.Count == 0)
                    return null;

                foreach (DataRow dr in dtFacturas.Rows)
                {
                    Factura recFac = new Factura();
                    // int.Parse and Convert.ToInt32 throw if the id, invoice number or plan code
                    // is empty or not numeric. Any failure on a row stops the whole list.
                    recFac.id = int.Parse(dr["cdplusu"].ToString());
                    recFac.numero = Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    recFac.codigoPlan = Convert.ToInt32(dr["plusu_codigo_plan"].ToString());
                    recFac.Producto = dr["pla_descripc"].ToString();
                    recFac.documento = dr["plusu_identifi_cliente"].ToString();
                    // The three name parts are always joined with spaces, so an empty second
                    // surname leaves a trailing space, as in "Ana Ruiz ".
                    recFac.nombre = dr["cli_nombres"].ToString() + " " + dr["cli_primer_apellido"].ToString() + " " + dr["cli_segundo_apellido"].ToString();
                    // Dates are turned into short date strings using the server's current culture,
                    // so the format depends on that culture.
                    recFac.fechaCompra = Convert.ToDateTime(dr["plusu_fecha_compra"].ToString()).ToShortDateString();
                    recFac.fechaVcto = Convert.ToDateTime(dr["plusu_fecha_vcto"].ToString()).ToShortDateString();
                    recFac.Avisado = Convert.ToBoolean(dr["plusu_avisado"].ToString());
                    recFac.fechaInicio = Convert.ToDateTime(dr["plusu_fecha_inicio"].ToString()).ToShortDateString();
                    recFac.Anulado = Convert.ToBoolean(dr["plusu_est_anulada"].ToString());
                    listFacturas.Add(recFac);
                }

                return listFacturas;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
