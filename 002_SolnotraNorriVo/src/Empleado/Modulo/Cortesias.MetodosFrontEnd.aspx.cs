/*
 * Server-side page methods for the courtesy screen, plus the plain data classes that carry results
 * to the browser. Each web method first reads the employee session stored under "Empleado" and
 * throws "DeadSession" when it is absent. It then passes that session's gym code to a stored
 * procedure, a business-layer class or a SOAP client. The results come back as an HTML string, a
 * single text answer, or lists of small objects that ASP.NET serializes for the calling script.
 */
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace Solnotra.NorriVo.Empleado.Modulo
{
public partial class Cortesias : System.Web.UI.Page
{
    /// <summary>
    /// Public page fields with initial values; the code here does not read or assign any of them.
    /// </summary>
    public string columnasGrid = "";
    public string simboloMoneda = "$";
    public string ActivarCobrosAdicionales = "";
    public string Vrs = "";
    #region Metodos Front End

    /// <summary>
    /// Page entry point for the massive-freeze check. It takes the gym code from the session rather
    /// than from the caller, so a client can only choose the branch.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string ConsultadeCongelacionMasivaexistencia(int intsucursal)
    {
        global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
        objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
        // Every web method here repeats this guard, so an expired session reaches the client as an
        // error with the message "DeadSession".
        if (objSession == null) { throw new Exception("DeadSession"); }

        return ConsultaCongelacionMasiva(objSession.cdgimnasio, intsucursal);
    }
    /// <summary>
    /// Runs the freeze stored procedure with the "ConsultaCongelacionActual" action and formats any
    /// rows into an HTML message. It returns an empty string when the procedure yields no rows, so
    /// callers can treat "" as "no active massive freeze".
    /// </summary>
    public static string ConsultaCongelacionMasiva(int cdgimnasio, int idsucursal)
    {
        try
        {
            string conso = "";
            using (global::NorriVo.Core.DAL.AbstractEntityDataContext dc = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
            {
                // Only the connection string is borrowed from the data context; the command runs
                // on its own SqlConnection.
                string cnn = dc.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(cnn))
                {
                    using (SqlCommand cmd = new SqlCommand("[spCongelacionMasiva_CortesiasAbonados]", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run without an ADO.NET time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@intsucursal", idsucursal);
                        cmd.Parameters.AddWithValue("@accion", "ConsultaCongelacionActual");
                        DataTable dt = new DataTable("XD");
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // Fill opens and closes the connection itself when it is closed, so no
                        // explicit Open is needed before this call.
                        da.Fill(dt);
                        cn.Close(); cn.Dispose();
                        if (dt.Rows.Count > 0)
                        {
                            // The message is built as HTML, with text row values HTML-encoded,
                            // and is meant to be shown as markup. For example, 2 rows
                            // give "Registros: 2" followed by entries "Registro #:1" and "Registro
                            // #:2".
                            conso = "Ya existen registros de congelaciones masivas vigentes.  <b>Registros: " + dt.Rows.Count.ToString() + "</b> ";

                            // One-based counter for the "Registro #" labels, kept separately from
                            // the zero-based row index i.
                            int h = 1;
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {

                                // Only the branch name and the responsible user's identification
                                // and name are HTML-encoded. Numbers, ids and dates are appended
                                // as their ToString forms, and entries are separated by <br>.
                                conso = conso + "<br> Registro #:" + h.ToString() +
                                    "  <b>Sucursal: " + HttpUtility.HtmlEncode(dt.Rows[i]["Sucursal"].ToString()) + "</b>" +
                                    " Cantidad congelaciones: " + dt.Rows[i]["intcantidadCongelacion"].ToString() +
                                    " (desde: " + dt.Rows[i]["intdesde_fac"].ToString() + " hasta: " + dt.Rows[i]["inthasta_fac"].ToString() + ")" +
                                    " <b>ID de registro: " + dt.Rows[i]["id"].ToString() + " - Fecha de registro: " + dt.Rows[i]["fechaRegistro"].ToString() + "</b> Fecha de congelación: " + dt.Rows[i]["fechainicio_congelacion"].ToString() +
				                    "-" + dt.Rows[i]["fechafin_congelacion"].ToString() + " dias congelados: " + dt.Rows[i]["dias_congelados"].ToString() + " Responsable: " +
                                    HttpUtility.HtmlEncode(dt.Rows[i]["identificacion_usuario"].ToString()) + "-" + HttpUtility.HtmlEncode(dt.Rows[i]["nombre_usuario"].ToString());
                                h = h + 1;
                            }
                        }
                        return conso;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex; //Captura del ERROR en la capa para ser manipulado por el que hizo el llamado al metodo
        }
    }



    /// <summary>
    /// Returns the permission rows for the logged-in employee from the wsMelleTia SOAP service,
    /// mapped into PermissionDetail objects.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static List<global::Solnotra.NorriVo.wsMelleTia.PermissionDetail> GetPermissionByIdemtification(string cc)
    {
        global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
        objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
        if (objSession == null) { throw new Exception("DeadSession"); }

        // The cc argument is overwritten here, so the lookup always uses the session user's
        // identification, whatever the caller sends.
        cc = objSession.IdentificacionUsuario;
        List<global::Solnotra.NorriVo.wsMelleTia.PermissionDetail> result = new List<global::Solnotra.NorriVo.wsMelleTia.PermissionDetail>();
        using (wsMelleTia.wsMelleTiaSoapClient ejemplo = new wsMelleTia.wsMelleTiaSoapClient())
        {
            // The SOAP call uses id 0, the "ListarPorIdentification" action, the trimmed
            // identification and the session's cdgimnasio_MSW code, not cdgimnasio.
            DataTable response = ejemplo.ConsultarPermisos(0, "ListarPorIdentification", cc.Trim(), objSession.cdgimnasio_MSW);

            foreach (DataRow dataRow in response.Rows)
            {
                global::Solnotra.NorriVo.wsMelleTia.PermissionDetail permissionDetail = new global::Solnotra.NorriVo.wsMelleTia.PermissionDetail();
                // Columns are read by position: 0 is the detail id, 1 the role, 2 the permission,
                // 3 the active flag. A change in the service's column order would shift these
                // values or throw during conversion.
                permissionDetail.idPermissionDetail = Convert.ToInt32(dataRow[0].ToString());
                permissionDetail.idRoll = Convert.ToInt32(dataRow[1].ToString());
                permissionDetail.idPermission = Convert.ToInt32(dataRow[2].ToString());
                // Convert.ToBoolean on a string accepts only "True" or "False" (case-insensitive),
                // so a 0/1 value in this column would throw a FormatException.
                permissionDetail.activo = Convert.ToBoolean(dataRow[3].ToString());
                result.Add(permissionDetail);
            }
            return result;

        }
    }

    /// <summary>
    /// Asks the client business layer whether a courtesy may be created for the given client
    /// identification, and returns the procedure's "Respuesta" text.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string VerificarPermisodeCreacionDeCortesiaXCliente(string cc)
    {
        try
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }


            List<ClienteGen> _result2 = new List<ClienteGen>();
            global::NorriVo.Core.BLL.ClientesBll br = new global::NorriVo.Core.BLL.ClientesBll(objSession.cdgimnasio);
            DataTable dataTable2 = new DataTable("XD");
            // The identification is trimmed before the query; a null cc throws here and is
            // rethrown by the catch below.
            dataTable2 = br.ValidarCantidaddeCortesiasConfiguracionCliente(objSession.cdgimnasio, cc.Trim());

            string respuesta_ = "";

            // No rows yields null rather than an empty string, so the caller must handle both.
            if (dataTable2.Rows.Count == 0) return null;
            foreach (DataRow dataRow1 in dataTable2.Rows)
            {
                // When several rows are returned, each one overwrites the answer, so the last
                // row's "Respuesta" wins.
                respuesta_ = dataRow1["Respuesta"].ToString();
            }

            return respuesta_;
        }
        catch (Exception ex)
        {
            throw ex; //Captura del ERROR en la capa para ser manipulado por el que hizo el llamado al metodo 
        }

    }

    /// <summary>
    /// Client summary shape with all-string fields. In this code it is only used as the element
    /// type of an unused list.
    /// </summary>
    public class ClienteGen
    {
        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string grupofamiliar { get; set; }
        public string grupo { get; set; }
        public string subgrupo { get; set; }
        public string descuento { get; set; }
        public string planvigente { get; set; }
        public string nitEmpresa { get; set; }
        public string nombreEmpresa { get; set; }
        public string Tipo { get; set; }
    }
    public class datosUsuario
    {
        public string nombreUsuario { get; set; }
        public string nombreSucursal { get; set; }
    }
    /// <summary>
    /// Plan data for the client. Money and tax amounts are kept as strings, while sharing, people,
    /// days and tickets are typed values.
    /// </summary>
    public class Planes
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string valor { get; set; }
        public string iva { get; set; }
        public string inclido { get; set; }
        public string ivatotal { get; set; }
        public string ValoR { get; set; }
        public bool compartido { get; set; }
        public int personas { get; set; }
        public string tipo { get; set; }
        public int dias { get; set; }
        public int tiquetes { get; set; }
        public bool bitPermitirSimultaneos { get; set; }

    }
    /// <summary>
    /// Product data with the same price and tax fields as Planes, plus quantity range, barcode and
    /// behaviour flags.
    /// </summary>
    public class Productos
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string valor { get; set; }
        public string iva { get; set; }
        public string inclido { get; set; }
        public string ivatotal { get; set; }
        public string ValoR { get; set; }

        public string cantini { get; set; }
        public string cantfin { get; set; }
        public string CodigodeBarra { get; set; }


        public bool isAdministration { get; set; }
        public bool allowReactivation { get; set; }
        public bool bitApportionmentRate { get; set; }
    }
    /// <summary>
    /// Collects the invoice detail lines of one subscription from two consultaFacturaDet queries
    /// into a single list for the client.
    /// </summary>
    [System.Web.Services.WebMethod]

    public static List<DatosFacturaDet> CargarDetalleAbonadosProductos(int idAbonado)
    {
        global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
        objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
        if (objSession == null) { throw new Exception("DeadSession"); }
        List<DatosFacturaDet> result = new List<DatosFacturaDet>();
        global::NorriVo.Core.DAL.gim_dian diangim = new global::NorriVo.Core.DAL.gim_dian();
        global::NorriVo.Core.BLL.CobroFacturaEspeciales br = new global::NorriVo.Core.BLL.CobroFacturaEspeciales(objSession.cdgimnasio);
        System.Data.DataTable dataTable2 = new System.Data.DataTable();
        // Type "1" lines are always added as returned. Type "2" lines go through the filtering and
        // tax fallback further down.
        dataTable2 = br.consultaFacturaDet(objSession.cdgimnasio, idAbonado, "1");
        System.Data.DataTable dataTable3 = new System.Data.DataTable();
        dataTable3 = br.consultaFacturaDet(objSession.cdgimnasio, idAbonado, "2");
        // When type "2" returns nothing, the query is repeated with an empty type, and those rows
        // take the second pass instead.
        if (dataTable3 == null || dataTable3.Rows.Count == 0)
        {
            dataTable3 = new DataTable();
            dataTable3 = br.consultaFacturaDet(objSession.cdgimnasio, idAbonado, "");
        }
        // The value from dian() is only used as the default tax percentage for second-pass rows
        // that have no tax rate of their own.
        diangim = dian();

        if (dataTable2.Rows.Count > 0)
        {
            for (int i = 0; i < dataTable2.Rows.Count; i++)
            {
                DatosFacturaDet r = new DatosFacturaDet();
                r.id = dataTable2.Rows[i]["id"].ToString();
                r.detalle = dataTable2.Rows[i]["detalle"].ToString();
                r.tipo = dataTable2.Rows[i]["tipo"].ToString();
                r.valoriva = dataTable2.Rows[i]["valoriva"].ToString();
                r.valortotal = dataTable2.Rows[i]["valortotal"].ToString();
                r.valoruni = dataTable2.Rows[i]["valoruni"].ToString();
                r.cantidad = dataTable2.Rows[i]["cantidad"].ToString();
                r.poriva = dataTable2.Rows[i]["porcentajeIva"].ToString();

                result.Add(r);
            }
        }


        if (dataTable3.Rows.Count > 0)
        {
            for (int i = 0; i < dataTable3.Rows.Count; i++)
            {
                // Rows whose id is the string "999" are left out of the second pass. The first
                // pass does not apply this filter.
                if (dataTable3.Rows[i]["id"].ToString() != "999")
                {
                    DatosFacturaDet r = new DatosFacturaDet();
                    r.id = dataTable3.Rows[i]["id"].ToString();
                    r.detalle = dataTable3.Rows[i]["detalle"].ToString();
                    r.tipo = dataTable3.Rows[i]["tipo"].ToString();
                    r.valoriva = dataTable3.Rows[i]["valoriva"].ToString();
                    r.valortotal = dataTable3.Rows[i]["valortotal"].ToString();
                    r.valoruni = dataTable3.Rows[i]["valoruni"].ToString();
                    r.cantidad = dataTable3.Rows[i]["cantidad"].ToString();


                    r.poriva = dataTable3.Rows[i]["porcentajeIva"].ToString();



                    // The test reads column "poriva", but the value kept is "porcentajeIva". For
                    // example, poriva "19" keeps porcentajeIva, while poriva "0" or empty uses
                    // dia_iva_por, or "0" when dian() returned null.
                    if (dataTable3.Rows[i]["poriva"].ToString() != "0" && dataTable3.Rows[i]["poriva"].ToString() != "")
                    {
                        r.poriva = dataTable3.Rows[i]["porcentajeIva"].ToString();
                    }
                    else
                    {
                        if (diangim != null) r.poriva = diangim.dia_iva_por.ToString();
                        else r.poriva = "0";
                    }
                    result.Add(r);
                }
            }
        }
        // An empty result is returned as null, not as an empty list.
        if (result.Count > 0)
        {
            return result;
        }
        else
        {
            return null;
        }

    }

    #endregion

    /// <summary>
    /// Row shape for a filtered subscription or invoice listing, with every field, including ids
    /// and amounts, held as text.
    /// </summary>
    public class AbonadoFiltro
    {
        public string idAbonado { get; set; }
        public string factura { get; set; }
        public string plan { get; set; }
        public string identificacion { get; set; }
        public string cliente { get; set; }
        public string fecha { get; set; }
        public string valor { get; set; }
        public string iva { get; set; }
        public string total { get; set; }
        public string comercial { get; set; }
        public string idcomercial { get; set; }
        public string DIAN { get; set; }
        public string IDSUCURSAL { get; set; }

        public string vigencia { get; set; }

        public string anulacion { get; set; }
        public string sucursalventa { get; set; }

    }

    /// <summary>
    /// Pairs the plan and seller option lists so both drop-downs can be filled from one response.
    /// </summary>
    public class DropDownInfoEntityStringGeneral{
        public List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListPlan { get; set; }
        public List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListSeller { get; set; }
    }

    /// <summary>
    /// Client plan dates. The start and end are real DateTime values and diasVigencia is numeric,
    /// while days-to-expiry and the plan's type, tickets and days are text.
    /// </summary>
    public class DatosFechas
    {
        public string cliente { get; set; }
        public string cc { get; set; }
        public DateTime fechainicio { get; set; }
        public DateTime fechafin { get; set; }
        public int diasVigencia { get; set; }
        public string diasvence { get; set; }
        public string plan { get; set; }
        public string codigoplan { get; set; }
        public string fact { get; set; }

        public string plantipodePlan { get; set; }
        public string plantiquetes { get; set; }
        public string plandias { get; set; }
    }

    /// <summary>
    /// Bundles the freeze reasons and branch lists for the freeze dialog's drop-downs.
    /// </summary>
    public class DropDownCongelar
    {

        public List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListMotivos { get; set; }
        public List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListSucursales { get; set; }
    }



    /// <summary>
    /// String-only variant of the client plan data that adds the invoice resolution.
    /// </summary>
    public class DatosGenCliente
    {
        public string cliente { get; set; }
        public string cc { get; set; }
        public string fechainicio { get; set; }
        public string fechafin { get; set; }
        public string diasvence { get; set; }

        public string plan { get; set; }
        public string codigoplan { get; set; }
        public string fact { get; set; }
        public string resolucion { get; set; }
    }

    /// <summary>
    /// One invoice detail line as built by CargarDetalleAbonadosProductos. Amounts and quantity are
    /// the ToString forms of the query columns.
    /// </summary>
    public class DatosFacturaDet
    {
        public string id { get; set; }
        public string detalle { get; set; }
        public string poriva { get; set; }
        public string tipo { get; set; }

        public string valoriva { get; set; }
        public string valoruni { get; set; }
        public string valortotal { get; set; }
        public string cantidad { get; set; }

        /// <summary>
        /// Not assigned by CargarDetalleAbonadosProductos, so lines built there keep the default
        /// false.
        /// </summary>
        public bool HavePackage { get; set; }
    }
}
}
