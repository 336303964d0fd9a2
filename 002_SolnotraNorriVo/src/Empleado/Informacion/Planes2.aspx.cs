/*
 * Backs a page for maintaining a gym's additional charges. Page load takes the currency symbol
 * from the "Empleado" session object. Each static web method reads that same session object, and
 * its gym code, and for queries its branch id, scopes all data access. Listing and detail queries
 * call the stored procedure spCobrosAdicionales with different strTipoAccion values and return the
 * resulting DataTable serialized to JSON. The save method builds a gim_cobros_adicionales from the
 * posted fields and updates or inserts it, depending on whether a charge with that number already
 * exists for the gym and branch.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using Newtonsoft.Json;
using System;
using System.Data;

using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.Session;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Planes2 : System.Web.UI.Page
    {
        /// <summary>
        /// Defaults to "$". A new page instance is built per request and the session value is
        /// copied only on the first load, so postbacks see the default.
        /// </summary>
        public string simboloMoneda = "$";

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                ObjSession objSession = new ObjSession();
                // The instance created above is discarded; a missing or expired session leaves
                // this null.
                objSession = (ObjSession)Session["Empleado"];
                if (objSession != null)
                {
                    simboloMoneda = objSession.strSimboloMoneda;
                }
            }

        }
        #region Metodos Web
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // Only "ClassificationCA" is recognised; any other name returns null to the client.
            switch (ddlName)
            {
                case "ClassificationCA":
                    return GetlistClassificationCA(objSession.cdgimnasio);
                default:
                    return null;
            }
        }
        [WebMethod]
        public static string WM_ConsultaPrincipalCobrosAdicionales(string codigoCobro, string descripcionCobro)
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // Json.NET serializes the DataTable as an array of row objects keyed by column name.
            return JsonConvert.SerializeObject(ConsultaPrincipalCobrosAdicionales(objSession.cdgimnasio, objSession.IdSucursal, codigoCobro, descripcionCobro));
        }
        [WebMethod]
        public static string ConsultaDetalleCobro(int nrcobro)
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // Unlike the listing query, the detail lookup is scoped by gym and charge number only,
            // not by branch.
            return JsonConvert.SerializeObject(ConsultaDetalle(nrcobro, objSession.cdgimnasio));

        }
        [WebMethod]
        public static string guardarCobros(dynamic jsonCobros)
        {
            // Every failure, including a dead session, is caught below and returned as an
            // "Error,"-prefixed string rather than thrown to the client.
            try
            {
                ObjSession objSession = new ObjSession();
                Funciones func = new Funciones();
                Boolean existe = false;
                String respuesta = string.Empty;
                int nrocobro = 0;
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                    throw new Exception("DeadSession");

                // A missing or empty charge number becomes 0, which the lookup below then uses to
                // decide between insert and update.
                if (jsonCobros["nro_cobro"] == null || jsonCobros["nro_cobro"] == "")
                {
                    nrocobro = 0;
                }
                else
                {
                    nrocobro = Convert.ToInt32(jsonCobros["nro_cobro"]);
                }
                CobrosAdicionalesBll cabll = new CobrosAdicionalesBll(objSession.cdgimnasio);
                // A non-null result for this number, gym and branch turns the save into an update;
                // otherwise it becomes an insert.
                gim_cobros_adicionales cobroAdiActual = cabll.GetCobroAdicionalByIdCobro2(nrocobro, objSession.cdgimnasio, objSession.IdSucursal);
                //Primero consulto si el cobro Adicional existe
                if (cobroAdiActual != null)
                {
                    existe = true;
                }
                gim_cobros_adicionales gridcobroadicional = new gim_cobros_adicionales();
                gridcobroadicional.nro_cobro = System.Convert.ToInt32(nrocobro);
                gridcobroadicional.detalle_cobro = jsonCobros["detalle_cobro"];
                // Missing or empty numeric fields become 0; non-numeric text makes Convert throw,
                // which surfaces as an error string.
                gridcobroadicional.por_iva = jsonCobros["por_iva"] == null || jsonCobros["por_iva"] == "" ? 0 : (int?)Convert.ToInt32(jsonCobros["por_iva"]);
                gridcobroadicional.cant_inicial = jsonCobros["cant_inicial"] == null || jsonCobros["cant_inicial"] == "" ? 0 : (int?)Convert.ToInt32(jsonCobros["cant_inicial"]);
                gridcobroadicional.cant_vend = jsonCobros["cant_vend"] == null || jsonCobros["cant_vend"] == "" ? 0 : (int?)Convert.ToInt32(jsonCobros["cant_vend"]);
                // Remaining stock is derived here rather than taken from the client, e.g.
                // cant_inicial 10 and cant_vend 3 give cant_final 7.
                gridcobroadicional.cant_final = gridcobroadicional.cant_inicial - gridcobroadicional.cant_vend;
                gridcobroadicional.sin_valor = Convert.ToBoolean(jsonCobros["sin_valor"]);
                gridcobroadicional.sin_cantidad = Convert.ToBoolean(jsonCobros["sin_cantidad"]);
                gridcobroadicional.codigo_barras = jsonCobros["codigo_barras"];
                string Base = jsonCobros["base"];
                // The dot is swapped for a comma before parsing with the current culture, so
                // "12.5" becomes "12,5" and parses as 12.5 only where comma is the decimal
                // separator. Empty or null gives 0.
                gridcobroadicional.@base = Base == "" ? 0 : Base == null ? 0 : double.Parse(Base.Replace(".", ","));
                string ValorCobro = jsonCobros["valor_cobro"];
                gridcobroadicional.valor_cobro = ValorCobro == "" ? 0 : ValorCobro == null ? 0 : double.Parse(ValorCobro.Replace(".", ","));
                gridcobroadicional.locker = Convert.ToBoolean(jsonCobros["locker"]);
                gridcobroadicional.dias_locker = Convert.ToInt32(jsonCobros["dias_locker"]);
                gridcobroadicional.cobro_adi_modificado = 1;
                gridcobroadicional.pla_cod_cuenta = jsonCobros["pla_cod_cuenta"];
                // An existing charge keeps the branch it was stored under; a new one takes the
                // session's branch.
                if (existe)
                {
                    gridcobroadicional.cobro_adi_sucursal = cobroAdiActual.cobro_adi_sucursal;
                }
                else
                {
                    gridcobroadicional.cobro_adi_sucursal = objSession.IdSucursal;
                }
                gridcobroadicional.cobro_adi_boolesquemapuntos = Convert.ToBoolean(jsonCobros["cobro_adi_boolesquemapuntos"]);
                // Same null or empty to 0 and dot-to-comma handling as the base and value fields.
                gridcobroadicional.cobro_adi_valorneto = jsonCobros["cobro_adi_valorneto"] != "" && jsonCobros["cobro_adi_valorneto"] != null ? Convert.ToDouble(jsonCobros["cobro_adi_valorneto"].Replace(".", ",")) : 0;
                gridcobroadicional.cobro_adi_codbar = jsonCobros["cobro_adi_codbar"];
                gridcobroadicional.cobro_adi_bitestado = Convert.ToBoolean(jsonCobros["cobro_adi_bitestado"]);
                gridcobroadicional.codigo_producto_interfaz_contable = jsonCobros["codigo_producto_interfaz_contable"];
                gridcobroadicional.cuenta_contable = jsonCobros["cuenta_contable"];
                gridcobroadicional.cobro_adi_bitentrenamiento = Convert.ToBoolean(jsonCobros["cobro_adi_bitentrenamiento"]);
                gridcobroadicional.clasificacion_cobro = Convert.ToInt32(jsonCobros["clasificacion_cobro"]);
                gridcobroadicional.bits_replica = "111111111111111111111111111111";
                gridcobroadicional.bool_modificado_replica = true;
                gridcobroadicional.cdgimnasio = objSession.cdgimnasio;
                gridcobroadicional.bitReactivation = Convert.ToBoolean(jsonCobros["bitReactivation"]);
                gridcobroadicional.bitApportionmentRate = Convert.ToBoolean(jsonCobros["bitApportionmentRate"]);
                // Success returns the empty respuesta string, so the client can tell success from
                // failure by the "Error," prefix.
                if (existe)
                {
                    if (cabll.Update(gridcobroadicional))
                        return respuesta;
                    else
                        return "Error,No se pudo actualizar el cobro";
                }
                else
                {

                    if (cabll.Insert(gridcobroadicional))
                        return respuesta;
                    else
                        return "Error,No se pudo insertar el cobro";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }

        }
        #endregion
        #region Metodos Utiles
        /// <summary>
        /// Fetches the gym's classification options and returns them ordered by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistClassificationCA(int cdgimnasio)
        {
            Funciones func = new Funciones();
            List<DropDownInfoEntityString> infoList = new List<DropDownInfoEntityString>();
            ClassificationCABll investigationBll = new ClassificationCABll(cdgimnasio);
            infoList = investigationBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> ordenado = infoList.OrderBy(o => o.Description).ToList();
            return ordenado ;
        }
        /// <summary>
        /// Returns every additional charge matching the code and description filters for the given
        /// gym and branch.
        /// </summary>
        private static DataTable ConsultaPrincipalCobrosAdicionales(int cdgimnasio, int intSucursal, string codigoCobro, string descripcionCobro)
        {
            DataTable table = new DataTable("XD");
            // The data context is used only to obtain the gym's connection string; the query runs
            // on a separate SqlConnection.
            using (var escuelaMaster = new AbstractEntityDataContext(cdgimnasio))
            {
                string connection = escuelaMaster.Connection.ConnectionString;

                using (SqlConnection sqlConn = new SqlConnection(connection))
                {
                    using (SqlCommand cmd = new SqlCommand("[spCobrosAdicionales]", sqlConn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command wait without limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@intSucursal", intSucursal);
                        cmd.Parameters.AddWithValue("@codigoCobro", codigoCobro);
                        cmd.Parameters.AddWithValue("@descripcionCobro", descripcionCobro);
                        // The action parameter selects which query the shared stored procedure
                        // runs.
                        cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionarTodo");
                        SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                        // Fill opens the closed connection itself and closes it again afterwards,
                        // so no explicit Open is needed.
                        dataAdapter.Fill(table);
                        sqlConn.Close();
                        return table;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the detail rows for one charge number within a gym, using the same stored
        /// procedure with the "SeleccionarParaDetalle" action.
        /// </summary>
        private static DataTable ConsultaDetalle(int nro_cobro, int cdgimnasio)
        {
            try
            {
                DataTable table = new DataTable("XD");
                using (var escuelaMaster = new AbstractEntityDataContext(cdgimnasio))
                {
                    string connection = escuelaMaster.Connection.ConnectionString;

                    using (SqlConnection sqlConn = new SqlConnection(connection))
                    {
                        using (SqlCommand cmd = new SqlCommand("[spCobrosAdicionales]", sqlConn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@nro_cobro", nro_cobro);
                            cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionarParaDetalle");
                            SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                            dataAdapter.Fill(table);
                            sqlConn.Close();
                            return table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to ConsultaDetalleCobro, which does not catch it,
                // so it reaches the web method caller.
                throw ex;
            }
        }

        #endregion
    }
}
