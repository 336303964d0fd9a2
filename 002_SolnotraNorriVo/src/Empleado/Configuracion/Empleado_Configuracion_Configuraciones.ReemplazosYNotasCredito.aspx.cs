/*
 * Static page methods behind an employee configuration page, called from client script. Each
 * method first reads the "Empleado" session object and throws when it is missing, then uses its
 * gym code (and sometimes its branch and user id) to scope calls into the BLL classes. The read
 * methods turn returned DataTable rows into entity or dropdown lists. Two of them also cache a
 * second, gym-scoped table in session for use outside this page. The write methods pass an action
 * string straight to the BLL; credit-note numbering updates are checked against the numbers
 * already issued per branch before saving. Administration-fee saves store a header first, then
 * replace its period detail rows by deleting and reinserting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using System.Data;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using System.Web.Services;
using NorriVo.Core;
using System.Data.SqlClient;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
        /// <summary>
        /// Returns a fixed list of nine parameter names, in the order they are added. Beyond the
        /// session check it reads nothing from session or the database.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> getParametroServer()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                // The dropdown methods throw "DeadSession" while the table methods throw
                // "SessionFailed", so a client check on the message text has to handle both
                // strings.
                throw new Exception("DeadSession"); // Quiere decir que tenmos que redirigirlo al inicio.
            }

            List<DropDownInfoEntityString> listaParametros = new List<DropDownInfoEntityString>();

            var objParametroTipoComprobante = new DropDownInfoEntityString();
            // Description and Value hold the same string, so the value posted back from the
            // dropdown is the literal parameter name.
            objParametroTipoComprobante.Description = "TIPO_DE_COMPROBANTE";
            objParametroTipoComprobante.Value = "TIPO_DE_COMPROBANTE";
            listaParametros.Add(objParametroTipoComprobante);

            var objParametroCuentaContableIva = new DropDownInfoEntityString();
            objParametroCuentaContableIva.Description = "CUENTA_CONTABLE_IVA";
            objParametroCuentaContableIva.Value = "CUENTA_CONTABLE_IVA";
            listaParametros.Add(objParametroCuentaContableIva);

            var objParametroCentrodeCostos = new DropDownInfoEntityString();
            objParametroCentrodeCostos.Description = "CENTRO_DE_COSTOS";
            objParametroCentrodeCostos.Value = "CENTRO_DE_COSTOS";
            listaParametros.Add(objParametroCentrodeCostos);

            var objParametroTipoDebitoOCredito = new DropDownInfoEntityString();
            objParametroTipoDebitoOCredito.Description = "TIPO_DEBITO_O_CREDITO";
            objParametroTipoDebitoOCredito.Value = "TIPO_DEBITO_O_CREDITO";
            listaParametros.Add(objParametroTipoDebitoOCredito);

            var objParametroFechaVtoDocCruce = new DropDownInfoEntityString();
            objParametroFechaVtoDocCruce.Description = "FECHA_VTO_DOC_CRUCE";
            objParametroFechaVtoDocCruce.Value = "FECHA_VTO_DOC_CRUCE";
            listaParametros.Add(objParametroFechaVtoDocCruce);

            var objParametroCodigoBodega = new DropDownInfoEntityString();
            objParametroCodigoBodega.Description = "CODIGO_BODEGA";
            objParametroCodigoBodega.Value = "CODIGO_BODEGA";
            listaParametros.Add(objParametroCodigoBodega);

            var objParametroTipoCliente = new DropDownInfoEntityString();
            objParametroTipoCliente.Description = "TIPO_DE_CLIENTE";
            objParametroTipoCliente.Value = "TIPO_DE_CLIENTE";
            listaParametros.Add(objParametroTipoCliente);


            var objParametroSucursal = new DropDownInfoEntityString();
            objParametroSucursal.Description = "SUCURSAL";
            objParametroSucursal.Value = "SUCURSAL";
            listaParametros.Add(objParametroSucursal);

            var objParametroEstado = new DropDownInfoEntityString();
            objParametroEstado.Description = "ESTADO";
            objParametroEstado.Value = "ESTADO";
            listaParametros.Add(objParametroEstado);

            return listaParametros;

        }

        /// <summary>
        /// Returns whatever getDataConfiguration builds for the session's gym code; this method
        /// adds only the session check.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eDataConfiguration ConsultaTablaMaestroInterfacesContables()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
            }
            var result = getDataConfiguration(objUsuario.cdgimnasio);

            return result;
        }

        /// <summary>
        /// Makes two calls to getTerminoSistema with different action names. The first passes the
        /// gym code as the second argument and its rows become the returned list. The second passes
        /// the gym code as the third argument, with 0 in the second, and its table is stored in
        /// session instead of being returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eTerminoSistemaReemplazo> ConsultaTerminoSistemaReemplazo()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
            }
            List<eTerminoSistemaReemplazo> listaReemplazos = new List<eTerminoSistemaReemplazo>();
            TerminosSistemaBll objBLL = new TerminosSistemaBll();
            DataTable dtPagos = new DataTable("XD");
            dtPagos = objBLL.getTerminoSistema("ConsultaTerminoSistemReemplazo", objUsuario.cdgimnasio, 0, "");
            // An empty table leaves the list empty, so the client receives an empty array rather
            // than null. DBNull cells become empty strings through ToString.
            if (dtPagos.Rows.Count > 0)
            {
                for (int i = 0; i < dtPagos.Rows.Count; i++)
                {
                    eTerminoSistemaReemplazo itemTerminoSistema = new eTerminoSistemaReemplazo();
                    itemTerminoSistema.Descripcion = dtPagos.Rows[i]["Descripcion"].ToString();
                    // The column name "IDRemplazo" is spelled differently from the property and
                    // must match the column the BLL returns exactly, or the indexer throws.
                    itemTerminoSistema.idReemplazo = dtPagos.Rows[i]["IDRemplazo"].ToString();
                    itemTerminoSistema.idTermino = dtPagos.Rows[i]["IDTermino"].ToString();
                    listaReemplazos.Add(itemTerminoSistema);
                }
            }

            DataTable dtTerminoSistema = new DataTable("XD");
            dtTerminoSistema = objBLL.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", 0, objUsuario.cdgimnasio, "");
            // The session entry is overwritten on every call, so it always reflects the most
            // recent load of this page's list.
            HttpContext.Current.Session["TerminoSistema"] = dtTerminoSistema;

            return listaReemplazos;
        }

        /// <summary>
        /// Accion is passed unchanged as the BLL action name together with the gym code, id and
        /// description. The method returns true whenever getTerminoSistema returns without
        /// throwing, so failures reach the client only as exceptions.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool AccionesTerminoSistemaReemplazo(string Accion, int id, string descripcion)
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
            }
            TerminosSistemaBll objBLL = new TerminosSistemaBll();
            DataTable dtPagos = new DataTable("XD");
            dtPagos = objBLL.getTerminoSistema(Accion, objUsuario.cdgimnasio, id, descripcion);
            if (dtPagos.Rows.Count > 0) {}

            return true;
        }

        /// <summary>
        /// Follows the same two-call pattern as ConsultaTerminoSistemaReemplazo, but uses
        /// getNameVentanaApp, whose rows carry a Spanish and an English window name. The gym-scoped
        /// second table is cached under "dtNameVentanasApp".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eVentanaAppReemplazo> ConsultaNameVentanaAppReemplazo()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
            }
            List<eVentanaAppReemplazo> listaReemplazos = new List<eVentanaAppReemplazo>();
            TerminosSistemaBll objBLL = new TerminosSistemaBll();
            DataTable dtPagos = new DataTable("XD");
            dtPagos = objBLL.getNameVentanaApp("ConsultaNameVentanasAppReemplazo", objUsuario.cdgimnasio, 0, "", "");
            if (dtPagos.Rows.Count > 0)
            {
                for (int i = 0; i < dtPagos.Rows.Count; i++)
                {
                    eVentanaAppReemplazo itemTerminoSistema = new eVentanaAppReemplazo();

                    itemTerminoSistema.nombreEsp = dtPagos.Rows[i]["nombreEsp"].ToString();
                    itemTerminoSistema.nombreIng = dtPagos.Rows[i]["nombreIng"].ToString();
                    itemTerminoSistema.IDRemplazoVentana = dtPagos.Rows[i]["IDRemplazoVentana"].ToString();
                    itemTerminoSistema.IDNameVentana = dtPagos.Rows[i]["IDNameVentana"].ToString();

                    listaReemplazos.Add(itemTerminoSistema);
                }
            }

            DataTable dtTerminoSistema = new DataTable("XD");
            // As at the terms query, the gym code moves from the second argument to the third for
            // the gym-scoped action.
            dtTerminoSistema = objBLL.getNameVentanaApp("ConsultaGymNameVentanaAppReemplazo", 0, objUsuario.cdgimnasio, "", "");
            HttpContext.Current.Session["dtNameVentanasApp"] = dtTerminoSistema;
            return listaReemplazos;
        }

        /// <summary>
        /// Forwards the action, id and both names to getNameVentanaApp. It returns true whenever
        /// that call does not throw.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool AccionesVentanaAppReemplazo(string Accion, int id, string nombreEsp, string nombreIng)
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
            }
            TerminosSistemaBll objBLL = new TerminosSistemaBll();
            DataTable dtPagos = new DataTable("XD");
            dtPagos = objBLL.getNameVentanaApp(Accion, objUsuario.cdgimnasio, id, nombreEsp, nombreIng);
            if (dtPagos.Rows.Count > 0) { }

            return true;
        }

        /// <summary>
        /// Reads the credit-note numberings through spConfigCodigo_Nota_Creditos, the same entry
        /// point AplicarCambiosCodigosNotaCreditos uses to save; the Tipo field "ConsultarTabla"
        /// selects the query. Id 0 and bitEstado false are filled only so the entity is complete.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eCodigoNotaCreditos> ConsultaCodigosNotaCreditos()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
            }
            List<eCodigoNotaCreditos> listaCodigos = new List<eCodigoNotaCreditos>();


            eCodigoNotaCreditos objCodigoNotaCredito = new eCodigoNotaCreditos();
            objCodigoNotaCredito.bitEstado = false;
            objCodigoNotaCredito.cdgimnasio = objUsuario.cdgimnasio;
            objCodigoNotaCredito.Id = 0;
            objCodigoNotaCredito.Tipo = "ConsultarTabla";

            CodigosNotaCreditosBLL objBLL = new CodigosNotaCreditosBLL();

            DataTable dtCodigos = new DataTable("XD");
            dtCodigos = objBLL.spConfigCodigo_Nota_Creditos(objCodigoNotaCredito);
            if (dtCodigos.Rows.Count > 0)
            {
                for (int i = 0; i < dtCodigos.Rows.Count; i++)
                {
                    eCodigoNotaCreditos itemCodigo = new eCodigoNotaCreditos();

                    // Convert.ToInt32 on a string throws FormatException for an empty string, so a
                    // NULL in any numeric column of any row fails the whole call.
                    // Convert.ToBoolean accepts the "True"/"False" text that a bit column
                    // produces.
                    itemCodigo.Id = Convert.ToInt32(dtCodigos.Rows[i]["Id"].ToString());
                    itemCodigo.NombreNumeracion = dtCodigos.Rows[i]["NombreNumeracion"].ToString();
                    itemCodigo.NumeroActualNC = Convert.ToInt32(dtCodigos.Rows[i]["NumeroActualNC"].ToString());
                    itemCodigo.NumeroFinalNC = Convert.ToInt32(dtCodigos.Rows[i]["NumeroFinalNC"].ToString());
                    itemCodigo.NumeroInicialNC = Convert.ToInt32(dtCodigos.Rows[i]["NumeroInicialNC"].ToString());
                    itemCodigo.Codigo = Convert.ToInt32(dtCodigos.Rows[i]["Codigo"].ToString());
                    itemCodigo.bitEstado = Convert.ToBoolean(dtCodigos.Rows[i]["bitEstado"].ToString());
                    listaCodigos.Add(itemCodigo);
                }
            }
            return listaCodigos;
        }

        /// <summary>
        /// When Tipo equals "Actualizar" (compared case-insensitively through ToUpper), the posted
        /// current and final numbers are first checked against the credit notes already issued. Any
        /// other Tipo goes straight to the save.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool AplicarCambiosCodigosNotaCreditos(eCodigoNotaCreditos datos)
        {
            try
            {
                ObjSession objUsuario = new ObjSession();
                objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objUsuario == null)
                {
                    throw new Exception("SessionFailed"); // Quiere decir que tenmos que redirigirlo al inicio.
                }

                if (datos.Tipo.ToUpper() == "Actualizar".ToUpper())
                {
                    string codigo = datos.Codigo.ToString();
                    if (codigo != "" && codigo != null && codigo != "undefined")
                    {

                        CodigosNotaCreditosBLL consecutivos = new CodigosNotaCreditosBLL(objUsuario.cdgimnasio);
                        if (objUsuario == null)
                        {
                            throw new Exception("SessionFailed");
                        }

                        DataTable tabla = new DataTable("XD");
                        // Branch "0" is queried first, and the session's branch is queried only if
                        // that returns no rows. For example, if the "0" lookup returns three rows,
                        // the branch-specific lookup never runs.
                        tabla = consecutivos.TablaConsecutivoNotasCreditos(objUsuario.cdgimnasio, codigo, "0");
                        if (tabla.Rows.Count == 0)
                        {
                            tabla = consecutivos.TablaConsecutivoNotasCreditos(objUsuario.cdgimnasio, codigo, objUsuario.IdSucursal.ToString());
                        }

                        // If both lookups return no rows, no limit check is made and the save
                        // below proceeds.
                        if (tabla.Rows.Count > 0)
                        {
                            int NumeroNotasCreditos = 0;
                            int NumeroActualNotasCreditos = 0;
                            int NumeroIncialNotasCreditos = 0;
                            int NumeroFinalActualNotasCreditos = 0;
                            int NumeroFinalNotasCreditos = 0;
                            string nombreSucursal = string.Empty;
                            bool bandPrimerMayor = false;
                            bool bandSegundoMayor = false;

                            NumeroActualNotasCreditos = datos.NumeroActualNC;
                            NumeroFinalActualNotasCreditos = datos.NumeroFinalNC;

                            // Both messages are HTML fragments using </br> and <b>. Each offending
                            // branch appends one more line to the matching message.
                            string mensajePrimeroMayor = "Debes cambiar el número actual de la númeracion de nota credito. </br> " +
                                                         "Se encontraron Notas creditos que superan el número registrado. </br>" +
                                                         " Número actual es: <b>" + NumeroActualNotasCreditos + "</b>";

                            string mensaje = "Debes cambiar el número de terminación (Número Final). </br> Se encontraron Notas creditos que superan ese número. " +
                                              "</br> Número actual: <b>" + NumeroActualNotasCreditos + "</b></br>Númeracion Final actual: <b>" + NumeroFinalActualNotasCreditos + "</b>";

                            // The checks compare each row's "factura" number with the two posted
                            // limits. Every column read here goes through Convert.ToInt32, so a
                            // non-numeric value in any row throws before anything is saved.
                            for (int _i = 0; _i < tabla.Rows.Count; _i++)
                            {
                                NumeroNotasCreditos = Convert.ToInt32(tabla.Rows[_i]["factura"].ToString());
                                NumeroIncialNotasCreditos = Convert.ToInt32(tabla.Rows[_i]["inicio"].ToString());
                                NumeroFinalNotasCreditos = Convert.ToInt32(tabla.Rows[_i]["desde"].ToString());
                                nombreSucursal = tabla.Rows[_i]["SUCURSAL"].ToString();

                                // The final-number test runs only when factura is not above the
                                // posted current number. Example: with current 100 and final 100,
                                // a row with factura 101 lands in the first message. A row with
                                // factura 100 is not above 100 but is at least 100, so it lands in
                                // the second.
                                if (NumeroNotasCreditos > NumeroActualNotasCreditos)
                                {
                                    mensajePrimeroMayor = mensajePrimeroMayor + "</br>Sucursal: <b>" + nombreSucursal + "</b> último número de notas creditos actual: <b>" + NumeroNotasCreditos + "</b>";
                                    bandPrimerMayor = true;
                                }
                                else
                                {
                                    if (NumeroNotasCreditos >= NumeroFinalActualNotasCreditos)
                                    {
                                        mensaje = mensaje + "</br>Sucursal: <b>" + nombreSucursal + "</b> último número de notas creditos actual: <b>" + NumeroNotasCreditos + "</b>";
                                        bandSegundoMayor = true;
                                    }
                                }
                            }

                            // When both flags are set, only the final-number message is thrown and
                            // the current-number lines are discarded. Either throw stops the
                            // method before the save, so nothing is written.
                            if (bandSegundoMayor)
                            {
                                throw new Exception(mensaje);
                            }
                            else if (bandPrimerMayor)
                            {
                                throw new Exception(mensajePrimeroMayor);
                            }
                        }

                    }
                }

                // The gym code is taken from the session and replaces any value in the posted
                // object before it reaches the stored procedure.
                datos.cdgimnasio = objUsuario.cdgimnasio;
                CodigosNotaCreditosBLL objBLL = new CodigosNotaCreditosBLL();

                DataTable dtCodigos = new DataTable("XD");
                dtCodigos = objBLL.spConfigCodigo_Nota_Creditos(datos);
                // The result depends only on whether the procedure returns rows: at least one row
                // gives true, and zero rows gives false without an exception.
                if (dtCodigos.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads the term dropdown for the session's gym and sorts it by Description using the
        /// default culture-sensitive string comparison.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getTerminosistemaServer()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("DeadSession"); // Quiere decir que tenmos que redirigirlo al inicio.
            }

            List<DropDownInfoEntityString> Terminos = new List<DropDownInfoEntityString>();

            TerminosSistemaBll objBLL = new TerminosSistemaBll();

            Terminos = objBLL.GetDropDownListInfo(objUsuario.cdgimnasio);

            var temp = Terminos.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();

            return temp;
        }


        /// <summary>
        /// Same as getTerminosistemaServer, but the entries come from
        /// GetDropDownListInfoPantallasApp.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getNombresVentanasAppServer()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("DeadSession"); // Quiere decir que tenmos que redirigirlo al inicio.
            }

            List<DropDownInfoEntityString> Terminos = new List<DropDownInfoEntityString>();

            TerminosSistemaBll objBLL = new TerminosSistemaBll();

            Terminos = objBLL.GetDropDownListInfoPantallasApp(objUsuario.cdgimnasio);

            var temp = Terminos.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();

            return temp;
        }

        /// <summary>
        /// Loads the additional charges offered for the administration fee and sorts them by
        /// Description the same way as the other dropdowns.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString3> getCobroAdicionalesCuotaAdmin()
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objUsuario == null)
            {
                throw new Exception("DeadSession"); // Quiere decir que tenmos que redirigirlo al inicio.
            }

            List<DropDownInfoEntityString3> Terminos = new List<DropDownInfoEntityString3>();

            CobrosAdicionalesBll objBLL = new CobrosAdicionalesBll();

            Terminos = objBLL.GetCobroAdicionalParaCuotadeAdministracion(objUsuario.cdgimnasio);

            var temp = Terminos.OrderBy(o => o.Description).ToList<DropDownInfoEntityString3>();

            return temp;
        }

        /// <summary>
        /// Copies the posted period detail into a DataTable and runs ValidateData on the table and
        /// the posted object, then saves the fee header through CuotadeAdministracion. It then
        /// resolves the fee id and replaces that id's period rows. A null payload, a failed
        /// validation, a first table with no rows, or an id of zero or less all return false. A
        /// null DetallePeriodo throws.
        /// </summary>
        [WebMethod]
        public static bool GuardarCuotadeAdministracion(eCuotaAdministracion datos)
        {
            try
            {

                ObjSession objUsuario = new ObjSession();
                objUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objUsuario == null)
                {
                    throw new Exception("DeadSession"); // Quiere decir que tenmos que redirigirlo al inicio.
                }

                // The columns are added without a type, so they hold strings. The month numbers
                // are stored with ToString here and parsed back with Convert.ToInt32 in the insert
                // loop.
                DataTable dtDetallePeriodo = new DataTable("tblDetallePeriodo");
                dtDetallePeriodo.Columns.Add("Mes_Inicio");
                dtDetallePeriodo.Columns.Add("Mes_Fin");
                dtDetallePeriodo.Columns.Add("Mes_Cobro");

                if (datos != null)
                {
                    if (datos.DetallePeriodo != null)
                    {
                        foreach (eDetallePeriodo itemDetallePeriodo in datos.DetallePeriodo)
                        {
                            DataRow Fila;
                            Fila = dtDetallePeriodo.NewRow();
                            Fila["Mes_Inicio"] = itemDetallePeriodo.intMesinicial.ToString();
                            Fila["Mes_Fin"] = itemDetallePeriodo.intMesfinal.ToString();
                            Fila["Mes_Cobro"] = itemDetallePeriodo.intMescobro.ToString();
                            dtDetallePeriodo.Rows.Add(Fila);
                        }
                    }
                    else
                    {
                        // Only a null list throws. An empty list produces a table with zero rows
                        // and still goes on to ValidateData.
                        throw new Exception("No se encontro el detalle de periodo");
                    }

                    if (ValidateData(dtDetallePeriodo,datos))
                    {
                        // Gym, user and branch come from the session and replace the posted values
                        // before the header is saved.
                        datos.gymId = objUsuario.cdgimnasio;
                        datos.usuario = objUsuario.IdentificacionUsuario;
                        datos.intsucursal = objUsuario.IdSucursal;
                        AdministrationBll objBLL = new AdministrationBll();
                        DataSet dsReturn = new DataSet();
                        dsReturn = objBLL.CuotadeAdministracion(datos);

                        int intIDcobro = 0;
                        int intMesInicial = 0;
                        int intMesFinal = 0;
                        int intMesCobro = 0;

                        // Tables[0] must exist in the returned DataSet, and it must have a row for
                        // either action. The "Insert" test is case-sensitive: only then is the new
                        // id read from the first cell. Any other action uses the posted intcodigo,
                        // so an update with intcodigo 15 works on fee 15.
                        if (dsReturn.Tables[0].Rows.Count > 0)
                        {
                            if (datos.action == "Insert")
                            {
                                intIDcobro = Convert.ToInt32(dsReturn.Tables[0].Rows[0][0].ToString());
                            }
                            else
                            {
                                intIDcobro = Convert.ToInt32(datos.intcodigo);
                            }

                            if (intIDcobro > 0)
                            {
                                ePeriodoDetalle objDP = new ePeriodoDetalle();
                                objDP.idCuotaAdmin = intIDcobro;
                                objDP.Action = "Delete";
                                objDP.cdgimnasio = datos.gymId;
                                // The delete runs before the inserts, so saving again does not
                                // duplicate periods. Because each DetallePeriodo call is separate,
                                // an insert that throws partway leaves the earlier deletes in
                                // place as far as this method is concerned.
                                objBLL.DetallePeriodo(objDP);
                                for (int i = 0; i < dtDetallePeriodo.Rows.Count; i++)
                                {
                                    intMesInicial = Convert.ToInt32(dtDetallePeriodo.Rows[i]["Mes_Inicio"].ToString());
                                    intMesFinal = Convert.ToInt32(dtDetallePeriodo.Rows[i]["Mes_Fin"].ToString());
                                    intMesCobro = Convert.ToInt32(dtDetallePeriodo.Rows[i]["Mes_Cobro"].ToString());
                                    ePeriodoDetalle _objDP = new ePeriodoDetalle();
                                    // Each period row is tied to the resolved fee id and carries
                                    // the header's additional-charge code and the session user set
                                    // above.
                                    _objDP.idCuotaAdmin = intIDcobro;
                                    _objDP.Action = "Insert";
                                    _objDP.intCobroAdicional = datos.codigoCobroAdicional;
                                    _objDP.intMescobro = intMesCobro;
                                    _objDP.intMesfinal = intMesFinal;
                                    _objDP.intMesinicial = intMesInicial;
                                    _objDP.cdgimnasio = datos.gymId;
                                    _objDP.usuario = datos.usuario;
                                    objBLL.DetallePeriodo(_objDP);
                                    
                                }

                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }

                    }

                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
