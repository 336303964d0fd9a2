/*
 * Backs an ASP.NET page that lists, shows and saves additional charges for the gym and branch of
 * the logged-in employee. Each Ajax web method first reads the "Empleado" session object. It then
 * either runs the spCobrosAdicionales stored procedure with a different strTipoAccion and
 * serializes the resulting DataTable to JSON, or calls business-layer classes to list
 * classifications or to insert or update one charge. The gym code from the session picks the
 * database context and is passed to every query. Page_Load only sets the currency symbol exposed
 * to the page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public class Empleado_Informacion_CobrosAdicionales2 : System.Web.UI.Page
    {
        /// <summary>
        /// Starts as "$" and keeps that value unless Page_Load finds an employee session, in which
        /// case it takes the session's currency symbol.
        /// </summary>
        public string simboloMoneda = "$";

        /// <summary>
        /// Evento que se lanza al cargar la página, método de uso estándar
        /// de una pagina web ASP.NET
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The symbol is read only on the first request; on a postback a new page instance is
            // built, so the field holds its initializer value "$".
            if (!IsPostBack)
            {
                var sessionE = new global::NorriVo.Core.Session.ObjSession();
                // The object created on the previous line is discarded. The cast yields null when
                // no employee is stored, and throws if the slot holds a different type.
                sessionE = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (sessionE != null)
                {
                    //Consultamos el nombre de la moneda para este gimnasio
                    simboloMoneda = sessionE.strSimboloMoneda;
                }
            }
        }

        #region METODOS QUE NO SE LLAMAN DESDE AJAX
        /// <summary>
        /// Consulta principal de cobros adicionales
        /// </summary>
        private static DataTable ConsultaPrincipalCobrosAdicionales(int cdgimnasio, int intSucursal)
        {
            DataTable dt = new DataTable("XD");
            // The data context is used only to obtain the gym-specific connection string; the
            // query itself runs on a separate SqlConnection.
            using (var contexto = new AbstractEntityDataContext(cdgimnasio))
            {
                string connString = contexto.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connString))
                {
                    using (SqlCommand cmd = new SqlCommand("[spCobrosAdicionales]", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the stored procedure run without a time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@intSucursal", intSucursal);
                        // One procedure serves several operations; this action value requests the
                        // full list filtered by the gym and branch passed above.
                        cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionarTodo");
                        var adap = new SqlDataAdapter(cmd);
                        // SqlDataAdapter.Fill opens the closed connection itself and closes it
                        // again, which is why no explicit Open call appears.
                        adap.Fill(dt);
                        conn.Close();
                        return dt;
                    }
                }
            }
        }
        /// <summary>
        /// Metodo que retorna los datos a mostrar en la página para editar un cobro adicional
        /// </summary>
        private static DataTable ConsultaDetalle(int nro_cobro, int cdgimnasio)
        {
            try
            {
                DataTable dt = new DataTable("XD");
                using (var contexto = new AbstractEntityDataContext(cdgimnasio))
                {
                    string connString = contexto.Connection.ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connString))
                    {
                        using (SqlCommand cmd = new SqlCommand("[spCobrosAdicionales]", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@nro_cobro", nro_cobro);
                            // Only the gym code and charge number are sent for the detail query,
                            // not the branch.
                            cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionarParaDetalle");
                            var adap = new SqlDataAdapter(cmd);
                            adap.Fill(dt);
                            conn.Close();
                            return dt;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }


        #endregion


        #region MÉTODOS PARA LLAMAR DESDE EL SERVIDOR

        /// <summary>
        /// Servicio web que es llamado mediante Ajax, consulta los cobros adicionales segun Gimnasio y Sucursal
        /// </summary>
        [WebMethod]
        public static string WM_ConsultaPrincipalCobrosAdicionales()
        {
            var sessionE = new global::NorriVo.Core.Session.ObjSession();
            sessionE = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sessionE == null)
                throw new Exception("SesionMuerta");

            // Json.NET writes a DataTable as an array of objects keyed by column name, and that
            // JSON text is what the Ajax caller receives.
            return JsonConvert.SerializeObject(ConsultaPrincipalCobrosAdicionales(sessionE.cdgimnasio, sessionE.IdSucursal));
        }

        /// <summary>
        /// Servicio web que es llamado mediante Ajax, consulta las clasificaciones de productos
        /// </summary>
        [WebMethod]
        public static string classification()
        {
            try
            {
                var sessionE = new global::NorriVo.Core.Session.ObjSession();
                sessionE = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (sessionE == null)
                    throw new Exception("SesionMuerta");

                // The classification list comes from the business layer for the session's gym, and
                // is serialized the same way as the table queries.
                ClassificationCABll cabll = new ClassificationCABll(sessionE.cdgimnasio);
                return JsonConvert.SerializeObject(cabll.listclassifications(sessionE.cdgimnasio));
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Servicio web que es llamado mediante Ajax, guarda o actualiza un cobro adicional
        /// </summary>
        [WebMethod]
        public static string guardarCobros(dynamic jsonCobros)
        {
            try
            {
                var sessionE = new global::NorriVo.Core.Session.ObjSession();
                Funciones f = new Funciones();
                bool actualiza = false;
                string strMensaje = string.Empty;
                int nro_cobro = 0;
                // Unlike the other web methods, a missing session does not escape from here: the
                // exception is caught at the end and returned as "Error,DeadSession".
                sessionE = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (sessionE == null)
                    throw (new Exception("DeadSession"));

                // A missing or empty charge number is treated as a new charge and becomes 0.
                if (jsonCobros["nro_cobro"] != null && jsonCobros["nro_cobro"] != "")
                {
                    nro_cobro = Convert.ToInt32(jsonCobros["nro_cobro"]);
                }
                else
                {
                    nro_cobro = 0;
                }

                var cabll = new CobrosAdicionalesBll(sessionE.cdgimnasio);
                // Existence decides between insert and update. A record found for this number
                // within the gym and the employee's branch turns the save into an update; with 0
                // or an unmatched number the method inserts.
                var existCA = cabll.GetCobroAdicionalByIdCobro2(nro_cobro, sessionE.cdgimnasio, sessionE.IdSucursal);
                if (existCA != null)
                    actualiza = true;

                var qrCASave = new gim_cobros_adicionales();
                qrCASave.nro_cobro = Convert.ToInt32(nro_cobro);
                qrCASave.detalle_cobro = jsonCobros["detalle_cobro"];
                // Empty or missing numeric fields default to 0 rather than making Convert.ToInt32
                // fail.
                qrCASave.por_iva = jsonCobros["por_iva"] != null && jsonCobros["por_iva"] != "" ? Convert.ToInt32(jsonCobros["por_iva"]) : 0;
                qrCASave.cant_inicial = jsonCobros["cant_inicial"] != null && jsonCobros["cant_inicial"] != "" ? Convert.ToInt32(jsonCobros["cant_inicial"]) : 0;
                qrCASave.cant_vend = jsonCobros["cant_vend"] != null && jsonCobros["cant_vend"] != "" ? Convert.ToInt32(jsonCobros["cant_vend"]) : 0;
                // cant_final is the initial quantity minus the units already sold.
                qrCASave.cant_final = qrCASave.cant_inicial - qrCASave.cant_vend;
                qrCASave.sin_valor = Convert.ToBoolean(jsonCobros["sin_valor"]);
                qrCASave.sin_cantidad = Convert.ToBoolean(jsonCobros["sin_cantidad"]);
                qrCASave.codigo_barras = jsonCobros["codigo_barras"];
                string strbase = jsonCobros["base"];
                // Decimal values arrive as strings; the dot is swapped for a comma before
                // double.Parse, which uses the thread's current culture. Example: "12.5" is parsed
                // as "12,5", while "" or null gives 0.
                qrCASave.@base = strbase == "" ? 0 : strbase == null ? 0 : double.Parse(strbase.Replace(".", ","));
                string strvalorcobro = jsonCobros["valor_cobro"];
                qrCASave.valor_cobro = strvalorcobro == "" ? 0 : strvalorcobro == null ? 0 : double.Parse(strvalorcobro.Replace(".", ","));
                qrCASave.locker = Convert.ToBoolean(jsonCobros["locker"]);
                qrCASave.dias_locker = Convert.ToInt32(jsonCobros["dias_locker"]);
                // Set on every save, whether the record is new or edited.
                qrCASave.cobro_adi_modificado = 1;
                qrCASave.pla_cod_cuenta = jsonCobros["pla_cod_cuenta"];
                if (actualiza)
                {
                    //Cojo la misma sucursal del cobro que voy a editar
                    qrCASave.cobro_adi_sucursal = existCA.cobro_adi_sucursal;
                }
                else
                {   //Cojo la sucursal del empleado logeado
                    qrCASave.cobro_adi_sucursal = sessionE.IdSucursal;
                }
                qrCASave.cobro_adi_boolesquemapuntos = Convert.ToBoolean(jsonCobros["cobro_adi_boolesquemapuntos"]);
                // Same pattern as the other decimal fields: dot replaced by comma, and empty or
                // missing input gives 0.
                qrCASave.cobro_adi_valorneto = jsonCobros["cobro_adi_valorneto"] != null && jsonCobros["cobro_adi_valorneto"] != "" ? Convert.ToDouble(jsonCobros["cobro_adi_valorneto"].Replace(".", ",")) : 0;
                qrCASave.cobro_adi_codbar = jsonCobros["cobro_adi_codbar"];
                qrCASave.cobro_adi_bitestado = Convert.ToBoolean(jsonCobros["cobro_adi_bitestado"]);
                qrCASave.codigo_producto_interfaz_contable = jsonCobros["codigo_producto_interfaz_contable"];
                qrCASave.cuenta_contable = jsonCobros["cuenta_contable"];
                qrCASave.cobro_adi_bitentrenamiento = Convert.ToBoolean(jsonCobros["cobro_adi_bitentrenamiento"]);
                qrCASave.clasificacion_cobro = Convert.ToInt32(jsonCobros["clasificacion_cobro"]);
                // Every save writes this fixed flag string and marks the row as modified for
                // replication, regardless of what the client sent.
                qrCASave.bits_replica = "111111111111111111111111111111";
                qrCASave.bool_modificado_replica = true;
                qrCASave.cdgimnasio = sessionE.cdgimnasio;
                qrCASave.bitReactivation = Convert.ToBoolean(jsonCobros["bitReactivation"]);
                qrCASave.bitApportionmentRate = Convert.ToBoolean(jsonCobros["bitApportionmentRate"]);
                qrCASave.CashingsHealthCare = Convert.ToBoolean(jsonCobros["CashingsHealthCare"]);

                // Success returns an empty string, while any failure, including exceptions caught
                // below, returns text starting with "Error,", so callers can tell the outcome by
                // that prefix.
                if (actualiza)
                {
                    if (cabll.Update(qrCASave))
                    {
                        return strMensaje;
                    }
                    else
                    {
                        return "Error,No se pudo actualizar el cobro";
                    }
                }
                else
                {
                    if (cabll.Insert(qrCASave))
                    {
                        return strMensaje;
                    }
                    else
                    {
                        return "Error,No se pudo insertar el cobro";
                    }
                }
            }
            catch (Exception Ex)
            {
                // Exceptions from conversions, the session check or the business layer all end
                // here and reach the client as a message string instead of an error response.
                return "Error," + Ex.Message;
            }
        }

        /// <summary>
        /// Servicio web que es llamado mediante Ajax, consulta los datos
        /// a mostrar en la página de cobros adicionales para poder editar segun el id de cobro
        /// </summary>
        [WebMethod]
        public static string ConsultaDetalleCobro(int nrcobro)
        {
            var sessionE = new global::NorriVo.Core.Session.ObjSession();
            sessionE = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sessionE == null)
                throw new Exception("SesionMuerta");

            // The detail lookup uses only the gym from the session plus the requested number; the
            // employee's branch plays no part in it.
            return JsonConvert.SerializeObject(ConsultaDetalle(nrcobro, sessionE.cdgimnasio));
        }
        #endregion
    }
}
