/*
 * Code-behind for a page that manages a gym's DIAN invoicing resolutions (prefix, number range,
 * current number, IVA settings, printed messages) through static page web methods. Each web method
 * first reads the employee ObjSession from Session["Empleado"], throws if it is missing, and takes
 * the gym code (and sometimes the NIT) from it rather than from the client. Reads and writes are
 * passed to DianBll, except for the invoice-consecutive check in guardar, which runs a stored
 * procedure directly, and geteDianWithout, which queries the data context itself. guardar refuses
 * to save when existing invoices conflict with the submitted numbering.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public class Dian : System.Web.UI.Page
    {

        /// <summary>
        /// Returns early when AppCode.RegistrarSesion.ValidarSiHaySesion reports no session;
        /// otherwise it only loads the employee session object and does nothing more with it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                {
                    return;
                }
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Empleado"];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every resolution row for one gym as a DataTable, as built by
        /// DianBll.DTDianAllGym; WM_ConsultaPrincipal passes it the session's gym code.
        /// </summary>
        private static DataTable ConsultaPrincipal(int cdgimnasio)
        {
            try
            {
                DianBll oDianBll = new DianBll();
                DataTable dt = new DataTable();
                dt = oDianBll.DTDianAllGym(cdgimnasio);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads a single gim_dian by its code, limited to the given gym, so a code from another
        /// gym is not fetched through this path.
        /// </summary>
        private static gim_dian ConsultaDetalle(int codigo, int cdgimnasio)
        {
            DianBll oDianBll = new DianBll();
            gim_dian dian = new gim_dian();
            dian = oDianBll.GetDianByIdDian(codigo, cdgimnasio);

            return dian;
        }

        /// <summary>
        /// Serves the main list to the client: Newtonsoft turns the DataTable into a JSON array of
        /// row objects, one property per column.
        /// </summary>
        [WebMethod]
        public static string WM_ConsultaPrincipal()
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            return JsonConvert.SerializeObject(ConsultaPrincipal(oSession.cdgimnasio));
        }

        [WebMethod]
        public static string guardar(dynamic jsonGet)
        {
            ObjSession oSession = new ObjSession();
            AppCode.Funciones oFunciones = new AppCode.Funciones();
            Boolean erroran = false;
            string resultado = String.Empty;
            int cod = 0;

            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }

            // A missing or empty dia_codigo means a new resolution; cod then stays 0.
            if ((jsonGet["dia_codigo"] == null) || jsonGet["dia_codigo"] == "")
            {
                cod = 0;
            }
            else
            {
                cod = Convert.ToInt32(jsonGet["dia_codigo"]);
            }

            DianBll oDianBll = new DianBll();
            gim_dian dian = new gim_dian();

            if ((jsonGet["dia_codigo"] == null) || jsonGet["dia_codigo"] == "")
            {
                dian = null;
            }
            else
            {
                dian = oDianBll.GetDianByIdDian(cod, oSession.cdgimnasio);
            }

            // Only an existing resolution is checked against its invoices; erroran marks this
            // update path and later picks Update over Insert.
            if (dian != null)
            {
                erroran = true;
                AbstractEntityDataContext context = new AbstractEntityDataContext();
                string conn1 = context.Connection.ConnectionString;
                // The stored procedure runs on a plain SqlConnection built from the data context's
                // connection string; SqlDataAdapter.Fill opens the closed connection and closes it
                // again once the rows are read.
                System.Data.SqlClient.SqlConnection objConn = new System.Data.SqlClient.SqlConnection(conn1);

                SqlCommand _cmd = new SqlCommand("[spConsultaConsecutivoDian]", objConn);
                _cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                _cmd.CommandTimeout = 0;
                _cmd.Parameters.AddWithValue("@cdgimnasio", oSession.cdgimnasio);
                _cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", cod);
                // Each returned row is expected to hold a branch (SUCURSAL), its last invoice
                // number (factura) and the stored actual, hasta, inicio and desde values; actual
                // and hasta are read from the first row only.
                DataTable dtb = new DataTable("XD");
                SqlDataAdapter daB = new SqlDataAdapter(_cmd);
                daB.Fill(dtb);
                objConn.Close();
                if (dtb.Rows.Count > 0)
                {
                    int numerofactura = 0;
                    int numeroactual = 0;
                    int valordesde = 0;
                    int valorhasta = 0;
                    int sucursaluno = 0;
                    string prefijo = string.Empty;
                    bool bandera = false;
                    bool bandera2 = false;
                    numeroactual = Convert.ToInt32(dtb.Rows[0]["actual"].ToString());
                    valorhasta = Convert.ToInt32(dtb.Rows[0]["hasta"].ToString());
                    // Both messages start with a header and grow by one HTML line per offending
                    // branch; </br> and <b> are kept because the text is shown as markup.
                    string sumarcero = "Debes cambiar el número actual de la resolución. </br> Se encontraron facturas que superan el número registrado. </br> Número actual resolución: " + "<b>" + numeroactual + "</b>";
                    string sumarerror = "Debes cambiar el número de terminación (Rango superior) de la resolución. </br> Se encontraron facturas que superan ese número. </br> Número actual resolución: " + "<b>" + numeroactual + "</b>" + "</br>Rago superior actual: " + "<b>" + valorhasta + "</b>";
                    for (int i = 0; i < dtb.Rows.Count; i++)
                    {
                        numerofactura = Convert.ToInt32(dtb.Rows[i]["factura"].ToString());
                        sucursaluno = Convert.ToInt32(dtb.Rows[i]["inicio"].ToString());
                        valordesde = Convert.ToInt32(dtb.Rows[i]["desde"].ToString());
                        // From here on sucursaluno holds the submitted dia_numero_actual and
                        // valordesde the submitted dia_hasta_numero, so the tests below compare
                        // each invoice against the stored current number, the stored upper bound
                        // and these submitted values.
                        sucursaluno = Convert.ToInt32(jsonGet["dia_numero_actual"]);
                        valordesde = Convert.ToInt32(jsonGet["dia_hasta_numero"]);
                        prefijo = dtb.Rows[i]["SUCURSAL"].ToString();
                        // Any invoice above the submitted current number ends up in the
                        // current-number message whatever the stored values are. One at or below
                        // it is added to the range message only when it exceeds the submitted
                        // upper limit. Example: stored current 100, submitted current 300 and
                        // submitted upper 200; invoice 250 passes 100, fails 300, passes 200 and
                        // is listed under the range error, while invoice 350 is listed under the
                        // current-number error.
                        if (numerofactura > numeroactual)
                        {
                            if (numerofactura > sucursaluno)
                            {

                                sumarcero = sumarcero + "</br>Sucursal: " + "<b>" + prefijo + "</b>" + " último número de factura actual: " + "<b>" + numerofactura + "</b>";
                                bandera = true;
                            }
                            else if (numerofactura > valordesde)
                            {
                                sumarerror = sumarerror + "</br>Sucursal: " + "<b>" + prefijo + "</b>" + " último número de factura actual: " + "<b>" + numerofactura + "</b>";
                                bandera2 = true;
                            }
                        }
                        else if (numerofactura > sucursaluno)
                        {
                            sumarcero = sumarcero + "</br>Sucursal: " + "<b>" + prefijo + "</b>" + " último número de factura actual: " + "<b>" + numerofactura + "</b>";
                            bandera = true;
                        }
                        else if (numerofactura > valorhasta)
                        {
                            if (numerofactura > valordesde)
                            {
                                sumarerror = sumarerror + "</br>Sucursal: " + "<b>" + prefijo + "</b>" + " último número de factura actual: " + "<b>" + numerofactura + "</b>";
                                bandera2 = true;
                            }
                        }
                        else
                        {
                            if (numerofactura > valordesde)
                            {
                                sumarerror = sumarerror + "</br>Sucursal: " + "<b>" + prefijo + "</b>" + " último número de factura actual: " + "<b>" + numerofactura + "</b>";
                                bandera2 = true;
                            }
                        }
                    }
                    // The range error is thrown before the current-number error, so when both
                    // occur the user sees only the range message first.
                    if (bandera2)
                    {
                        throw new Exception(sumarerror);
                    }
                    if (bandera)
                    {
                        throw new Exception(sumarcero);
                    }
                }

            }

            // A fresh entity is filled from the JSON whether inserting or updating; only the
            // update path sets dia_codigo, so an insert leaves the key to the data layer.
            gim_dian model = new gim_dian();
            model.bits_replica = jsonGet["bits_replica"];
            model.bool_modificado_replica = Convert.ToBoolean(jsonGet["bool_modificado_replica"]);
            model.cdgimnasio = oSession.cdgimnasio;
            model.dia_bitventaonline = Convert.ToBoolean(jsonGet["dia_bitventaonline"]);

            if (erroran)
            {
                model.dia_codigo = Convert.ToInt32(jsonGet["dia_codigo"]);
            }

            model.dia_desde_numero = Convert.ToInt32(jsonGet["dia_desde_numero"]);
            model.dia_hasta_numero = Convert.ToInt32(jsonGet["dia_hasta_numero"]);
            model.dia_imprimirresolucion = Convert.ToBoolean(jsonGet["dia_imprimirresolucion"]);
            // The IVA flag is derived from the percentage: 19 gives dia_iva true, 0 gives false.
            if (Convert.ToInt32(jsonGet["dia_iva_por"]) != 0)
            {
                model.dia_iva = true;
            }
            else
            {
                model.dia_iva = false;
            }
            bool estado = false;

            // Only the exact string "1" marks IVA as included; any other value, including a
            // missing one, stores false.
            if (jsonGet["dia_iva_incluido"] == "1")
            {
                estado = true;
            }
            model.dia_iva_incluido = estado;
            model.dia_iva_por = Convert.ToInt32(jsonGet["dia_iva_por"]);
            model.dia_mensaje1 = jsonGet["dia_mensaje1"];
            model.dia_mensaje2 = jsonGet["dia_mensaje2"];
            model.dia_mensaje3 = jsonGet["dia_mensaje3"];
            model.dia_modificado = 0;
            model.dia_numero_actual = Convert.ToInt32(jsonGet["dia_numero_actual"]);
            model.dia_numero_inicio = Convert.ToInt32(jsonGet["dia_numero_inicio"]);
            model.dia_prefijo = jsonGet["dia_prefijo"];
            model.dia_regimen = jsonGet["dia_regimen"];
            model.dia_resolucion = jsonGet["dia_resolucion"];

            // dia_modificado is 1 after an update and 0 after an insert; geteDianWithout maps
            // these back to the modify flag.
            if (erroran)
            {
                model.dia_modificado = 1;
                model.User = oSession.NombreUsuario;
                oDianBll.Update(model);
                return resultado;
            }
            model.dia_modificado = 0;
            model.User = oSession.NombreUsuario;
            oDianBll.Insert(model);
            return resultado;

        }

        /// <summary>
        /// Fills the gym code and user from the session, overwriting whatever the client sent,
        /// before the DianBll saveDian call.
        /// </summary>
        [WebMethod]
        public static void saveNewDian(eDian dian)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("SessionFailed");
                }
                dian.cdgimnasio = oSession.cdgimnasio;
                dian.user = oSession.NombreUsuario;
                saveDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void saveDian(eDian dian)
        {
            try
            {
                DianBll oDianbll = new DianBll();
                oDianbll.saveDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same session stamping as saveNewDian, then passes the record to DianBll.editDian.
        /// </summary>
        [WebMethod]
        public static void saveEditDian(eDian dian)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("SessionFailed");
                }
                dian.cdgimnasio = oSession.cdgimnasio;
                dian.user = oSession.NombreUsuario;
                editDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void editDian(eDian dian)
        {
            try
            {
                DianBll oDianbll = new DianBll();
                oDianbll.editDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the DianBll data for the session's gym and NIT; a missing session throws before
        /// any data is read.
        /// </summary>
        [WebMethod]
        public static eDataDian getDataDian()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("SessionFailed");
                }
                return getDataDian(oSession.cdgimnasio, oSession.NitGimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static eDataDian getDataDian(int cdgimnasio, string nit)
        {
            try
            {
                // DianBll is built with the gym code here, unlike the parameterless instances used
                // in guardar and the private ConsultaDetalle.
                DianBll oDianbll = new DianBll(cdgimnasio);
                return oDianbll.getDataDianwithout(cdgimnasio, nit);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static eDian geteDian(int code)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("SessionFailed");
                }
                return geteDian(code, oSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the NIT from the session again and passes the work to geteDianWithout; the DianBll
        /// created here is not used further.
        /// </summary>
        private static eDian geteDian(int code, int cdgimnasio)
        {
            try
            {
                DianBll oDianbll = new DianBll(cdgimnasio);
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                return geteDianWithout(code, cdgimnasio, oSession.NitGimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the client-facing eDian for one resolution code within one gym, then sets
        /// haveTechnologicalSupplier from the gym's company record. The code must match a row,
        /// because the result is dereferenced after the company lookup.
        /// </summary>
        public static eDian geteDianWithout(int code, int cdgimnasio, string nit)
        {
            // Copies the parameters into locals that the LINQ expressions below capture.
            var codigo = code;
            var cgd = cdgimnasio;
            var nitgym = nit;
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext(cgd))
            {
                // Nullable dates become text in day-month-year order with two-digit day and month,
                // so day 5 of month 3 gives "05-03-" followed by the year; a null date gives "".
                // modify is true only when dia_modificado is 1, and null, 0 or any other value
                // give false.
                eDian eDian = ctx.gim_dian.Where(d => d.dia_codigo == codigo && d.cdgimnasio == cgd).Select(d => new eDian
                {
                    code = d.dia_codigo,
                    actualNumber = d.dia_numero_actual,
                    cdgimnasio = cgd,
                    finalDate = d.FinalDate == null ? "" : (d.FinalDate.Value.Day.ToString().PadLeft(2, '0') + "-" + d.FinalDate.Value.Month.ToString().PadLeft(2, '0') + "-" + d.FinalDate.Value.Year.ToString()),
                    initialDate = d.InitialDate == null ? "" : (d.InitialDate.Value.Day.ToString().PadLeft(2, '0') + "-" + d.InitialDate.Value.Month.ToString().PadLeft(2, '0') + "-" + d.InitialDate.Value.Year.ToString()),
                    initialNumber = d.dia_numero_inicio,
                    iva = Convert.ToBoolean(d.dia_iva),
                    ivaIncluded = Convert.ToBoolean(d.dia_iva_incluido),
                    ivaPercentage = Convert.ToInt32(d.dia_iva_por),
                    messageOne = d.dia_mensaje1,
                    messageThree = d.dia_mensaje3,
                    messageTwo = d.dia_mensaje2,
                    name = d.dia_resolucion,
                    numberFrom = Convert.ToInt32(d.dia_desde_numero),
                    numberUp = Convert.ToInt32(d.dia_hasta_numero),
                    prefix = d.dia_prefijo,
                    printResolution = Convert.ToBoolean(d.dia_imprimirresolucion ?? false),
                    regime = d.dia_regimen,
                    resolutionNumber = d.ResolutionNumber == null ? "" : d.ResolutionNumber,
                    sellOnline = Convert.ToBoolean(d.dia_bitventaonline ?? false),
                    modify = (d.dia_modificado == null ? false : (d.dia_modificado == 0 ? false : (d.dia_modificado == 1 ? true : false))),
                    user = d.User,
                    InvoiceNumber = d.InvoiceNumber
                }).FirstOrDefault();

                // The company is matched on gym code and on its NIT with hyphens removed, compared
                // with the session NIT as given; a company counts as having a technological
                // supplier when TechnologicalSupplierID is not null.
                var empresa = ctx.gim_empresas.Where(g => g.cdgimnasio == cgd && g.gim_nit.Replace("-", "") == nitgym).Select(g => new eDian
                {
                    haveTechnologicalSupplier = g.TechnologicalSupplierID == null ? false : true
                }).FirstOrDefault();

                // With no matching company the flag falls back to false.
                if (empresa != null)
                {
                    eDian.haveTechnologicalSupplier = empresa.haveTechnologicalSupplier;
                }
                else
                {
                    eDian.haveTechnologicalSupplier = false;
                }

                return eDian;

            };
        }

        /// <summary>
        /// Web-method overload of ConsultaDetalle: takes only the resolution code, adds the
        /// session's gym code, and returns the gim_dian serialized by Newtonsoft; a code not found
        /// for that gym gives whatever DianBll.GetDianByIdDian returns, serialized as is.
        /// </summary>
        [WebMethod]
        public static string ConsultaDetalle(int codigo)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            return JsonConvert.SerializeObject(ConsultaDetalle(codigo, oSession.cdgimnasio));
        }
    }
}
