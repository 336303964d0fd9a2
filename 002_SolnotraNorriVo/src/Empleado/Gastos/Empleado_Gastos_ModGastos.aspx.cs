/*
 * Backs an employee page for recording, listing and annulling expenses, driven by static page
 * methods called from the client. Each method reads the "Empleado" session object and takes the
 * gym id from it. It then delegates to an instance helper on a freshly created page object, which
 * calls the matching BLL class. Combo methods turn branches, suppliers, expense types and
 * sub-types into lists. Listing methods build reg_gim_gastos rows with a zero-padded egreso number
 * and a currency-prefixed amount. Inserting stamps a record "Activo" and returns its padded
 * number, and annulling marks it "Anulado" with a reason.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Gastos
{
    public partial class Empleado_Gastos_ModGastos : System.Web.UI.Page
    {
        /// <summary>
        /// Starts as "$" and is replaced by the session's symbol on the first load when an employee
        /// is in session.
        /// </summary>
        public string simboloMoneda = "$";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ObjSession ObjUser = new ObjSession();
                ObjUser = ((ObjSession)Session["Empleado"]);

                if (ObjUser != null)
                {
                    simboloMoneda = ObjUser.strSimboloMoneda;
                }
            }
        }
        #region llenar los Combos
        /// <summary>
        /// The key is the branch primary key as text and the value its name, kept in the order
        /// listaSucursalesByGym returns.
        /// </summary>
        public List<EKeyValue> LlenarSucursales(int cdgimnasio)
        {
            List<EKeyValue> LsKeyValue = new List<EKeyValue>();
            SucursalesBll sucBL = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> listSuc = sucBL.listaSucursalesByGym(cdgimnasio);

            foreach (gim_sucursales suc in listSuc)
            {
                LsKeyValue.Add(new EKeyValue()
                {
                    key = suc.suc_intpkIdentificacion.ToString(),
                    value = suc.suc_strNombre
                });
            }
            return LsKeyValue;
        }
        /// <summary>
        /// The key is the expense type code as text, the value its description.
        /// LlenarSubGrupoTipoGasto later takes that code back as an int.
        /// </summary>
        public List<EKeyValue> LlenarTipoGasto(int cdgimnasio)
        {
            List<EKeyValue> LsKeyValue = new List<EKeyValue>();
            TiposDeGastoBll tBL = new TiposDeGastoBll();
            List<gim_tipo_gasto> listT = tBL.listadoTipoGastoByGym(cdgimnasio);

            foreach (gim_tipo_gasto tipo in listT)
            {
                LsKeyValue.Add(new EKeyValue()
                {
                    key = tipo.tg_codigo.ToString(),
                    value = tipo.tg_descripcion
                });
            }
            return LsKeyValue;
        }
        public List<EKeyValue> LlenarProveedor(int cdgimnasio)
        {
            List<EKeyValue> LsKeyValue =new List<EKeyValue>();
            ProveedoresBll pBL = new ProveedoresBll();
            List<gim_proveedores> listP = pBL.listadoProveedorByGym(cdgimnasio);

            foreach (gim_proveedores pro in listP)
            {
                LsKeyValue.Add(new EKeyValue()
                {
                    key = pro.pro_codigo.ToString(),
                    value = pro.pro_descripcion
                });
            }
            return LsKeyValue;
        }
        /// <summary>
        /// Entry for the second-level expense combo. Besides id and text it carries the parent
        /// expense type and whether the sub-type requires a supplier.
        /// </summary>
        [Serializable]
        public class Combo_gim_sub_tipo_gasto
        {
            public int id { get; set; }
            public string value { get; set; }
            public string tipoGasto { get; set; }
            public bool exigeProveedor { get; set; }
        }
        public List<Combo_gim_sub_tipo_gasto> LlenarSubGrupoTipoGasto(int cdgimnasio, int codTipo)
        {
            List<Combo_gim_sub_tipo_gasto> LsKeyValue = new List<Combo_gim_sub_tipo_gasto>();
            SubGTiposDeGastoBll sBL = new SubGTiposDeGastoBll();
            List<gim_sub_tipo_gasto> listSub = sBL.listadoSubGTipoGastoByGroup(cdgimnasio,codTipo);

            foreach (gim_sub_tipo_gasto sub in listSub)
            {
                LsKeyValue.Add(new Combo_gim_sub_tipo_gasto()
                {
                    id = sub.subtg_codigo,
                    value = sub.subtg_descripcion,
                    exigeProveedor = Convert.ToBoolean(sub.subtg_exg_proveedor),
                    tipoGasto = sub.subtg_tipo_gasto
                });
            }
            return LsKeyValue;
        }
        /// <summary>
        /// Chooses the list by the id of the dropdown being filled. An unknown id returns null, the
        /// same result as a missing session.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> fillComboBox(string ddlId)
        {
            Empleado_Gastos_ModGastos page = new Empleado_Gastos_ModGastos();

            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (ObjUser == null)
                return null;
            else
            {
                //Filtra el combo que se va a llenar
                switch (ddlId)
                {
                    case "ddl_sucursal": return page.LlenarSucursales(ObjUser.cdgimnasio);
                    case "ddl_proveedor": return page.LlenarProveedor(ObjUser.cdgimnasio);
                    case "ddl_tipoGasto": return page.LlenarTipoGasto(ObjUser.cdgimnasio);
                }
                return null;
            }
        }
        /// <summary>
        /// Loads the sub-types under the expense type code chosen on the client, scoped to the
        /// session's gym.
        /// </summary>
        [WebMethod]
        public static List<Combo_gim_sub_tipo_gasto> fillComboSubGTipoGasto(int _codTipo)
        {
            Empleado_Gastos_ModGastos page = new Empleado_Gastos_ModGastos();

            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (ObjUser == null)
                return null;
            else
            {
                return page.LlenarSubGrupoTipoGasto(ObjUser.cdgimnasio,_codTipo);
            }
        }
        #endregion
        #region metodos de negocio
        /// <summary>
        /// Row shape returned to the client by both expense lists. Every field except id is text
        /// already formatted for display, and only the annulled list fills motivo.
        /// </summary>
        [Serializable]
        public class reg_gim_gastos
        {
            public int id { get; set; }
            public string nEgreso { get; set; }
            public string valor { get; set; }
            public string formaPago { get; set; }
            public string proveedor { get; set; }
            public string tipoGasto { get; set; }
            public string subGrupoTipoGasto { get; set; }
            public string tipo { get; set; }
            public string nota { get; set; }
            public string sucursal { get; set; }
            public string fecha { get; set; }
            public string motivo { get; set; }
            public string dtmFechaGasto { get; set; }
        }
        /// <summary>
        /// Lists the gym's expenses from GastosBll. The amount uses the default double.ToString(),
        /// so decimals are kept with the current culture's separator and no group separators are
        /// added.
        /// </summary>
        public List<reg_gim_gastos> listadotodosLosGastoByGym(int cdgimnasio, string simboloMoneda)
        {
            List<reg_gim_gastos> ls_todos_gastos = new List<reg_gim_gastos>();
            GastosBll gBLL = new GastosBll();
            DataTable dt = gBLL.listadotodosLosGastoByGym(cdgimnasio);

            foreach (DataRow dr in dt.Rows)
            {
                string numeroEgreso = dr["N_EGRESO"].ToString();
                // Left-pads the egreso number with zeros to four characters, so "42" becomes
                // "0042". Numbers of four or more digits stay unchanged.
                if(numeroEgreso.Length < 4)
                {
                    int cantidadDigitosFaltantes =  4 - numeroEgreso.Length;
                    while(cantidadDigitosFaltantes>0)
                    {
                        numeroEgreso = "0" + numeroEgreso;
                        cantidadDigitosFaltantes--;
                    }

                }
                ls_todos_gastos.Add(new reg_gim_gastos()
                {
                    id = Convert.ToInt32(dr["ID"]),
                    nEgreso = numeroEgreso,
                    valor = simboloMoneda + Convert.ToDouble(dr["VALOR"]).ToString().Replace(" ",""),
                    formaPago = dr["FORMA_PAGO"].ToString(),
                    proveedor = dr["PROVEEDOR"].ToString(),
                    tipoGasto = dr["TIPO_DE_GASTO"].ToString(),
                    subGrupoTipoGasto = dr["SUB_TIPO_GASTO"].ToString(),
                    tipo = dr["TIPO_GASTO"].ToString(),
                    nota = dr["NOTA"].ToString(),
                    sucursal = dr["SUCURSAL"].ToString(),
                    fecha = Convert.ToDateTime(dr["FECHA"]).ToShortDateString(),
                    dtmFechaGasto= Convert.ToDateTime(dr["dtmFechaGasto"]).ToShortDateString()
                });
            }
            return ls_todos_gastos;
        }
        /// <summary>
        /// Same mapping as the full list but for annulled expenses. The amount uses "N0", a whole
        /// number with group separators, e.g. 1250.4 becomes "1,250" or "1.250" depending on
        /// culture. The annulment reason fills motivo.
        /// </summary>
        public List<reg_gim_gastos> listadoGastosAnuByGym(int cdgimnasio, string simboloMoneda)
        {
            List<reg_gim_gastos> ls_todos_gastos = new List<reg_gim_gastos>();
            GastosBll gBLL = new GastosBll();
            DataTable dt = gBLL.listadoGastosAnuByGym(cdgimnasio);

            foreach (DataRow dr in dt.Rows)
            {
                string numeroEgreso = dr["N_EGRESO"].ToString();
                if (numeroEgreso.Length < 4)
                {
                    int cantidadDigitosFaltantes = 4 - numeroEgreso.Length;
                    while (cantidadDigitosFaltantes > 0)
                    {
                        numeroEgreso = "0" + numeroEgreso;
                        cantidadDigitosFaltantes--;
                    }

                }
                ls_todos_gastos.Add(new reg_gim_gastos()
                {
                    id = Convert.ToInt32(dr["ID"]),
                    nEgreso = numeroEgreso,
                    valor = simboloMoneda + Convert.ToDouble(dr["VALOR"]).ToString("N0").Replace(" ", ""),
                    formaPago = dr["FORMA_PAGO"].ToString(),
                    proveedor = dr["PROVEEDOR"].ToString(),
                    tipoGasto = dr["TIPO_DE_GASTO"].ToString(),
                    subGrupoTipoGasto = dr["SUB_TIPO_GASTO"].ToString(),
                    tipo = dr["TIPO_GASTO"].ToString(),
                    nota = dr["NOTA"].ToString(),
                    sucursal = dr["SUCURSAL"].ToString(),
                    fecha = Convert.ToDateTime(dr["FECHA"]).ToShortDateString(),
                    dtmFechaGasto= Convert.ToDateTime(dr["dtmFechaGasto"]).ToShortDateString(),
                    motivo = dr["MOTIVO"].ToString()
                });
            }
            return ls_todos_gastos;
        }
        /// <summary>
        /// Fills the server-side fields before the insert: creation time from the server clock, gym
        /// from the session and estado "Activo", replacing whatever the client sent for them. The
        /// BLL returns the new egreso number as a string, which is padded to four digits, so "7"
        /// becomes "0007". Any exception yields an empty string.
        /// </summary>
        private string InsertarGastos(int cdgimnasio, gim_gastos objGastos)
        {
            try
            {
                objGastos.g_dtmFechaCreacion = DateTime.Now;
                objGastos.cdgimnasio = cdgimnasio;
                objGastos.g_estado = "Activo";
                GastosBll gBLL = new GastosBll();
                var idEgreso = gBLL.Insert(objGastos);
                string response = idEgreso;
                if (response.Length < 4)
                {
                    int cantidadDigitosFaltantes = 4 - response.Length;
                    while (cantidadDigitosFaltantes > 0)
                    {
                        response = "0" + response;
                        cantidadDigitosFaltantes--;
                    }

                }
                return response;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Sends an update on a new gim_gastos with only the annulment reason, estado "Anulado",
        /// egreso number and gym set. The boolean from GastosBll.Update is returned unchanged.
        /// </summary>
        private bool AnularGasto(int cdgimnasio,int idEgreso,string motivo)
        {
            gim_gastos objGastos = new gim_gastos();
            objGastos.g_motivo_anulacion = motivo;
            objGastos.g_estado = "Anulado";
            objGastos.g_intNumeroEgreso = idEgreso;
            objGastos.cdgimnasio = cdgimnasio;
            GastosBll gBLL = new GastosBll();
            return gBLL.Update(objGastos);
        }
        #endregion
        #region metodos estaticos
        /// <summary>
        /// Receives the expense deserialized from the client's JSON. An empty string means either a
        /// missing session or a failed insert, because InsertarGastos also returns empty on error.
        /// </summary>
        [WebMethod]
        public static string InsertGastos(gim_gastos objGastos)
        {
            try
            {
                Empleado_Gastos_ModGastos page = new Empleado_Gastos_ModGastos();
                ObjSession ObjUser = new ObjSession();
                ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);
                if (ObjUser == null)
                    return string.Empty;
                return page.InsertarGastos(ObjUser.cdgimnasio, objGastos);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns null without a session. Otherwise both the gym and the currency symbol come from
        /// the session.
        /// </summary>
        [WebMethod]
        public static List<reg_gim_gastos> listAllGastoByGym()
        {
            Empleado_Gastos_ModGastos page = new Empleado_Gastos_ModGastos();
            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);
            if (ObjUser == null)
                return null;
            return page.listadotodosLosGastoByGym(ObjUser.cdgimnasio, ObjUser.strSimboloMoneda);
        }
        /// <summary>
        /// Same pattern for the annulled list, which uses "N0" amounts and includes motivo.
        /// </summary>
        [WebMethod]
        public static List<reg_gim_gastos> listAllGastoAnuByGym()
        {
            Empleado_Gastos_ModGastos page = new Empleado_Gastos_ModGastos();
            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);
            if (ObjUser == null)
                return null;
            return page.listadoGastosAnuByGym(ObjUser.cdgimnasio, ObjUser.strSimboloMoneda);
        }
        /// <summary>
        /// Annuls by egreso number within the session's gym. False covers both a missing session
        /// and a false result from the update.
        /// </summary>
        [WebMethod]
        public static bool nullifyGastos(int idEgreso,string motivo)
        {
            Empleado_Gastos_ModGastos page = new Empleado_Gastos_ModGastos();
            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);
            if (ObjUser == null)
                return false;
            return page.AnularGasto(ObjUser.cdgimnasio, idEgreso, motivo);
        }
        #endregion
    }
}
