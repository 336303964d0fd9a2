/*
 * Creates a courtesy plan invoice for a person named in the query string (id = gym, usrId =
 * identification, sucId = branch) without needing a session. Page_Load checks that all three
 * parameters are present and, on the first request only, ProcesarCortesia parses them and hands
 * them to GestionCortesia. GestionCortesia applies the checks in order: the gym exists, the person
 * is a regular or special client, has no active invoice, and the gym allows auto-generation.
 * Unless the gym allows courtesies with earlier invoices, the person must also have no earlier
 * valid plans. Generar then checks the courtesy count limit and that the plan is active at the
 * branch before inserting the invoice. Outcomes go to txtMensaje, and caught exceptions go to
 * hdMensajeError prefixed with "Error,".
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente.Cortesias
{
    public class Cliente_Cortesias_ProcesoConfirmacionCortesia : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        protected Label txtMensaje;

        /// <summary>
        /// Number of the created courtesy invoice (the first cell returned by InsertFactura).
        /// GenerarCortesia resets it and sets it, and Generar reads it for the success message.
        /// </summary>
        private string NumeroCortesia = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Each missing parameter stops processing with the same message.
                if (Request.QueryString["id"] == null)
                {
                    txtMensaje.Text = "Los parametros de entrada son incorrectos, Contacte al Adminstrador del Sistema";
                    return;
                }
                if (Request.QueryString["usrId"] == null)
                {
                    txtMensaje.Text = "Los parametros de entrada son incorrectos, Contacte al Adminstrador del Sistema";
                    return;

                }
                if (Request.QueryString["sucId"] == null)
                {
                    txtMensaje.Text = "Los parametros de entrada son incorrectos, Contacte al Adminstrador del Sistema";
                    System.Threading.Thread.Sleep(4000); 
                    return;
                }
                // Only the initial request runs generation; a postback of this page returns
                // without creating anything.
                if (!IsPostBack)
                {
                    ProcesarCortesia();
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        private void ProcesarCortesia()
        {
            try
            {
                int idgimnasio = 0;
                string usrId = "";
                int sucId = 0;
                // Convert.ToInt32 throws on a non-numeric id or sucId, and the catch stores the
                // message in hdMensajeError.
                idgimnasio = Convert.ToInt32(Request.QueryString["id"].ToString());
                usrId = Request.QueryString["usrId"].ToString();
                sucId = Convert.ToInt32(Request.QueryString["sucId"].ToString());
                if (usrId != null)
                    GestionCortesia(idgimnasio, usrId, sucId);
                else
                    txtMensaje.Text = "Error en parametros de entrada";
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Walks the eligibility chain and writes exactly one outcome message or hands off to
        /// Generar.
        /// </summary>
        private void GestionCortesia(int cdgimnasio, string usrId, int sucId)
        {
            try
            {
                gim_gimnasio gim = new gim_gimnasio();
                GimnasioBll bllGim = new GimnasioBll();
                gim = bllGim.GetGymById(cdgimnasio);
                if (gim == null)
                {
                    txtMensaje.Text = "No se reconoce la empresa. Por lo anterior esta cortesía no se creará";
                }
                else
                {
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll blClientes = new ClientesBll();
                    cliente = blClientes.GetClienteByIdentificacionYGym(usrId, cdgimnasio);
                    
                    gim_clientes_especiales cliente_especiales = new gim_clientes_especiales();
                    ClientesEspecialesBll blCliente_especiales = new ClientesEspecialesBll();
                    cliente_especiales = blCliente_especiales.GetClienteByIdentificacionYGym(usrId, cdgimnasio);
                    
                    cliente = blClientes.GetClienteByIdentificacionYGym(usrId, cdgimnasio);
                    // Either an ordinary or a special client record is enough to continue.
                    if (cliente == null && cliente_especiales ==null)
                    {
                        txtMensaje.Text = "La Identificación del cliente no se reconoce. Por lo anterior esta cortesía no se creará";
                    }
                    else
                    {
                        // Missing gym settings become 0. With a limit of 0, ValidarCantidadUsuario
                        // passes only if the history count is below 0.
                        int codPlan = gim.gim_codigo_plan_generacion_cortesias == null ? 0 : Convert.ToInt32(gim.gim_codigo_plan_generacion_cortesias);
                        int cantUsr = gim.gim_numero_cortesias_cliente == null ? 0 : Convert.ToInt32(gim.gim_numero_cortesias_cliente);
                        // A true result (an active invoice exists) rejects the courtesy. When the
                        // check throws, it returns false, so processing goes on as if there were
                        // no active plan.
                        if (!ValidarPlanUsuario(usrId, cdgimnasio))
                        {
                            if (gim.gim_bitgeneracion_cortesia == true)
                            {
                                // When the gym allows courtesies alongside earlier invoices, the
                                // history check is skipped.
                                if (gim.gim_bitcortesia_con_facturas_anteriores == true)
                                {
                                    Generar(usrId, cantUsr, codPlan, cdgimnasio, sucId);
                                }
                                else
                                {
                                    if (!ValidarFacturasAnteriores(usrId, cdgimnasio))
                                    {
                                        Generar(usrId, cantUsr, codPlan, cdgimnasio, sucId);
                                    }
                                    else
                                    {
                                        txtMensaje.Text = "Ya posee facturas asi que es cliente de la empresa. Por lo anterior esta cortesía no se creará";
                                    }
                                }
                            }
                            else
                            {
                                txtMensaje.Text = "La empresa no ha autorizado la autogeneración de cortesías. Por lo anterior esta no se creará";
                            }
                        }
                        else
                        {
                            txtMensaje.Text = "Ya posee un plan actualmente. Por lo anterior esta cortesía no se creará";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// True when PlanesUsuarioBll reports an active invoice for this identification in the gym;
        /// false on exception, after recording the error.
        /// </summary>
        private bool ValidarPlanUsuario(string usrId, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll pusBll = new PlanesUsuarioBll();
                return pusBll.IsFacturaActiva(cdgimnasio, usrId);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// True while the person's count of special-plan history stays below the limit. For
        /// example, with a limit of 2, a count of 1 passes and a count of 2 fails. An exception
        /// also gives false.
        /// </summary>
        private bool ValidarCantidadUsuario(string user, int cantidad, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioEspecialBll blpusEspecial = new PlanesUsuarioEspecialBll(cdgimnasio);
                DataTable dt = new DataTable();
                int numHistorialPlanes = blpusEspecial.GetNumHistorialPlanes(user, cdgimnasio);
                if (numHistorialPlanes < cantidad)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// True when at least one valid historical plan exists. An exception returns false, which
        /// the caller reads as no earlier invoices.
        /// </summary>
        private bool ValidarFacturasAnteriores(string user, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll blpu = new PlanesUsuarioBll();
                int cantidad = 0;
                cantidad = blpu.GetHistorialPlanesValidas(user, cdgimnasio).Count;
                if (cantidad > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Looks up the active branch plan again and inserts an invoice for it with zero charge and
        /// debts, an empty cdusuario and "Cortesia" as the user. Success requires at least one
        /// returned row.
        /// </summary>
        private bool GenerarCortesia(string usrId, int cdgimnasio, int codPlan, int sucId)
        {
            try
            {
                NumeroCortesia = "";
                PlanesUsuarioEspecialBll blpu = new PlanesUsuarioEspecialBll(cdgimnasio);
                PlanesSucursalBll blps = new PlanesSucursalBll();
                gim_planes_sucursal plansuc = new gim_planes_sucursal();
                plansuc = blps.GetPlanSucursalActivo(codPlan, sucId, cdgimnasio);
                if (plansuc != null)
                {
                    int cdplan = codPlan;
                    int cdsucursal = sucId;
                    string userid = usrId;
                    string cdusuario = "";
                    Decimal cargo;
                    cargo = 0;
                    // The minimum payment is the plan's price at that branch.
                    Decimal pagoMinimo = Convert.ToDecimal(plansuc.plansuc_floValor);

                    Decimal deuda_con_recargo;
                    Decimal deuda_real;
                    Decimal deuda;
                    deuda_con_recargo = 0;
                    deuda_real = 0;
                    deuda = 0;
                    DateTime fechaGeneroFactura = DateTime.Now;
                    string usuarioLogueado = "Cortesia";
                    DataTable dtFactura = new DataTable();
                    dtFactura = blpu.InsertFactura(cdplan, cdsucursal, userid, cdusuario, cargo, pagoMinimo, deuda_con_recargo, deuda_real, deuda, fechaGeneroFactura, usuarioLogueado, cdgimnasio);
                    if (dtFactura != null && dtFactura.Rows.Count > 0)
                    {
                        NumeroCortesia = dtFactura.Rows[0][0].ToString();
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Checks run in order: courtesy count, plan availability at the branch, then creation.
        /// Each failure sets its own message, and the success message shows NumeroCortesia.
        /// </summary>
        private void Generar(string usrId, int cantUsr, int codPlan, int cdgimnasio, int sucId)
        {
            try
            {
                if (ValidarCantidadUsuario(usrId, cantUsr, cdgimnasio))
                {
                    if (ValidarPlan(cdgimnasio, codPlan, sucId))
                    {
                        if (GenerarCortesia(usrId, cdgimnasio, codPlan, sucId))
                        {
                            txtMensaje.Text = "Cortesía creada con exito N°. " + NumeroCortesia;
                        }
                        else
                        {
                            txtMensaje.Text = "No fue posible generar la cortesía, comuniquese con el administrador del sistema";
                        }
                    }
                    else
                    {
                        txtMensaje.Text = "El plan asociado a la cortesía no permite crearse en la sucursal del cliente. Por lo anterior esta cortesía no se creará";
                    }
                }
                else
                {
                    txtMensaje.Text = "Ha alcanzado la cantidad máxima de cortesias por cliente. Por lo anterior esta cortesía no se creará";
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// True only when an active plan exists for that plan code, branch and gym. GenerarCortesia
        /// repeats this same lookup before inserting.
        /// </summary>
        private bool ValidarPlan(int cdgimnasio, int codPlan, int sucId)
        {
            try
            {
                PlanesSucursalBll blps = new PlanesSucursalBll();
                gim_planes_sucursal plansuc = new gim_planes_sucursal();
                plansuc = blps.GetPlanSucursalActivo(codPlan, sucId, cdgimnasio);
                if (plansuc != null)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
                return false;
            }
        }

    }
}
