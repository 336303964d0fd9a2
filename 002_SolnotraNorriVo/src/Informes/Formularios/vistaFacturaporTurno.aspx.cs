/*
 * Reads report filters from the query string and converts each with a fallback default. It hands
 * them all to CargarReporte, which picks one InformeBll query by the tipo number and runs it for
 * the signed-in employee's branch and gym. In this code, an empty first result table and any
 * exception both produce the same "No hay datos para mostrar" text in ltrlMensaje. The tipo
 * numbers match the forms' redirects: 4 for monthly sales, 7 for expirations, 10 for new, renewed
 * and continuous members, and 12 for visitors.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Helpers;
namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class vistaFacturaporTurno : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, because there is no IsPostBack check. Each
        /// parameter follows one pattern: an absent key gives a default, a value the Funciones
        /// check accepts is converted, and any other value also gives the default.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Valida provides IsDateTime, IsNumeric, ValidarCC and IsBool. Each is consulted
            // before converting, so a value it rejects takes the default and never reaches
            // Convert.
            Funciones Valida = new Funciones();
            DateTime FechaDesde;
            DateTime FechaHasta;
            // Missing or rejected times and dates become DateTime.Now, so a request without
            // FechaDesde and FechaHasta queries from now to now. QueryString lookups ignore case,
            // so a key spelled "fechaHasta" matches here.
            DateTime HoraInicial = Request.QueryString["HoraInicial"] == null ? DateTime.Now : Valida.IsDateTime(Request.QueryString["HoraInicial"].ToString()) ? Convert.ToDateTime(Request.QueryString["HoraInicial"]) : DateTime.Now;
            DateTime Horafinal = Request.QueryString["Horafinal"] == null ? DateTime.Now : Valida.IsDateTime(Request.QueryString["Horafinal"].ToString()) ? Convert.ToDateTime(Request.QueryString["Horafinal"]) : DateTime.Now;
            FechaDesde = Request.QueryString["FechaDesde"] == null ? DateTime.Now : Valida.IsDateTime(Request.QueryString["FechaDesde"].ToString()) ? Convert.ToDateTime(Request.QueryString["FechaDesde"]) : DateTime.Now;
            FechaHasta = Request.QueryString["FechaHasta"] == null ? DateTime.Now : Valida.IsDateTime(Request.QueryString["FechaHasta"].ToString()) ? Convert.ToDateTime(Request.QueryString["FechaHasta"]) : DateTime.Now;
            // Integers default to 0, so a request with no tipo runs case 0, invoices by date. For
            // "tipo= 10" with its leading space, Convert.ToInt32 trims the whitespace and gives 10
            // once IsNumeric has accepted the text.
            int Tipo = Request.QueryString["tipo"] == null ? 0 : Valida.IsNumeric(Request.QueryString["tipo"].ToString()) ? Convert.ToInt32(Request.QueryString["tipo"]) : 0;
            // These two are parsed, but CargarReporte overwrites both with the session values
            // before any query runs.
            int Sucursal = Request.QueryString["Sucursal"] == null ? 0 : Valida.IsNumeric(Request.QueryString["Sucursal"].ToString()) ? Convert.ToInt32(Request.QueryString["Sucursal"]) : 0;
            int cdgimnasio = Request.QueryString["cdgimnasio"] == null ? 0 : Valida.IsNumeric(Request.QueryString["cdgimnasio"].ToString()) ? Convert.ToInt32(Request.QueryString["cdgimnasio"]) : 0;
            int codigoGrupo = Request.QueryString["codigoGrupo"] == null ? 0 : Valida.IsNumeric(Request.QueryString["codigoGrupo"].ToString()) ? Convert.ToInt32(Request.QueryString["codigoGrupo"]) : 0;
            int PlanDesde;
            int PlanHasta;
            PlanDesde = Request.QueryString["PlanDesde"] == null ? 0 : Valida.IsNumeric(Request.QueryString["PlanDesde"].ToString()) ? Convert.ToInt32(Request.QueryString["PlanDesde"]) : 0;
            PlanHasta = Request.QueryString["PlanHasta"] == null ? 0 : Valida.IsNumeric(Request.QueryString["PlanHasta"].ToString()) ? Convert.ToInt32(Request.QueryString["PlanHasta"]) : 0;
            // Text filters fall back to a single space, not an empty string, when missing or
            // rejected by ValidarCC. The data layer receives that space unchanged.
            string iIdentificacion = Request.QueryString["Identifi"] == null ? " " : Valida.ValidarCC(Request.QueryString["Identifi"].ToString()) ? Request.QueryString["Identifi"] : " ";
            string CliDesde = Request.QueryString["CliDesde"] == null ? " " : Valida.ValidarCC(Request.QueryString["CliDesde"].ToString()) ? Request.QueryString["CliDesde"] : " ";
            string CliHasta = Request.QueryString["CliHasta"] == null ? " " : Valida.ValidarCC(Request.QueryString["CliHasta"].ToString()) ? Request.QueryString["CliHasta"] : " ";
            string UsuarioInicial = Request.QueryString["UsuarioInicial"] == null ? " " : Valida.ValidarCC(Request.QueryString["UsuarioInicial"].ToString()) ? Request.QueryString["UsuarioInicial"] : " ";
            string UsuarioHasta = Request.QueryString["UsuarioHasta"] == null ? " " : Valida.ValidarCC(Request.QueryString["UsuarioHasta"].ToString()) ? Request.QueryString["UsuarioHasta"] : " ";
            // Nested ternaries: an absent key gives false, and a present value accepted by IsBool
            // goes through Convert.ToBoolean. So "True" and "false" parse, and anything else is
            // false.
            bool chkSoloNuevos = Request.QueryString["chkSoloNuevos"] != null ? Valida.IsBool(Request.QueryString["chkSoloNuevos"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkSoloNuevos"]) : false : false;
            bool chkSoloRenovados = Request.QueryString["chkSoloRenovados"] != null ? Valida.IsBool(Request.QueryString["chkSoloRenovados"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkSoloRenovados"]) : false : false;
            bool chkCortesias = Request.QueryString["chkCortesias"] != null ? Valida.IsBool(Request.QueryString["chkCortesias"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkCortesias"]) : false : false;
            bool chkVencidos = Request.QueryString["chkVencidos"] != null ? Valida.IsBool(Request.QueryString["chkVencidos"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkVencidos"]) : false : false;
            bool chkVencidosPorCliente = Request.QueryString["chkVencidosPorCliente"] != null ? Valida.IsBool(Request.QueryString["chkVencidosPorCliente"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkVencidosPorCliente"]) : false : false;
            bool chkFacturas = Request.QueryString["chkFacturas"] != null ? Valida.IsBool(Request.QueryString["chkFacturas"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkFacturas"]) : false : false;
            bool chkVigenciad = Request.QueryString["chkVigenciad"] != null ? Valida.IsBool(Request.QueryString["chkVigenciad"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkVigenciad"]) : false : false;
            bool chkFechaCompra = Request.QueryString["chkFechaCompra"] != null ? Valida.IsBool(Request.QueryString["chkFechaCompra"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkFechaCompra"]) : false : false;
            bool chkIncluirCodigoPlan = Request.QueryString["chkIncluirCodigoPlan"] != null ? Valida.IsBool(Request.QueryString["chkIncluirCodigoPlan"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkIncluirCodigoPlan"]) : false : false;
            bool chkAgrupar = Request.QueryString["chkAgrupar"] != null ? Valida.IsBool(Request.QueryString["chkAgrupar"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkAgrupar"]) : false : false;
            bool chkIncluirEmpleado = Request.QueryString["chkIncluirEmpleado"] != null ? Valida.IsBool(Request.QueryString["chkIncluirEmpleado"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkIncluirEmpleado"]) : false : false;
            bool chkSoloConvenio = Request.QueryString["chkSoloConvenio"] != null ? Valida.IsBool(Request.QueryString["chkSoloConvenio"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkSoloConvenio"]) : false : false;
            bool chkAgruparTotal = Request.QueryString["chkAgruparTotal"] != null ? Valida.IsBool(Request.QueryString["chkAgruparTotal"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkAgruparTotal"]) : false : false;
            bool chkSoloEmpleados = Request.QueryString["chkSoloEmpleados"] != null ? Valida.IsBool(Request.QueryString["chkSoloEmpleados"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkSoloEmpleados"]) : false : false;
            bool ChkAgruparPorSemana = Request.QueryString["ChkAgruparPorSemana"] != null ? Valida.IsBool(Request.QueryString["ChkAgruparPorSemana"].ToString()) ? Convert.ToBoolean(Request.QueryString["ChkAgruparPorSemana"]) : false : false;
            bool chkIncluirClientes = Request.QueryString["chkIncluirClientes"] != null ? Valida.IsBool(Request.QueryString["chkIncluirClientes"].ToString()) ? Convert.ToBoolean(Request.QueryString["chkIncluirClientes"]) : false : false;


            // Arguments are positional and many share a type. Swapping two bools or two DateTimes
            // still compiles, so this order must follow CargarReporte's parameter list exactly.
            CargarReporte(FechaDesde, FechaHasta, Tipo, Sucursal, cdgimnasio, chkSoloNuevos, chkSoloRenovados, PlanDesde, PlanHasta, iIdentificacion, CliDesde, CliHasta, chkCortesias, chkVencidos, chkVencidosPorCliente, chkFacturas,chkFechaCompra,chkVigenciad,UsuarioInicial, UsuarioHasta, codigoGrupo, ChkAgruparPorSemana, chkSoloEmpleados, chkAgruparTotal, chkSoloConvenio, chkIncluirEmpleado, chkAgrupar, chkIncluirCodigoPlan, HoraInicial, Horafinal, chkIncluirClientes);
        }

        /// <summary>
        /// Dispatches on tipo to a single InformeBll query. Parameters the chosen case does not use
        /// have no effect.
        /// </summary>
        private void CargarReporte(DateTime desde, DateTime fechaHasta, int tipo, int Sucursal, int cdgimnasio, bool chkSoloNuevos, bool chkSoloRenovados, int PlanDesde, int PlanHasta, string iIdentificacion, string CliDesde, string CliHasta, bool chkCortesias, bool chkVencidos, bool chkVencidosPorCliente, bool chkFacturas, bool chkFechaCompra, bool chkVigenciad,string UsuarioInicial, string UsuarioHasta, int codigoGrupo, bool ChkAgruparPorSemana, bool chkSoloEmpleados, bool chkAgruparTotal, bool chkSoloConvenio, bool chkIncluirEmpleado, bool chkAgrupar, bool chkIncluirCodigoPlan, DateTime HoraInicial, DateTime Horafinal, bool chkIncluirClientes)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                // A missing session entry leaves objSesion null, so the next line throws and the
                // catch shows the no-data text.
                objSesion = (ObjSession) Session["Empleado"];
                // From here on every case gets the gym and branch from the session, whatever the
                // query string carried.
                cdgimnasio = objSesion.cdgimnasio;
                Sucursal = objSesion.IdSucursal;
                DataSet ds = new DataSet();
                InformeBll objBll = new InformeBll();
                // A tipo outside 0 to 14 matches no case. ds stays an empty DataSet and no message
                // is set.
                switch (tipo)
                {
                    
                    //Informe por facturas 
                    case 0:
                       
                        // Each case inspects only Tables[0]. A DataSet with no tables throws in
                        // that indexer and lands in the catch with the same no-data text.
                        ds = objBll.InformeFacturasPorFechas(desde, fechaHasta, Sucursal, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    case 1:
                       
                        // This call takes the gym before the branch, the reverse of case 0. Each
                        // InformeBll method has its own argument order, so check the callee when
                        // editing a case.
                        ds = objBll.InformeFacturasPorTurnos(desde, fechaHasta, cdgimnasio, Sucursal);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    //Resumen por grupo y por plan
                    case 2:
                        // Reads branch and gym straight from objSesion. They were copied into
                        // Sucursal and cdgimnasio above, so the values match the other cases.
                        ds = objBll.InformePorPlanPorGrupo(desde, fechaHasta, objSesion.IdSucursal, objSesion.cdgimnasio, chkSoloNuevos, chkSoloRenovados, PlanDesde, PlanHasta);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    case 3:
                        // Filters by identification and gym only; the branch is not passed.
                        ds = objBll.InformPorPlanPorEmpleado(desde, fechaHasta, iIdentificacion, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;

                    case 4:
                        ds = objBll.InformeVantasTotalizadoMes(desde, fechaHasta, Sucursal, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                          ltrlMensaje.Text = Tools.CrearMensajeHtml(true,  "No hay datos para mostrar");   
                        }
                        break;
                    case 5:
                        ds = objBll.InformeCortesiasProFecha(desde, fechaHasta, objSesion.IdSucursal, objSesion.cdgimnasio, PlanDesde, PlanHasta);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    case 6:
                       
                        ds = objBll.InformeClientesPorFecha(desde, fechaHasta, CliDesde, CliHasta, Sucursal,cdgimnasio);
                        
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    //Informe de vencimientos
                    case 7:
                        // The three flags carry the names Vencimientos writes into its redirect,
                        // and the last argument is a fixed 0.
                        ds = objBll.InformeVencimientos(desde, fechaHasta, PlanDesde, PlanHasta, Sucursal, chkCortesias, chkVencidos, chkVencidosPorCliente, cdgimnasio, 0);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                       
                        // Takes the gym from objSesion and passes both chkFacturas and
                        // chkCortesias with the date range and branch.
                        case 8:
                        //Planes vigentes en fecha
                        ds = objBll.InformeClientesConPlanesVigentes(desde, fechaHasta, Sucursal, chkFacturas, chkCortesias, objSesion.cdgimnasio);
                        
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    // This query ignores dates and plans and is filtered only by branch and gym.
                    case 9:
                       
                        //Sin planes
                        ds = objBll.InformeClientesSinPlanesVigentes( Sucursal, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                           
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                        
                    case 10:
                       
                        // A fixed false sits between chkFechaCompra and the gym. chkVigenciad is
                        // spelled as NuevosRenovadosContinuos writes it.
                        ds = objBll.InformeNuevosRenovadosContinuos(desde, fechaHasta, PlanDesde, PlanHasta, chkVigenciad, chkFechaCompra, false, cdgimnasio, Sucursal);

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;
                    case 11:
                        // Nineteen positional arguments with runs of adjacent bools and ints, plus
                        // a fixed 0 after chkAgruparTotal. Keep this order aligned with the
                        // method's parameters.
                        ds = objBll.InformeIngresosPorFechas(desde, fechaHasta, UsuarioInicial, UsuarioHasta, PlanDesde,PlanHasta,HoraInicial, Horafinal, chkIncluirCodigoPlan, chkAgrupar,chkIncluirEmpleado,chkSoloConvenio, chkSoloEmpleados,codigoGrupo, Sucursal,chkAgruparTotal, 0, ChkAgruparPorSemana, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            
                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");   
                        }
                        break;

                    case 12:
                        // chkIncluirClientes is the only flag this case uses, alongside the range,
                        // branch and gym.
                        ds = objBll.InformeVisitantesPorFecha(desde, fechaHasta, Sucursal, chkIncluirClientes, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");
                        }
                        break;
                    case 13:
                        // Passes the hour bounds as well as the dates. Both hours default to
                        // DateTime.Now when absent from the query string.
                        ds = objBll.InformeIngresosAdicionales(desde, fechaHasta, HoraInicial, Horafinal, Sucursal, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");
                        }

                        break;
                    case 14:
                        ds = objBll.InformeCambioFechaVencimiento(desde, fechaHasta, Sucursal, cdgimnasio);
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                        }
                        else
                        {
                            ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "No hay datos para mostrar");
                        }
                        break;
                }
            }
            catch
            {
                // Every exception, from the session, the data layer or a missing table, ends here
                // with its details dropped. A failure therefore looks exactly like an empty
                // result.
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true,  "No hay datos para mostrar"); 
            }
        }
    }
}
