/*
 * Drives a registration step in which the user picks a branch (sucursal), a plan and a start date,
 * may apply one of several code types, and sees the prices before moving on. Control events call
 * the reglas* methods to lock or reveal controls, then call cargarPlanes or calcularValores, which
 * store a four-value price list in Session["ListaValores"] and redraw the labels. The start date
 * lives in Session["FechaInicio"], written both by the FechaInicio property and by the
 * calcularFecha page method. btn_Siguiente_Click packs the choice into
 * Session["Plan_Seleccionado"] and redirects; precargarDatos restores the form from that object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Errores;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Registro : System.Web.UI.Page
    {

        #region "Propiedades"

        /// <summary>
        /// Exposes the calendar panel's Visible flag so handlers and reglas* methods can toggle it
        /// as one boolean; it reads and writes div_Calendario directly and keeps no state of its
        /// own.
        /// </summary>
        public Boolean Mostrar_divCalendario
        {
            set
            {
                div_Calendario.Visible = value;
            }

            get
            {
                return div_Calendario.Visible;
            }
        }

        /// <summary>
        /// Gym id used by every lookup on the page. A logged-in client's ObjSession in
        /// Session["Cliente"] takes priority over the Id query value, and with neither present 0 is
        /// returned. The query value is parsed again on every read, so a non-numeric Id makes
        /// Convert.ToInt32 throw FormatException wherever the property is used.
        /// </summary>
        public int cdgimnasio
        {
            get
            {
                ObjSession objSession = new ObjSession();
                if ((Session["Cliente"] != null))
                {
                    objSession = (ObjSession)(Session["Cliente"]);
                    return objSession.cdgimnasio;
                }
                else
                {
                    if (Request.QueryString["Id"] != null && Request.QueryString["Id"] != "")
                        return Convert.ToInt32(Request.QueryString["Id"]);
                    else
                        return 0;
                }

            }
        }

        /// <summary>
        /// Start date shared across postbacks through Session["FechaInicio"]. When nothing is
        /// stored, the getter returns DateTime.Now without saving it, so two reads can differ
        /// slightly until something assigns the property. calcularFecha writes the same key, which
        /// is how a date picked in the browser calendar reaches the server-side handlers.
        /// </summary>
        public DateTime FechaInicio
        {
            get
            {
                if (Session["FechaInicio"] != null)
                    return Convert.ToDateTime(Session["FechaInicio"]);
                else
                    return DateTime.Now;
            }
            set
            {
                Session["FechaInicio"] = value;
            }
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Page method called from client script when the calendar date or plan changes. It records
        /// the date in Session["FechaInicio"] and returns four strings: the month count, then three
        /// parts of the next-charge date. strFecha is parsed with Convert.ToDateTime, so its format
        /// follows the server's current culture.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string[] calcularFecha(string strFecha, int CodigoPlan, int cdgimnasio)
        {

            DateTime FechaInicio = Convert.ToDateTime(strFecha);
            HttpContext.Current.Session["FechaInicio"] = FechaInicio;

            PlanesBll objBLLPlanes = new PlanesBll();
            gim_planes objPlanes = new gim_planes();
            objPlanes = objBLLPlanes.GetPlanByIdPlan(CodigoPlan, cdgimnasio);
            // Without a plan no charge date can be computed, so the call fails and the exception
            // goes back to the client-side caller.
            if (objPlanes == null) throw new Exception("No se encontró el plan.");

            DatosPago datosPago = new DatosPago();
            string fechaProximoPago = datosPago.calcularFechaSiguienteCobro(FechaInicio,
                        System.Convert.ToInt32(objPlanes.pla_cantidad), objPlanes.pla_tipo,
                        objPlanes.pla_tipoMensualidad).ToString();

            // The month count is the day span divided by 31, rounded by Convert.ToInt32 to the
            // nearest integer with ties to even. For example, 30 days gives 0.97 and so 1, 60 days
            // gives 1.94 and so 2, and 365 days gives 11.77 and so 12. cargarLabelsFecha uses the
            // same formula, so both agree.
            int MesesTranscurridos = Convert.ToInt32((Convert.ToDateTime(fechaProximoPago) - FechaInicio).TotalDays/31);
            // The date parts are cut from fixed offsets 0–1, 3–4 and 6–9 of the DateTime default
            // string. They therefore depend on a culture format with two-digit day and month
            // fields, one-character separators and a four-digit year. Which part is the day and
            // which is the month follows that culture's order.
            string[] arrDevolver = new string[] { MesesTranscurridos.ToString(), fechaProximoPago.Substring(0,2), fechaProximoPago.Substring(3,2), fechaProximoPago.Substring(6,4) };
            
            return arrDevolver;
        }


        /// <summary>
        /// Runs in PreInit because MasterPageFile can only be assigned at this stage. Rn=1 without
        /// a logged-in client sends the user to the login page with the same Id. Redirect is called
        /// with false, so the request keeps running instead of ending here. A visitor with no
        /// session and no Rn gets the public master page.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if ((Session["Cliente"] == null) && (Request.QueryString["Rn"] == "1"))
            {
                Response.Redirect("~/Cliente/Principal/IniciaSession.aspx?Id=" + Request.QueryString["Id"].ToString(), false);
            }
            if (Session["Cliente"] == null && Request.QueryString["Rn"] == null)
            {
                this.MasterPageFile = "~/master pages/Cliente_Gymsoft2.master";
            }
        }

        /// <summary>
        /// Only the first GET fills the branch list; on postbacks the controls keep their
        /// view-state contents. If a Plan_Seleccionado from an earlier pass is in session, the form
        /// is restored from it. Failures are logged through dLogs and shown with style 2, which
        /// this page uses for errors; style 1 is used for success notices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    cargarSucursales();
                    if (Session["Plan_Seleccionado"] != null) precargarDatos();
                }
            }
            catch (Exception ex)
            {
                dLogs olog = new dLogs();
                olog.EscribirError(ex);

                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Final step of the form. validar runs first, so nothing is written to session when the
        /// branch, plan, codes or date are rejected. Plan, gym and branch are then reloaded from
        /// the data layer, and the selections and codes are packed into a new ObjSession with
        /// prices copied from Session["ListaValores"]. The purchase type is then decided, and the
        /// user is redirected according to login state and that type. Every failure lands in the
        /// catch and is shown in lblMensaje.
        /// </summary>
        protected void btn_Siguiente_Click(object sender, EventArgs e)
        {
            Funciones objFun = new Funciones();
            GimnasioBll objGymBll = new GimnasioBll();

            try
            {
                validar();

                gim_planes objPlanes = new gim_planes();
                PlanesBll objBllPlanes = new PlanesBll();
                objPlanes = objBllPlanes.GetPlanByIdPlan(Convert.ToInt32(ddl_Planes.SelectedValue), this.cdgimnasio);
                if (objPlanes == null) throw new Exception("No se encontró el plan.");

                gim_gimnasio objGym = new gim_gimnasio();
                objGym = objGymBll.GetGymById(this.cdgimnasio);
                if (objGym == null) throw new Exception("No se encontró el gimnasio. No se puede continuar con el proceso");

                gim_sucursales objSucursal = new gim_sucursales();
                SucursalesBll objBllSucursal = new SucursalesBll();
                objSucursal = objBllSucursal.GetSucursalById(Convert.ToInt32(ddl_Sucursales.SelectedValue), this.cdgimnasio);
                if(objSucursal == null) throw new Exception("No se encontró la sucursal. No se puede continuar con el proceso");

                DatosPago datosPago = new DatosPago();
                ObjSession objSession = new ObjSession();

                objSession.cdgimnasio = this.cdgimnasio;
                objSession.cdgimnasio_MSW = Convert.ToInt32(objGym.IdMelleTia);

                // Ids and names come straight from the dropdowns. After a gift, courtesy or cash
                // code is validated, these are the single fixed items set at that time, for
                // example the text PLAN DEL REGALO carrying the gift's plan id.
                objSession.IdPlan = Convert.ToInt32(ddl_Planes.SelectedValue);
                objSession.NombrePlan = ddl_Planes.SelectedItem.ToString();

                objSession.IdSucursal = Convert.ToInt32(ddl_Sucursales.SelectedValue);
                objSession.IdSucursal_MSW = Convert.ToInt32(objSucursal.suc_Codigo_MSW);
                objSession.NombreSucursal = ddl_Sucursales.SelectedItem.ToString();

                // The next charge date comes from the session start date and the plan's quantity,
                // type and tipoMensualidad. calcularFecha and cargarLabelsFecha use the same
                // inputs, so all three agree for the same plan and date.
                objSession.FechaSiguienteCobro = datosPago.calcularFechaSiguienteCobro(
                            FechaInicio, 
                            System.Convert.ToInt32(objPlanes.pla_cantidad), 
                            objPlanes.pla_tipo,
                            objPlanes.pla_tipoMensualidad);

                objSession.FechaInicio = FechaInicio;

                // Each code is copied only when its checkbox is ticked, so text left in a hidden
                // box is ignored. The cortesía/convenio box and the convenio box both write
                // CodigoCortConv; when both are ticked, the convenio text is assigned last and
                // wins.
                if (chk_Codigo_Promocional.Checked) objSession.CodigoPromocional = txt_Codigo_Promocional.Text.Trim();
                if (chk_Codigo_Referido.Checked) objSession.CodigoReferido = txt_Codigo_Referido.Text.Trim();
                if (chk_CortesiaConvenio.Checked) objSession.CodigoCortConv = txt_CortesiaConvenio.Text.Trim();
                if (chk_Convenio.Checked) objSession.CodigoCortConv = txt_Convenio.Text.Trim();
                if (chk_Pago_En_Efectivo.Checked) objSession.CodigoEfectivo = txt_Codigo_Pago_En_Efectivo.Text.Trim();
                if (chk_Regalo.Checked) objSession.CodigoRegalo = txt_CodigoRegalo.Text.Trim();

                // Registration through a company link (IdEmpresa in the query) tags the session
                // with that NIT. It stops with a message when the company has
                // emprcli_bitRegistroBene set to false, and nothing has been written to session
                // before that return.
                if (Request.QueryString["IdEmpresa"] != null)
                {
                    objSession.EmpresaRegistro = Request.QueryString["IdEmpresa"].ToString();

                    EmpresasClientesBll objBllEmpresasClientes = new EmpresasClientesBll(this.cdgimnasio);
                    gim_empresasclientes objempresa = new gim_empresasclientes();
                    objempresa = objBllEmpresasClientes.getEmpresaByNit(Request.QueryString["IdEmpresa"].ToString(), this.cdgimnasio);
             
                    if (objempresa != null)
                    {
                        if (objempresa.emprcli_bitRegistroBene == false)
                        {
                            lblMensaje.Text = objFun.Mostrar_Mensaje("Las inscripciones se encuentran cerradas temporalmente. Si tiene inquietudes, comuniquese con el área correspondiente de su empresa.", 2);
                            return;
                        }
                    }
                }
                else if (Session["Plan_Seleccionado"] != null)
                {
                    ObjSession ObjSessionPlanSel = new ObjSession();
                    ObjSessionPlanSel = (ObjSession) Session["Plan_Seleccionado"];
                    objSession.EmpresaRegistro = ObjSessionPlanSel.EmpresaRegistro;
                }
                

                // Relies on calcularValores having stored the four-value list on an earlier
                // postback. Indices 0 and 1 are the plan pair, and 2 and 3 are the inscription
                // pair that calcularValores zeroes when no inscription is charged. For example,
                // [100000, 119000, 50000, 59500] gives Valor_SI 150000, Valor_CI 178500,
                // ValorAdi_SI 50000 and ValorAdi_CI 59500.
                List<decimal> lstValores = new List<decimal>();
                lstValores = (List<decimal>)Session["ListaValores"];

                objSession.Valor_SI = lstValores[0] + lstValores[2];
                objSession.Valor_CI = lstValores[1] + lstValores[3];

                objSession.ValorAdi_SI = lstValores[2];
                objSession.ValorAdi_CI = lstValores[3];

                // Plan type T marks a single-entry plan; any other type is handled as a regular
                // membership.
                if(objPlanes.pla_tipo == "T")
                {
                    objSession.EntradaUnica = true;
                    objSession.TipoCompra = "ENTRADA UNICA";
                }
                else
                    objSession.EntradaUnica = false;

                // Sets the purchase type. A logged-in client buying for someone else
                // (Session["RegalarMembresia"]) gets REGALAR MEMBRESIA. A logged-in client whose
                // registration terminoRegistro reports as complete gets COMPRA NORMAL. Anyone
                // else, including visitors without a session, gets PROCESO DE REGISTRO. The
                // redirects further down compare against exactly these strings.
                ObjSession objSesionCliente = new ObjSession();
                if ((Session["Cliente"] != null)) {
                    objSesionCliente = (ObjSession)(Session["Cliente"]);

                    if (Session["RegalarMembresia"] != null)
                        objSession.TipoCompra = "REGALAR MEMBRESIA";
                    else
                    {
                        if(objSesionCliente.terminoRegistro(objSesionCliente.Usuario, this.cdgimnasio))
                            objSession.TipoCompra = "COMPRA NORMAL";
                        else
                            objSession.TipoCompra = "PROCESO DE REGISTRO";
                    }
                }
                 else
                    objSession.TipoCompra = "PROCESO DE REGISTRO";
                

                // The selected plan object is stored before any redirect so that Pago.aspx,
                // DatosDelPago, EncuestaMedica or Datos.aspx can read it. precargarDatos reads it
                // back when this page is shown again.
                Session["Plan_Seleccionado"] = objSession;
                
                // The cash-payment flag follows whether the cash-code box has text, whatever the
                // state of its checkbox. Assigning null removes the flag for later pages.
                if (!string.IsNullOrEmpty(txt_Codigo_Pago_En_Efectivo.Text.Trim()))
                    Session["Pago_En_Efectivo"] = true;
                else
                    Session["Pago_En_Efectivo"] = null;

                // Prices now live in Plan_Seleccionado, so the working list is dropped.
                // mostrarValores shows nothing new until calcularValores stores a list again.
                Session["ListaValores"] = null;

                if ((Session["Cliente"] != null))
                {
                    // For a logged-in client arriving with Rn=1 after an agreement code was
                    // validated (Session["Convenio"]), the client record is updated. Group and
                    // subgroup come from the company whose NIT equals CodigoCortConv when that
                    // company has emprcli_bitconvenio set; otherwise both are set to null. The
                    // start date and the codes used are saved as well.
                    if (Session["Convenio"] != null && Request.QueryString["Rn"] == "1")
                    {
                        ClientesBll objBLLClientes = new ClientesBll();
                        gim_clientes objClientes = new gim_clientes();
                        objSesionCliente = (ObjSession)(Session["Cliente"]);
                        objClientes = objBLLClientes.GetClienteByIdentificacionYGym(objSesionCliente.IdentificacionUsuario, objSesionCliente.cdgimnasio);

                        EmpresasClientesBll objEmpresasClientes = new EmpresasClientesBll(cdgimnasio);
                        gim_empresasclientes objEmpresas = new gim_empresasclientes();
                        objEmpresas = objEmpresasClientes.getEmpresaByNit(objSession.CodigoCortConv, objSession.cdgimnasio);

                        int? IdSubGrupo = null;
                        int? IdGrupo = null;

                        if (objEmpresas != null)
                        {
                            if (Convert.ToBoolean(objEmpresas.emprcli_bitconvenio))
                            {
                                IdSubGrupo = objEmpresas.emprcli_intsubgrupo;
                                IdGrupo = objEmpresas.emprcli_intgrupo;
                            }
                        }

                        objClientes.cli_intcodigo_subgrupo = IdSubGrupo;
                        objClientes.cli_codigo_grupo = (double?)IdGrupo ?? null;
                        // Codes are saved as one pipe-separated string of key=value pairs, and a
                        // null code concatenates as empty. For example, gift 123, agreement code
                        // 900 and no referral give cRegalo=123|cConvenio=900|cReferido=.
                        objClientes.cli_codigosPromocionales = "cRegalo=" + objSession.CodigoRegalo + "|cConvenio=" + objSession.CodigoCortConv + "|cReferido=" + objSession.CodigoReferido;
                        objClientes.cli_fechaInicioPlan = objSession.FechaInicio;

                        if (objBLLClientes.UpdateCliente(objClientes))
                        {
                            
                        }
                    }

                    // Paying purchases go to payment. Request[] searches the query string first,
                    // then form, cookies and server variables. No TipoPago goes to Pago.aspx, a
                    // non-empty TipoPago goes to DatosDelPago carrying it, and an empty TipoPago
                    // also goes to Pago.aspx. Each redirect passes false and then returns, so no
                    // further code runs in this request.
                    if (objSession.TipoCompra == "REGALAR MEMBRESIA" || objSession.TipoCompra == "COMPRA NORMAL")
                    {                        
                        if (Request["TipoPago"] == null)
                        {
                            Response.Redirect(this.ResolveUrl("~/Autoregistro/Pago.aspx?id=" + Request["id"]), false);
                            return;
                        }

                        if (!string.IsNullOrEmpty(Request["TipoPago"].ToString()))
                        {
                            Response.Redirect(this.ResolveUrl("~/PEL/DatosDelPago.aspx?id=" + Request["id"] + "&TipoPago=" + Request["TipoPago"]), false);
                            return;
                        }
                        else
                        {
                            Response.Redirect(this.ResolveUrl("~/Autoregistro/Pago.aspx?id=" + Request["id"]), false);
                            return;
                        }
                    }
                    else
                    {
                        // Registration path. When a gift or courtesy is in session and the client
                        // has recorded at least three steps, step 6 is recorded and the client
                        // goes to the client home. Without a gift or courtesy, step 2 is recorded
                        // with the medical survey URL before redirecting there, so the step log
                        // and the destination match.
                        objSesionCliente = (ObjSession)(Session["Cliente"]);
                        PasosRegistroBll objBllPasoReg = new PasosRegistroBll(); 
                        if (Session["Cortesia"] != null || Session["Membresia"] != null)
                        {
                            if (objSesionCliente.llevaAlMenosXPasos(objSesionCliente.Usuario, objSesionCliente.cdgimnasio, 3))
                            {
                                objBllPasoReg.InsertarPaso(objSesionCliente.Usuario, cdgimnasio, 6, "~/Cliente/Default.aspx");
                                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + Request["id"]), false);
                                return;
                            }
                        }
                        else
                        {
                            objBllPasoReg.InsertarPaso(objSesionCliente.Usuario, cdgimnasio, 2, "~/Autoregistro/EncuestaMedica.aspx?id=" + Request["id"]);
                            Response.Redirect(this.ResolveUrl("~/Autoregistro/EncuestaMedica.aspx?id=" + Request["id"]), false);
                            return;
                        }


                    }
                }
                else
                {
                    // Visitors without a client session continue to Datos.aspx with the same id to
                    // enter their personal data; their Plan_Seleccionado is already stored.
                    Response.Redirect(this.ResolveUrl("~/Autoregistro/Datos.aspx?Id=" + Request["id"]), false);
                    return;
                }

            }
            catch (Exception ex)
            {
                dLogs olog = new dLogs();
                olog.EscribirError(ex);

                lblMensaje.Text = objFun.Mostrar_Mensaje(ex.Message, 2);
            }



        }

        /// <summary>
        /// Index 0 is the placeholder entry. Going back to it reloads the branches, which also
        /// resets plans and prices, except on a company link, where the list stays as it is. A real
        /// branch loads the normal plans; on a company link it loads that company's configured
        /// plans and then undiscounted prices.
        /// </summary>
        protected void ddl_Sucursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ddl_Sucursales.SelectedIndex == 0)
                {
                    if (Request.QueryString["IdEmpresa"] == null)
                        cargarSucursales();
                }

                if (ddl_Sucursales.SelectedIndex != 0)
                {
                    if (Request.QueryString["IdEmpresa"] == null)
                    {
                        cargarPlanes();
                    }
                    else
                    {
                        cargarDatosEmpresa(Request.QueryString["IdEmpresa"].ToString());
                        calcularValores(0);
                    }                    
                }

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Re-prices whenever a plan is picked, provided a branch is chosen. A client without a
        /// subgroup gets undiscounted prices (0); otherwise the subgroup id is passed for discount
        /// pricing. Session["PacienteRiesgo"] hides the calendar first, but the pre-opening test
        /// that follows sets its visibility again in both branches.
        /// </summary>
        protected void ddl_Planes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Funciones objFun = new Funciones();
            try
            {
                ObjSession objSession = new ObjSession();

                if (ddl_Sucursales.SelectedIndex != 0)
                {
                    ClientesBll objBll = new ClientesBll();
                    gim_clientes objCliente = new gim_clientes();

                    if (objSession != null)
                    {
                        if (objSession.IdentificacionUsuario != null)
                        {
                            objCliente = objBll.GetClienteByIdentificacionYGym(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                        }
                    }
                    
                    if (objCliente != null && objCliente.cli_intcodigo_subgrupo == null)
                    {
                        calcularValores(0);
                    }
                    else
                    {
                        calcularValores(objCliente.cli_intcodigo_subgrupo);
                    }
                    

                    if(Convert.ToBoolean(Session["PacienteRiesgo"]))
                    {
                        div_Calendario.Visible = false;
                    }
                
                    // A branch in pre-opening fixes the start to now and shows a fixed text
                    // instead of a date. Any other branch shows the calendar with the current
                    // start date.
                    if(objFun.sucursalEnPreapertura(Convert.ToInt32(ddl_Sucursales.SelectedValue),this.cdgimnasio))
                    {
                        div_Calendario.Visible = false;
                        lbl_Fecha.Text = "La fecha de apertura del GYM";
                        FechaInicio = DateTime.Now;
                    }
                    else
                    {
                        div_Calendario.Visible = true;
                        lbl_Fecha.Text = FechaInicio.ToShortDateString();
                    }
                    
                        
                    
                }


            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Toggling the gift box only reshapes the form through reglasRegalo; the code itself is
        /// checked when lnkbtn_ValidarCodigoRegalo is clicked.
        /// </summary>
        protected void chk_Regalo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.reglasRegalo(chk_Regalo.Checked);

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void lnkbtn_ValidarCodigoRegalo_Click(object sender, EventArgs e)
        {
            Funciones objFun = new Funciones();

            try
            {
                if (string.IsNullOrEmpty(txt_CodigoRegalo.Text.Trim()))
                {
                    txt_CodigoRegalo.Text = "";
                    txt_CodigoRegalo.Focus();
                    throw new Exception("Por favor ingrese el código de regalo obsequiado por su amigo.");
                }

                // A code containing a dash carries its own branch: the text before the first dash
                // is the code and the text after it is the branch number, and any further parts
                // are ignored. For example, 1234-7 checks code 1234 in branch 7. A non-numeric
                // branch part makes int.Parse throw FormatException, which the catch below shows.
                if(txt_CodigoRegalo.Text.Trim().Contains("-"))
                {
                    string codigoregalo = txt_CodigoRegalo.Text.Trim();
                    string[] cod = codigoregalo.Split('-');
                    codigoregalo = cod[0].ToString();
                    int cod_sucursal = int.Parse(cod[1].ToString());
                    validarCodigoRegalo1(codigoregalo, cod_sucursal);
                }

                else
                {
                    // A code without a dash takes its branch from the dropdown, so a real branch
                    // must be chosen first. The dropdown is re-enabled here because reglasRegalo
                    // disabled it when the box was ticked.
                    if(ddl_Sucursales.SelectedIndex == 0)
                    {
                       ddl_Sucursales.Enabled = true;
                       throw new Exception("Por favor Seleccione la Sucursal"); 
                    }
                   int cod_sucursal = int.Parse(ddl_Sucursales.SelectedValue.ToString());
                   validarCodigoRegalo1(txt_CodigoRegalo.Text.Trim(), cod_sucursal); 
                }


                // A gift excludes the other code types, so their session objects are dropped
                // before the gift is applied.
                Session["Cortesia"] = null;
                Session["Convenio"] = null;

                // validarCodigoRegalo1 stored the gift plan in Session["Membresia"]. Both
                // dropdowns are replaced with one fixed item each, whose values are the gift's
                // branch and plan, so later code reading SelectedValue prices and saves exactly
                // the gifted plan. Prices are computed without discount, and the start date is
                // taken from the gift.
                if(Session["Membresia"] != null)
                {
                    gim_planes_usuario obj = new gim_planes_usuario();
                    obj = (gim_planes_usuario)Session["Membresia"];
                    ddl_Sucursales.Items.Clear();
                    ddl_Planes.Items.Clear();
                    ddl_Sucursales.Items.Insert(0, new ListItem("SEDE DEL REGALO", obj.plusu_sucursal.ToString()));
                    ddl_Planes.Items.Insert(0, new ListItem("PLAN DEL REGALO", obj.plusu_codigo_plan.ToString()));
                    calcularValores(0);
                    FechaInicio = Convert.ToDateTime(obj.plusu_fecha_inicio);
                    lbl_Fecha.Text = "La fecha del regalo: " + FechaInicio.ToShortDateString();
                }
                else
                    throw new Exception("Ocurrió un error al consultar su regalo. Por favor intente nuevamente");

                // Month labels and prices are redrawn for the gift plan. The calendar stays hidden
                // because the date comes from the gift, and the next button, hidden while the box
                // was ticked, is shown again.
                cargarLabelsFecha();
                mostrarValores();

                lblMensaje.Text = objFun.Mostrar_Mensaje("El código de regalo es valido.",1);
                Mostrar_divCalendario = false;
                btn_Siguiente.Visible = true;
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFun.Mostrar_Mensaje(ex.Message, 2);
                // The branch dropdown is re-enabled only when the message matches this exact text,
                // so changing the wording above stops the re-enable.
                if(ex.Message == "Por favor Seleccione la Sucursal")
                   ddl_Sucursales.Enabled = true; 
            }
        }

        /// <summary>
        /// Unticking shows both option wrappers again, because reglasChecks hides the other wrapper
        /// while one of the two boxes is ticked. reglasConvenio then resets the rest of the form.
        /// </summary>
        protected void chk_Convenio_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!chk_Convenio.Checked)
                {
                    DivConvenio.Visible = true;
                    DivCortesiaConvenio.Visible = true;
                }

                this.reglasConvenio(chk_Convenio.Checked);

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_CortesiaConvenio_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Follows the same pattern as the agreement box: unticking restores both wrappers
                // before reglasCortesiaConvenio resets the controls and clears the code session
                // objects.
                if (!chk_CortesiaConvenio.Checked)
                {
                    DivConvenio.Visible = true;
                    DivCortesiaConvenio.Visible = true;
                }

                this.reglasCortesiaConvenio(chk_CortesiaConvenio.Checked);

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void lnk_Convenio_Click(object sender, EventArgs e)
        {
            Funciones objFun = new Funciones();

            try
            {
                if (string.IsNullOrEmpty(txt_Convenio.Text.Trim()))
                {
                    txt_Convenio.Text = "";
                    txt_Convenio.Focus();
                    throw new Exception("Por favor ingrese el código de cortesía o convenio.");
                }

                // validarCodigoCortesiaConvenio returns Cortesia or Convenio and throws for
                // anything else, so when the branches below run, tipo is always one of the two.
                string tipo = validarCodigoCortesiaConvenio(txt_Convenio.Text.Trim());

                // A courtesy replaces any gift or agreement. It locks the form to the courtesy's
                // branch and plan through one fixed item per dropdown, prices without discount,
                // and takes its start date from the courtesy.
                if (tipo == "Cortesia")
                {
                    Session["Membresia"] = null;
                    Session["Convenio"] = null;
                    if (Session["Cortesia"] != null)
                    {
                        gim_planes_usuario_especiales obj = new gim_planes_usuario_especiales();
                        obj = (gim_planes_usuario_especiales)Session["Cortesia"];
                        ddl_Sucursales.Items.Clear();
                        ddl_Planes.Items.Clear();
                        ddl_Sucursales.Items.Insert(0, new ListItem("SEDE DE LA CORTESÍA", obj.plusu_sucursal.ToString()));
                        ddl_Planes.Items.Insert(0, new ListItem("PLAN DE LA CORTESÍA", obj.plusu_codigo_plan.ToString()));
                        calcularValores(0);
                        FechaInicio = Convert.ToDateTime(obj.plusu_fecha_inicio);
                        lbl_Fecha.Text = "La fecha de la cortesía: " + FechaInicio.ToShortDateString();
                    }
                    else
                        throw new Exception("Ocurrió un error al consultar su cortesía. Por favor intente nuevamente");
                }
                else if (tipo == "Convenio")
                {
                    Session["Membresia"] = null;
                    Session["Cortesia"] = null;

                    // The current plan is remembered before cargarDatosEmpresa rebinds the plan
                    // list with the company's plans for the selected branch, using the typed code
                    // as the company NIT. A numeric plan must already be selected for this
                    // conversion to succeed.
                    int idPlan = Convert.ToInt32(ddl_Planes.SelectedValue);

                    cargarDatosEmpresa(txt_Convenio.Text);

                    // Restores the previous plan when the company list contains it. When it does
                    // not, the setter throws and the empty catch keeps the list's default
                    // selection.
                    try
                    {
                        ddl_Planes.SelectedValue = idPlan.ToString();
                    }
                    catch (Exception exP) { }

                    // Agreement pricing passes the company's subgroup to calcularValores for
                    // discounted prices. The user chooses the start date here, so it is reset to
                    // now and the calendar is shown.
                    if (Session["Convenio"] != null)
                    {
                        gim_empresasclientes obj = new gim_empresasclientes();
                        obj = (gim_empresasclientes)Session["Convenio"];
                        calcularValores(Convert.ToInt32(obj.emprcli_intsubgrupo));
                        lbl_Fecha.Text = "Seleccione Fecha";
                        FechaInicio = System.DateTime.Now;
                        Mostrar_divCalendario = true;
                    }
                    else
                        throw new Exception("Ocurrió un error al consultar su convenio. Por favor intente nuevamente");
                }

                lblMensaje.Text = objFun.Mostrar_Mensaje("El código de " + tipo + " es valido.", 1);
                cargarLabelsFecha();
                mostrarValores();
                // Only the agreement path keeps the calendar open; a courtesy has a fixed start
                // date.
                if (tipo != "Convenio") Mostrar_divCalendario = false;
                btn_Siguiente.Visible = true;
            }
            catch (Exception ex)
            {
                dLogs olog = new dLogs();
                olog.EscribirError(ex);
                lblMensaje.Text = objFun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Validates the cortesía/convenio box the same way as lnk_Convenio_Click. The difference
        /// is that an agreement here keeps the current plan list and only re-prices with the
        /// company subgroup. The calendar is hidden first and reopened only for an agreement.
        /// </summary>
        protected void lnk_CortesiaConvenio_Click(object sender, EventArgs e)
        {
            Funciones objFun = new Funciones();

            try
            {
                if (string.IsNullOrEmpty(txt_CortesiaConvenio.Text.Trim()))
                {
                    txt_CortesiaConvenio.Text = "";
                    txt_CortesiaConvenio.Focus();
                    throw new Exception("Por favor ingrese el código de cortesía o convenio.");
                }


                string tipo = validarCodigoCortesiaConvenio(txt_CortesiaConvenio.Text.Trim());
                Mostrar_divCalendario = false;

                if (tipo == "Cortesia")
                {
                    Session["Membresia"] = null;
                    Session["Convenio"] = null;
                    if (Session["Cortesia"] != null)
                    {
                        gim_planes_usuario_especiales obj = new gim_planes_usuario_especiales();
                        obj = (gim_planes_usuario_especiales)Session["Cortesia"];
                        ddl_Sucursales.Items.Clear();
                        ddl_Planes.Items.Clear();
                        ddl_Sucursales.Items.Insert(0, new ListItem("SEDE DE LA CORTESÍA", obj.plusu_sucursal.ToString()));
                        ddl_Planes.Items.Insert(0, new ListItem("PLAN DE LA CORTESÍA", obj.plusu_codigo_plan.ToString()));
                        calcularValores(0);
                        FechaInicio = Convert.ToDateTime(obj.plusu_fecha_inicio);
                        lbl_Fecha.Text = "La fecha de la cortesía: " + FechaInicio.ToShortDateString();
                    }
                    else
                        throw new Exception("Ocurrió un error al consultar su cortesía. Por favor intente nuevamente");

                }
                else if (tipo == "Convenio")
                {
                    Session["Membresia"] = null;
                    Session["Cortesia"] = null;

                    if (Session["Convenio"] != null)
                    {
                        gim_empresasclientes obj = new gim_empresasclientes();
                        obj = (gim_empresasclientes)Session["Convenio"];
                        calcularValores(Convert.ToInt32(obj.emprcli_intsubgrupo));
                        lbl_Fecha.Text = "Seleccione Fecha";
                        FechaInicio = System.DateTime.Now;
                        Mostrar_divCalendario = true;
                    }
                    else
                        throw new Exception("Ocurrió un error al consultar su convenio. Por favor intente nuevamente");
                }

                lblMensaje.Text = objFun.Mostrar_Mensaje("El código de " + tipo + " es valido.", 1);
                cargarLabelsFecha();
                mostrarValores();
                btn_Siguiente.Visible = true;
            }
            catch (Exception ex)
            {
                dLogs olog = new dLogs();
                olog.EscribirError(ex);

                lblMensaje.Text = objFun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Pago_En_Efectivo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The cash-payment toggle only reshapes the form; the code is checked later inside
                // validar.
                this.reglasPagoEnEfectivo(chk_Pago_En_Efectivo.Checked);

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Codigo_Promocional_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // validar must pass before the promotional box takes effect, so the box can be
                // ticked only once branch, plan, date and any cash or referral code are accepted.
                // On failure the box is unticked again and the message is shown.
                this.validar();

                this.reglasCodigoPromocional(chk_Codigo_Promocional.Checked);

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                chk_Codigo_Promocional.Checked = false;
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void lnkbtn_ValidarCodigoPromocional_Click(object sender, EventArgs e)
        {
            try
            {

                if (string.IsNullOrEmpty(txt_Codigo_Promocional.Text))
                {
                    txt_Codigo_Promocional.Text = "";
                    txt_Codigo_Promocional.Focus();
                    throw new Exception("Por favor ingrese el código promocional.");
                }

                this.validarCodigoPromocional(txt_Codigo_Promocional.Text.Trim());


                calcularValores(1);
                btn_Siguiente.Visible = true;
            }
            catch (Exception ex)
            {
                dLogs olog = new dLogs();
                olog.EscribirError(ex);

                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Codigo_Referido_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                // Applies the same guard to the referral box: validar must pass, otherwise the box
                // is unticked and the error shown.
                this.validar();

                this.reglasCodigoReferido(chk_Codigo_Referido.Checked);
            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                chk_Codigo_Referido.Checked = false;
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion

        #region "Funciones"

        private DataTable ConsultarInformacionPaciente(string identifi, int cdgimnasio)
        {

            DataTable dt = new DataTable();
            ClientesBll cliBll = new ClientesBll();
            dt = cliBll.consularInformacionPaciente(cdgimnasio, identifi);
            return dt;
        }

        /// <summary>
        /// Shared first step of every reglas* method, which reveals or hides the code input panels
        /// from the current checkbox states. With neither cortesía/convenio nor convenio ticked,
        /// both of their panels are hidden. A ticked one shows its panel and hides the other box's
        /// wrapper, so only one of the two can be in use.
        /// </summary>
        private void reglasChecks() {

            Boolean bRegalo = chk_Regalo.Checked;
            Boolean bCortesiaConvenio = chk_CortesiaConvenio.Checked;
            Boolean bCodigoEfectivo = chk_Pago_En_Efectivo.Checked;
            Boolean bCodigoPromocional = chk_Codigo_Promocional.Checked;
            Boolean bCodigoReferido = chk_Codigo_Referido.Checked;
            Boolean bCodigoConvenio = chk_Convenio.Checked;

            if (!(chk_CortesiaConvenio.Checked) && !chk_Convenio.Checked)
            {
               div_CortesiaConvenio.Visible = false;
               div_Convenio.Visible = false;
            }

            if (bCortesiaConvenio)
            {
                div_CortesiaConvenio.Visible = bCortesiaConvenio;
                DivConvenio.Visible = false;
            }

            if (bCodigoConvenio)
            {
                div_Convenio.Visible = bCodigoConvenio;
                DivCortesiaConvenio.Visible = false;
            }

            // The gift, promotional and referral panels simply follow their boxes; the
            // cash-payment panel is not handled here.
            div_Regalo.Visible = bRegalo;
            div_CodigoPromocional.Visible = bCodigoPromocional;
            div_CodigoReferido.Visible = bCodigoReferido;

            // Focus is requested in list order and the page keeps the last request. So with
            // several boxes ticked, the latest one in this list gets focus, for example referral
            // over promotional.
            if (bRegalo) txt_CodigoRegalo.Focus();
            if (bCodigoConvenio) txt_Convenio.Focus();
            if (bCortesiaConvenio) txt_CortesiaConvenio.Focus();
            if (bCodigoEfectivo) txt_Codigo_Pago_En_Efectivo.Focus();
            if (bCodigoPromocional) txt_Codigo_Promocional.Focus();
            if (bCodigoReferido) txt_Codigo_Referido.Focus();
        }

        /// <summary>
        /// Ticking the gift box hides the other code options and the next button, locks branch and
        /// plan, and hides the calendar, because the gift fixes all of them; the button comes back
        /// after the code is validated. Unticking drops any gift, courtesy or agreement in session,
        /// shows the current start date, and reloads branches, which also clears plans and prices.
        /// </summary>
        private void reglasRegalo(Boolean Seleccionado) {

            this.reglasChecks();
            chk_CortesiaConvenio.Visible = !Seleccionado;
            chk_Codigo_Promocional.Visible = !Seleccionado;
            chk_Codigo_Referido.Visible = !Seleccionado;
            chk_Convenio.Visible = !Seleccionado;
            btn_Siguiente.Visible = !Seleccionado;

            ddl_Planes.Enabled = !Seleccionado;
            ddl_Sucursales.Enabled = !Seleccionado;
            Mostrar_divCalendario = !Seleccionado;
            if (Seleccionado)
                lbl_Fecha.Text = "La fecha del regalo";
            else
            {
                Session["Membresia"] = null;
                Session["Cortesia"] = null;
                Session["Convenio"] = null;
                lbl_Fecha.Text = FechaInicio.ToShortDateString();
                cargarSucursales();
            }
        }

        private void reglasCortesiaConvenio(Boolean Seleccionado) {

            this.reglasChecks();
            chk_Regalo.Visible = !Seleccionado;
            chk_Codigo_Promocional.Visible = !Seleccionado;
            chk_Codigo_Referido.Visible = !Seleccionado;
            btn_Siguiente.Visible = !Seleccionado;

            // With the agreement box ticked, the dropdowns are enabled while this box is ticked,
            // because an agreement needs a branch and plan to be chosen. Otherwise they are
            // disabled while a code is pending. For example, convenio ticked with Seleccionado
            // true gives Enabled true, while convenio unticked with Seleccionado true gives
            // Enabled false.
            if(chk_Convenio.Checked)
            {
                ddl_Planes.Enabled = Seleccionado;
                ddl_Sucursales.Enabled = Seleccionado;
            }
            else
            {
               ddl_Planes.Enabled = !Seleccionado;
               ddl_Sucursales.Enabled = !Seleccionado; 
            }
            
            // Unticking clears all three code session objects and reloads branches, so no courtesy
            // or agreement prices survive.
            Mostrar_divCalendario = !Seleccionado;
            if (Seleccionado)
                lbl_Fecha.Text = "La fecha de la cortesía";
            else
            {
                Session["Membresia"] = null;
                Session["Cortesia"] = null;
                Session["Convenio"] = null;
                lbl_Fecha.Text = FechaInicio.ToShortDateString();
                cargarSucursales();
            }
        }

        private void reglasConvenio(Boolean Seleccionado) {

            this.reglasChecks();
            chk_Regalo.Visible = !Seleccionado;
            chk_Codigo_Promocional.Visible = !Seleccionado;
            chk_Codigo_Referido.Visible = !Seleccionado;
            btn_Siguiente.Visible = !Seleccionado;

            // This method is called with chk_Convenio.Checked, so both branches leave the
            // dropdowns enabled: ticked assigns Seleccionado (true), and unticked assigns
            // !Seleccionado (also true).
            if (chk_Convenio.Checked)
            {
                ddl_Planes.Enabled = Seleccionado;
                ddl_Sucursales.Enabled = Seleccionado;
            }
            else
            {
                ddl_Planes.Enabled = !Seleccionado;
                ddl_Sucursales.Enabled = !Seleccionado;
            }

            // Unticking clears the gift, courtesy and agreement session objects and reloads
            // branches, which also resets plans and prices.
            Mostrar_divCalendario = !Seleccionado;
            if (Seleccionado)
                lbl_Fecha.Text = "La fecha de la cortesía";
            else
            {
                Session["Membresia"] = null;
                Session["Cortesia"] = null;
                Session["Convenio"] = null;
                lbl_Fecha.Text = FechaInicio.ToShortDateString();
                cargarSucursales();
            }
        }

        /// <summary>
        /// Cash payment locks branch and plan and hides the calendar, because
        /// validarCodigoPagoEnEfectivo fills them from the client's current plan. Unlike the other
        /// reglas methods, it keeps the next button visible and leaves the code session objects
        /// alone on untick.
        /// </summary>
        private void reglasPagoEnEfectivo(Boolean Seleccionado)
        {
            this.reglasChecks();
            chk_Regalo.Visible = !Seleccionado;
            chk_CortesiaConvenio.Visible = !Seleccionado;
            chk_Codigo_Promocional.Visible = !Seleccionado;
            chk_Codigo_Referido.Visible = !Seleccionado;

            ddl_Planes.Enabled = !Seleccionado;
            ddl_Sucursales.Enabled = !Seleccionado;
            Mostrar_divCalendario = !Seleccionado;
            if (Seleccionado)
                lbl_Fecha.Text = "La fecha del pago en efectivo";
            else
            {
                lbl_Fecha.Text = FechaInicio.ToShortDateString();
                cargarSucursales();
            }
        }

        /// <summary>
        /// While ticked, a promotional code locks branch and plan and hides the next button and
        /// calendar.
        /// </summary>
        private void reglasCodigoPromocional(Boolean Seleccionado)
        {
            this.reglasChecks();
            chk_Regalo.Visible = !Seleccionado;
            chk_CortesiaConvenio.Visible = !Seleccionado;
            ddl_Planes.Enabled = !Seleccionado;
            ddl_Sucursales.Enabled = !Seleccionado;
            btn_Siguiente.Visible = !Seleccionado;
            Mostrar_divCalendario = !Seleccionado;
        }

        private void reglasCodigoReferido(Boolean Seleccionado) 
        {
            this.reglasChecks();
            // When the promotional box is not ticked, the referral box toggles the other options
            // and the dropdowns. When it is ticked, only the next button is set, to hidden,
            // because !chk_Codigo_Promocional.Checked is false.
            if (!chk_Codigo_Promocional.Checked)
            {
                chk_Regalo.Visible = !Seleccionado;
                chk_CortesiaConvenio.Visible = !Seleccionado;
                chk_Convenio.Visible = !Seleccionado;
                ddl_Planes.Enabled = !Seleccionado;
                ddl_Sucursales.Enabled = !Seleccionado;

            }
            else
                btn_Siguiente.Visible = !chk_Codigo_Promocional.Checked;
        }

        /// <summary>
        /// Rebuilds the form from the Plan_Seleccionado stored by btn_Siguiente_Click when the user
        /// returns to this page. A company registration reloads the company plan list and hides
        /// every code option. Otherwise, for a visitor without a client session, the saved codes
        /// are restored in order of precedence: the gift first, then cortesía/convenio, then the
        /// cash, promotional and referral codes, which can all be restored together.
        /// </summary>
        private void precargarDatos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Plan_Seleccionado"];

            if (!string.IsNullOrEmpty(objSession.EmpresaRegistro))
            {
                cargarDatosEmpresa(objSession.EmpresaRegistro);

                chk_Codigo_Promocional.Visible = false;
                chk_Codigo_Referido.Visible = false;
                chk_Regalo.Visible = false;
                chk_CortesiaConvenio.Visible = false;
                chk_Pago_En_Efectivo.Visible = false;
            }
            else
            {
                if (Session["Cliente"] == null)
                {
                    if (!string.IsNullOrEmpty(objSession.CodigoRegalo))
                    {
                        chk_Regalo.Checked = true;
                        // The reglas method runs before the text is set, because reglasChecks
                        // decides which panels are visible; the text then fills the box that was
                        // just revealed.
                        this.reglasRegalo(chk_Regalo.Checked);
                        txt_CodigoRegalo.Text = objSession.CodigoRegalo;
                    }
                    else if (!string.IsNullOrEmpty(objSession.CodigoCortConv))
                    {
                        chk_CortesiaConvenio.Checked = true;
                        this.reglasCortesiaConvenio(chk_CortesiaConvenio.Checked);
                        txt_CortesiaConvenio.Text = objSession.CodigoCortConv;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(objSession.CodigoEfectivo))
                        {
                            chk_Pago_En_Efectivo.Checked = true;
                            this.reglasPagoEnEfectivo(chk_Pago_En_Efectivo.Checked);
                            txt_Codigo_Pago_En_Efectivo.Text = objSession.CodigoEfectivo;
                        }

                        if (!string.IsNullOrEmpty(objSession.CodigoPromocional))
                        {
                            chk_Codigo_Promocional.Checked = true;
                            this.reglasCodigoPromocional(chk_Codigo_Promocional.Checked);
                            txt_Codigo_Promocional.Text = objSession.CodigoPromocional;
                        }

                        if (!string.IsNullOrEmpty(objSession.CodigoReferido))
                        {
                            chk_Codigo_Referido.Checked = true;
                            this.reglasCodigoReferido(chk_Codigo_Referido.Checked);
                            txt_Codigo_Referido.Text = objSession.CodigoReferido;
                        }
                    }

                }
               

                // Date, branch and plans are restored for every non-company return, whether logged
                // in or not. The branch must be selected before cargarPlanes, because that method
                // binds the plans of ddl_Sucursales.SelectedValue.
                lbl_Fecha.Text = objSession.FechaInicio.ToShortDateString();
                FechaInicio =objSession.FechaInicio;

                ddl_Planes.Items.Clear();
                ddl_Sucursales.SelectedValue = objSession.IdSucursal.ToString();
                cargarPlanes();
                cargarLabelsFecha();
            }
        }

        /// <summary>
        /// Loads the plans configured for a company, looked up by NIT within the current gym. A
        /// missing company stops the flow with an exception. With a branch chosen, the list is
        /// bound to the company's plans for that branch and an empty result throws. Without one,
        /// the list holds only the SELECCIONE SEDE placeholder, which calcularValores treats as no
        /// plan chosen.
        /// </summary>
        private void cargarDatosEmpresa(string IdEmpresa)
        {
            EmpresasClientesBll objBllEmpresasClientes = new EmpresasClientesBll(this.cdgimnasio);
            gim_empresasclientes objempresa = new gim_empresasclientes();
            objempresa = objBllEmpresasClientes.getEmpresaByNit(IdEmpresa, this.cdgimnasio);


            if (objempresa == null) throw new Exception("No existe la empresa por la cual intentas registrarte. Por favor verifica en link e intenta nuevamente. Si el problema persiste contacta tu gimnasio.");

            PlanesBll objBlPlanes = new PlanesBll();
            gim_planes objPlanes = new gim_planes();
            PlanesEmpresasClientesBll objBllPlanesEmp = new PlanesEmpresasClientesBll(this.cdgimnasio);
            gim_empresasclientes_DetallePlanes objDetalle = new gim_empresasclientes_DetallePlanes();

            ddl_Planes.Items.Clear();

            if (ddl_Sucursales.SelectedIndex != 0)
            {
                ddl_Planes.DataSource = objBllPlanesEmp.GetPlanEmpresaCliByIdPlan(IdEmpresa, this.cdgimnasio, Convert.ToInt32(ddl_Sucursales.SelectedValue));
                ddl_Planes.DataTextField = "pla_descripc";
                ddl_Planes.DataValueField = "pla_codigo";
                ddl_Planes.DataBind();
                if (ddl_Planes.Items.Count == 0) throw new Exception("La empresa no tiene configurados los planes.");
            }
            else
            {
                // Items.Insert with text only gives the item a value equal to its text. So this
                // placeholder is found by FindByText, and its value is not a number.
                ddl_Planes.Items.Insert(0, "SELECCIONE SEDE");
            }
        }

        /// <summary>
        /// Fills the date label and the monthly or annual wording for the selected plan. The next
        /// charge date is computed from the start date, and the month span between them picks the
        /// wording. Throws when the selected plan is not found.
        /// </summary>
        private void cargarLabelsFecha()
        {
            Funciones objFun = new Funciones();

            gim_planes objPlanes = new gim_planes();
            PlanesBll objBllPlanes = new PlanesBll();
            objPlanes = objBllPlanes.GetPlanByIdPlan(Convert.ToInt32(ddl_Planes.SelectedValue),this.cdgimnasio);

            if (objPlanes == null) throw new Exception("No se encontró el plan, no se puede continuar con el proceso.");

            DatosPago datosPago = new DatosPago();

            // Captured before the pre-opening branch may reset FechaInicio, so the month count
            // below uses the start date that was in effect on entry.
            DateTime oFechaInicio = FechaInicio;

            DateTime oFechaInicioCobro = datosPago.calcularFechaSiguienteCobro(
                FechaInicio,
                System.Convert.ToInt32(objPlanes.pla_cantidad),
                objPlanes.pla_tipo,
                objPlanes.pla_tipoMensualidad);

            // Pre-opening branches start on opening day: the calendar is hidden, a fixed text
            // replaces the date, and the stored start is set to now. Otherwise the start date is
            // shown with dashes instead of slashes.
            if(objFun.sucursalEnPreapertura(Convert.ToInt32(ddl_Sucursales.SelectedValue),this.cdgimnasio))
            {
                div_Calendario.Visible = false;
                lbl_Fecha.Text = "La fecha de apertura del GYM";
                FechaInicio = DateTime.Now;
            }
            else
                lbl_Fecha.Text = oFechaInicio.ToShortDateString().Replace("/","-");

                // Uses the same rounding as calcularFecha: days divided by 31, then rounded. For
                // example, 31 days gives 1 (mensual), 92 days gives 2.97 and so 3 (mensual), 365
                // days gives 12 (anual), and 730 days gives 23.55 and so 24 (anual). A span that
                // rounds to 0 matches no case and leaves the labels unchanged.
                int mesesRestantes = Convert.ToInt32((oFechaInicioCobro - oFechaInicio).TotalDays/31);
                if (mesesRestantes == 1)
                {
                    if (Request.QueryString["IdEmpresa"] != null)
                    {
                        // For company registrations, the charge message names the month of the
                        // next charge using MMMM, the full month name in the current culture, and
                        // the initial-charge label is hidden.
                        lbl_MensajeCobro.Text = "Posteriormente, cada mes a partir del mes de " + oFechaInicioCobro.ToString("MMMM") + " se debitará mes a mes el valor de";
                        lbl_MensajeCobroInicial.Visible = false;
                    }

                    lbl_TipoPlan.Text = "mensual";
                    lbl_TipoPlan1.Text = "mensual";
                }
                else if (mesesRestantes >= 2 && mesesRestantes <= 11)
                {
                    if (Request.QueryString["IdEmpresa"] != null)
                    {
                        lbl_MensajeCobro.Text = "Posteriormente, cada mes a partir del mes de " + oFechaInicioCobro.ToString("MMMM") + " se debitará mes a mes el valor de";
                        lbl_MensajeCobroInicial.Visible = false;
                    }

                    lbl_TipoPlan.Text = "mensual";
                    lbl_TipoPlan1.Text = "mensual";
                }
                else if(mesesRestantes == 12)
                {
                    if (Request.QueryString["IdEmpresa"] != null)
                    {
                        lbl_MensajeCobro.Text = "Posteriormente, cada cada 12 meses, a partir del mes de " + oFechaInicioCobro.ToString("MMMM") + " se debitará mes a mes el valor de";
                        lbl_MensajeCobroInicial.Visible = false;
                    }
                    else
                        lbl_MensajeCobro.Text = "Posteriormente, cada 12 meses, a partir de la fecha de inicio";

                    lbl_TipoPlan.Text = "anual";
                    lbl_TipoPlan1.Text = "anual";
                }
                else if (mesesRestantes > 12)
                {
                    if (Request.QueryString["IdEmpresa"] != null)
                    {
                        lbl_MensajeCobro.Text = "Posteriormente, cada 12 meses, a partir del mes de " + oFechaInicioCobro.ToString("MMMM") + " se debitará mes a mes el valor de";
                        lbl_MensajeCobroInicial.Visible = false;
                    }
                    else
                        lbl_MensajeCobro.Text = "Posteriormente, cada 12 meses, a partir de la fecha de inicio";

                    lbl_TipoPlan.Text = "anual";
                    lbl_TipoPlan1.Text = "anual";
                }

        }

        /// <summary>
        /// Shows index 1 as the plan value and index 3 as the inscription value, with their sum as
        /// the total; entries 0 and 2 are not displayed. N0 formats with no decimals and the
        /// culture's group separator. When no list is in session, the labels keep their current
        /// text.
        /// </summary>
        private void mostrarValores()
        {
            List<decimal> lstValores = new List<decimal>();
            lstValores = (List<decimal>)Session["ListaValores"];

            if (lstValores != null)
            {
                lblValorPlan.Text = lstValores[1].ToString("N0");
                lblDetalleValorPlan.Text = lstValores[1].ToString("N0");
                lblDetalle2ValorPlan.Text = lstValores[1].ToString("N0");
                lblDetalle3ValorPlan.Text = lstValores[1].ToString("N0");
                lblValorInscripcion.Text = lstValores[3].ToString("N0");
                lblDetalleValorInscripcion.Text = lstValores[3].ToString("N0");
                lblTotal.Text = (lstValores[1] + lstValores[3]).ToString("N0");
            }
        }

        /// <summary>
        /// Zeroes the stored list in place and writes it back, so the labels read 0 instead of a
        /// previous plan's prices. Nothing happens when no list is stored.
        /// </summary>
        private void limpiarValores()
        {
            List<decimal> lstValores = new List<decimal>();
            lstValores = (List<decimal>)Session["ListaValores"];

            if (lstValores != null)
            {
                for (int i = 0; i < lstValores.Count; i++)
                {
                    lstValores[i] = 0;
                }

                Session["ListaValores"] = lstValores;
                mostrarValores();
            }
        }

        /// <summary>
        /// Rebinds the branches through llenarDDL, which returns the dropdown to use. A count of 1
        /// means only the index-0 placeholder is present, so the gym has no branches and the flow
        /// stops. Prices are zeroed, the date panel is hidden and the plan list is reset to the
        /// placeholder, so a plan can be priced only after a branch is chosen again.
        /// </summary>
        private void cargarSucursales()
        {
            SucursalesBll objBLLSucursal = new SucursalesBll();
            ddl_Sucursales = (objBLLSucursal.llenarDDL(ddl_Sucursales,this.cdgimnasio));
            if (ddl_Sucursales.Items.Count == 1) throw new Exception("El gimnasio no tiene configuradas las sucursales.");
            limpiarValores();
            div_Fecha.Visible = false;
            ddl_Planes.Items.Clear();
            ddl_Planes.Items.Insert(0, "SELECCIONE SEDE");
            btn_Siguiente.Visible = true;
        }
        
        /// <summary>
        /// Binds the plan list for the chosen branch and prices the default selection. With the
        /// agreement box ticked, the company plans for the typed code are used. Otherwise, a
        /// visitor without a session and without Rn gets the
        /// ListaDePlanesWebPorSucursalByGymClientNew list. A logged-in client gets the Old list
        /// when GetHistorialPlanesApi returns any history, and the New list when it returns none.
        /// </summary>
        private void cargarPlanes()
        {
            Funciones objFun = new Funciones();
            ObjSession objSession = new ObjSession();
            if (ddl_Sucursales.SelectedIndex != 0)
            {
                if (chk_Convenio.Checked)
                {
                    cargarDatosEmpresa(txt_Convenio.Text);
                }
                else
                {
                    PlanesBll objBLLPlanes = new PlanesBll();
                    gim_planes objPlanes = new gim_planes();

                    if (Session["Cliente"] == null && Request.QueryString["Rn"] == null)
                    {
                        ddl_Planes.Items.Clear();

                        PlanesSucursalBll objBLLPlanSucursal = new PlanesSucursalBll(this.cdgimnasio);

                            ddl_Planes.DataSource = objBLLPlanSucursal.ListaDePlanesWebPorSucursalByGymClientNew(
                                    Convert.ToInt32(ddl_Sucursales.SelectedValue),
                                    this.cdgimnasio);
                                ddl_Planes.DataTextField = "pla_descripc";
                                ddl_Planes.DataValueField = "pla_codigo";
                                ddl_Planes.DataBind();
                    }
                    else
                    {
                        if (Session["Cliente"] != null)
                        {
                            objSession = (ObjSession)Session["Cliente"];
                            PlanesUsuarioBll objBLLPlanUsuario = new PlanesUsuarioBll();
                            List<global::NorriVo.Core.Entidades.PlanUserHistory> historialPlanes = new List<global::NorriVo.Core.Entidades.PlanUserHistory>();
                            historialPlanes = objBLLPlanUsuario.GetHistorialPlanesApi(objSession.IdentificacionUsuario, objSession.cdgimnasio);

                            PlanesSucursalBll objBLLPlanSucursal = new PlanesSucursalBll(this.cdgimnasio);
                            if (historialPlanes.Count > 0)
                            {
                                ddl_Planes.Items.Clear();
                                ddl_Planes.DataSource = objBLLPlanSucursal.ListaDePlanesWebPorSucursalByGymClientOld(
                                    Convert.ToInt32(ddl_Sucursales.SelectedValue),
                                    this.cdgimnasio);
                                ddl_Planes.DataTextField = "pla_descripc";
                                ddl_Planes.DataValueField = "pla_codigo";
                                ddl_Planes.DataBind();
                            }
                            else
                            {
                                ddl_Planes.Items.Clear();

                                ddl_Planes.DataSource = objBLLPlanSucursal.ListaDePlanesWebPorSucursalByGymClientNew(
                                    Convert.ToInt32(ddl_Sucursales.SelectedValue),
                                    this.cdgimnasio);
                                ddl_Planes.DataTextField = "pla_descripc";
                                ddl_Planes.DataValueField = "pla_codigo";
                                ddl_Planes.DataBind();
                            }

                        }
                    }
                }

                // An empty plan list stops the flow; this also covers a company with no plans for
                // the branch.
                if (ddl_Planes.Items.Count == 0) throw new Exception("El gimnasio no tiene configurados los planes.");
                // Controls the start-date display. Pre-opening fixes the start to now and hides
                // the calendar, and Session["PacienteRiesgo"] hides the date panel. Otherwise the
                // calendar and date panel are shown with the current start.
                if (ddl_Sucursales.SelectedIndex != 0)
                {
                    if (objFun.sucursalEnPreapertura(Convert.ToInt32(ddl_Sucursales.SelectedValue), this.cdgimnasio))
                    {
                        div_Calendario.Visible = false;
                        lbl_Fecha.Text = "La fecha de apertura del GYM";
                        FechaInicio = DateTime.Now;
                    }
                    else
                    {
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]))
                        {
                            div_Fecha.Visible = false;
                        }
                        else
                        {
                        div_Calendario.Visible = true;
                        div_Fecha.Visible = true;
                        lbl_Fecha.Text = FechaInicio.ToShortDateString();
                        }
                            
                    }
                }

                // objSession holds the client only when the logged-in branch above loaded it. With
                // an identification, the client's subgroup decides between undiscounted (0) and
                // discounted prices. With no identification, or with the agreement box ticked,
                // undiscounted prices are used here.
                if (!chk_Convenio.Checked && objSession != null)
                {
                    if (objSession.IdentificacionUsuario != null)
                    {
                        ClientesBll objBll = new ClientesBll();
                        gim_clientes objCliente = new gim_clientes();
                        objCliente = objBll.GetClienteByIdentificacionYGym(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                        if (objCliente != null && objCliente.cli_intcodigo_subgrupo == null)
                        {
                            calcularValores(0);
                        }
                        else
                        {
                            calcularValores(objCliente.cli_intcodigo_subgrupo);
                        }
                    }
                    else
                    {
                        calcularValores(0);
                    }
                }
                else
                {
                    calcularValores(0);
                }
                
                
            }
        }

        /// <summary>
        /// Computes the four-value price list for the selected branch and plan and stores it in
        /// Session["ListaValores"]. IdSubgrupo 0 requests plain prices; any other value requests
        /// discounted prices for that subgroup, including null, which compares unequal to 0. A
        /// client whose last plan has a non-zero invoice number is instead priced as a renewal
        /// through crearSessionPagoTraslado.
        /// </summary>
        private void calcularValores(int? IdSubgrupo)
        {
            string IdentificacionUsuario = "";
            PlanesUsuarioBll objPlanesUsuarioBll = new PlanesUsuarioBll();
            gim_planes_usuario objUltimoPlan = new gim_planes_usuario();

            ObjSession objSession = new ObjSession();
            if (Session["Cliente"] != null) objSession = (ObjSession)Session["Cliente"];

            // Decides whose last plan counts. A logged-in client with the cedreg query value
            // (buying for another person) uses that identification. Otherwise the client's own
            // last plan is read, but only when terminoRegistro reports the registration complete.
            if(objSession.IdentificacionUsuario != null)
            {
                if (Request.QueryString["cedreg"] != null)
                {
                    IdentificacionUsuario = Request.QueryString["cedreg"].ToString().Trim();
                    string CorreoRegalo = "";
                    CorreoRegalo = Request.QueryString["mailregalo"].ToString();
                    objUltimoPlan = objPlanesUsuarioBll.GetUltimoPlanDelCliente(IdentificacionUsuario, objSession.cdgimnasio);
                }
                else
                {
                    if(objSession.terminoRegistro(objSession.CorreoUsuario,objSession.cdgimnasio))
                    {
                        objUltimoPlan = objPlanesUsuarioBll.GetUltimoPlanDelCliente(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                    }
                }
            }

            // objUltimoPlan starts as a new instance, so the no-previous-plan branch further down
            // runs only when a lookup above ran and returned null.
            if (objUltimoPlan != null)
            {
                // A non-zero plusu_numero_fact sends pricing to crearSessionPagoTraslado, which
                // also replaces Plan_Seleccionado and the start date.
                if (objUltimoPlan.plusu_numero_fact != 0)
                    crearSessionPagoTraslado(IdSubgrupo);
                else
                {
                    // A gift or courtesy needs its fixed branch item. Cash payment skips this
                    // check because its branch comes from validarCodigoPagoEnEfectivo.
                    if (!chk_Pago_En_Efectivo.Checked)
                    {
                        if(Session["Membresia"] != null || Session["Cortesia"] != null)
                        {
                            if (ddl_Sucursales.Items.Count == 0) throw new Exception("No hay sede seleccionada, no se puede continuar");
                        }
                    }

                    if (ddl_Planes.Items.Count == 0) throw new Exception("No hay plan seleccionado, no se puede continuar");

                    ListItem objLI = new ListItem();
                    // The SELECCIONE SEDE placeholder means no real plan is listed. Its value is
                    // text, so checking for it here keeps the conversion below from reaching a
                    // non-numeric value.
                    objLI = ddl_Planes.Items.FindByText("SELECCIONE SEDE");
                    if (objLI != null) throw new Exception("No hay plan seleccionado, no se puede continuar");

                    int codigoPlan = Convert.ToInt32(ddl_Planes.SelectedValue);
                    // The local cdgimnasio holds the selected branch value and shadows the
                    // property, while this.cdgimnasio is still the gym id; both are passed to the
                    // DatosPago price calls.
                    int cdgimnasio = Convert.ToInt32(ddl_Sucursales.SelectedValue);

                    gim_planes objPlanes = new gim_planes();
                    PlanesBll objBllPlanes = new PlanesBll();
                    objPlanes = objBllPlanes.GetPlanByIdPlan(codigoPlan, this.cdgimnasio);
                    if (objPlanes == null) throw new Exception("No se encontró el plan.");

                    // Single-entry (T) plans show the ticket panel instead of the payment panel.
                    // The gift and courtesy boxes are hidden and disabled for them only when no
                    // gift, courtesy, agreement, saved selection or company link is active, so an
                    // active code is never hidden here.
                    Boolean EntradaUnica = (objPlanes.pla_tipo == "T") ? true : false;
                    divInformacionPago.Visible = EntradaUnica ? false : true;
                    divInfoTiquetera.Visible = EntradaUnica ? true : false;

                    if (!chk_Regalo.Checked && !chk_CortesiaConvenio.Checked && Session["Plan_Seleccionado"] == null && Request.QueryString["IdEmpresa"] == null && !chk_Convenio.Checked)
                    {
                        chk_Regalo.Visible = !EntradaUnica;
                        chk_Regalo.Enabled = !EntradaUnica;
                        chk_CortesiaConvenio.Visible = !EntradaUnica;
                        chk_CortesiaConvenio.Enabled = !EntradaUnica;
                    }

                    List<decimal> lstValores = new List<decimal>();
                    DatosPago datosPago = new DatosPago();

                    // The last argument passes the previous plan's client identification to the
                    // price calculation; the no-previous-plan branch passes "0" instead.
                    if (IdSubgrupo == 0)
                        lstValores = datosPago.calcularValores(objPlanes.pla_codigo, cdgimnasio, Convert.ToInt32(objPlanes.pla_planinscripcion), this.cdgimnasio, objUltimoPlan.plusu_identifi_cliente);
                    else
                        lstValores = datosPago.calcularValoresConDescuento(codigoPlan, cdgimnasio, Convert.ToInt32(objPlanes.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, objUltimoPlan.plusu_identifi_cliente);

                    if (lstValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");

                    // No inscription is charged for T plans or for clients whose current state is
                    // PLAN VIGENTE or PLAN VENCIDO CON DIAS DE GRACIA, so the inscription pair is
                    // zeroed before the list is stored.
                    if (!cobrarIncripcion(objPlanes.pla_tipo))
                    {
                        lstValores[2] = 0;
                        lstValores[3] = 0;
                    }

                    Session["ListaValores"] = lstValores;

                    cargarLabelsFecha();
                    mostrarValores();
                }
            }
            else
            {

                if (!chk_Pago_En_Efectivo.Checked)
                {
                    if(Session["Membresia"] != null || Session["Cortesia"] != null)
                    {
                        if (ddl_Sucursales.Items.Count == 0) throw new Exception("No hay sede seleccionada, no se puede continuar");
                    }
                }
                if (ddl_Planes.Items.Count == 0) throw new Exception("No hay plan seleccionado, no se puede continuar");

                ListItem objLI = new ListItem();
                objLI = ddl_Planes.Items.FindByText("SELECCIONE SEDE");
                if (objLI != null) throw new Exception("No hay plan seleccionado, no se puede continuar");

                int codigoPlan = Convert.ToInt32(ddl_Planes.SelectedValue);
                int cdgimnasio = Convert.ToInt32(ddl_Sucursales.SelectedValue);

                gim_planes objPlanes = new gim_planes();
                PlanesBll objBllPlanes = new PlanesBll();
                objPlanes = objBllPlanes.GetPlanByIdPlan(codigoPlan,this.cdgimnasio);
                if (objPlanes == null) throw new Exception("No se encontró el plan.");

                Boolean EntradaUnica = (objPlanes.pla_tipo == "T")? true: false;
                divInformacionPago.Visible = EntradaUnica? false: true;
                divInfoTiquetera.Visible = EntradaUnica? true : false;

                if (!chk_Regalo.Checked && !chk_CortesiaConvenio.Checked && Session["Plan_Seleccionado"] == null && Request.QueryString["IdEmpresa"] == null)
                {
                    chk_Regalo.Visible = !EntradaUnica;
                    chk_Regalo.Enabled = !EntradaUnica;
                    chk_CortesiaConvenio.Visible = !EntradaUnica;
                    chk_CortesiaConvenio.Enabled = !EntradaUnica;
                }

                List<decimal> lstValores = new List<decimal>();
                DatosPago datosPago = new DatosPago();
                if (IdSubgrupo == 0)
                    lstValores = datosPago.calcularValores(objPlanes.pla_codigo, cdgimnasio, Convert.ToInt32(objPlanes.pla_planinscripcion), this.cdgimnasio, "0");
                else
                    lstValores = datosPago.calcularValoresConDescuento(codigoPlan,cdgimnasio, Convert.ToInt32(objPlanes.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, "0");

                if (lstValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                if (!cobrarIncripcion(objPlanes.pla_tipo))
                {
                    lstValores[2] = 0;
                    lstValores[3] = 0;
                }

                Session["ListaValores"] = lstValores;

                // For a client without a previous plan, a start date left in the past is moved to
                // now and the calendar is shown, so that validar's window of today to one month
                // ahead can be met.
                if (FechaInicio < DateTime.Now.Date)
                {
                    FechaInicio = DateTime.Now;
                    div_Calendario.Visible = true;
                }
                cargarLabelsFecha();
                mostrarValores();
            }
            
        }

        /// <summary>
        /// Decides whether an inscription fee applies; single-entry plans never pay it. For a
        /// logged-in client, the state is read for the gift recipient when
        /// Session["RegalarMembresia"] is set, otherwise for the client, and an active plan or one
        /// in grace days is exempt. Visitors without a session always pay it.
        /// </summary>
        private Boolean cobrarIncripcion(string TipoPlan)
        {
            Funciones objFun = new Funciones();
            ObjSession objSession = new ObjSession();

            if (TipoPlan == "T") return false;
            else
            {
                if (Session["Cliente"] != null)
                {
                    objSession = (ObjSession)Session["Cliente"];
                    string estadoActual = "";
                    if (Session["RegalarMembresia"] != null)
                    {
                        ObjSession objMembresia = new ObjSession();
                        objMembresia = (ObjSession)Session["RegalarMembresia"];
                        estadoActual = objFun.consultarEstadoActual(objMembresia.IdentificacionMembresia, objMembresia.cdgimnasio);
                    }
                    else
                        estadoActual = objFun.consultarEstadoActual(objSession.IdentificacionUsuario, objSession.cdgimnasio);

                    if (estadoActual == "PLAN VIGENTE" || estadoActual == "PLAN VENCIDO CON DIAS DE GRACIA") return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gatekeeper used before saving and before the promotional or referral boxes take effect;
        /// it throws a user-facing message on the first broken rule. A gift or courtesy needs its
        /// fixed branch item. Otherwise a real branch is required unless paying in cash, and a plan
        /// list must exist.
        /// </summary>
        private void validar()
        {
            ObjSession objSession = new ObjSession();

            if (Session["Membresia"] != null || Session["Cortesia"] != null)
            {
                if (ddl_Sucursales.Items.Count == 0) throw new Exception("No hay sede seleccionada, no se puede continuar");
            }
            else
            {
                if (!chk_Pago_En_Efectivo.Checked)
                {
                    if (ddl_Sucursales.SelectedIndex == 0)
                    {
                        ddl_Sucursales.Focus();
                        throw new Exception("Por favor selecciona la sede.");
                    }
                }
            }
            
            PlanesUsuarioBll objBLLPlanesUsuario = new PlanesUsuarioBll();

            if (ddl_Planes.Items.Count == 0) throw new Exception("No hay plan seleccionado, no se puede continuar");

            // A ticked cash box needs a code. validarCodigoPagoEnEfectivo both checks the code and
            // rewrites branch, plan, prices and start date from the client's current plan.
            if (chk_Pago_En_Efectivo.Checked)
            {
                if (string.IsNullOrEmpty(txt_Codigo_Pago_En_Efectivo.Text.Trim()))
                {
                    txt_Codigo_Pago_En_Efectivo.Text = "";
                    txt_Codigo_Pago_En_Efectivo.Focus();
                    throw new Exception("Por favor ingrese el código del pago en efectivo.");
                }

                this.validarCodigoPagoEnEfectivo(txt_Codigo_Pago_En_Efectivo.Text.Trim());
            }

            // The referral code is checked only while its panel is visible, so a ticked box whose
            // panel reglasChecks hid is skipped.
            if (chk_Codigo_Referido.Checked && div_CodigoReferido.Visible)
            {
                if (string.IsNullOrEmpty(txt_Codigo_Referido.Text))
                {
                    txt_Codigo_Referido.Text = "";
                    txt_Codigo_Referido.Focus();
                    throw new Exception("Por favor ingrese el código de referido.");
                }

                this.validarCodigoReferido(txt_Codigo_Referido.Text.Trim());
            }

            // Round-tripping through yyyy-MM-dd drops the time of day, so only calendar days are
            // compared.
            DateTime fechaInicio = Convert.ToDateTime(FechaInicio.ToString("yyyy-MM-dd"));
            DateTime fechaHoy = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));

            gim_planes_usuario objUltimoPlan = new gim_planes_usuario();
            if (objSession.IdentificacionUsuario != null)
            {
                if (objSession.terminoRegistro(objSession.CorreoUsuario, objSession.cdgimnasio))
                {
                    objUltimoPlan = objBLLPlanesUsuario.GetUltimoPlanDelCliente(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                }
            }

            // Enforces the start-date window for new purchases: not before today and not after the
            // same day next month. AddMonths clamps to the month's last day, so from the 31st into
            // a 30-day month the limit is the 30th. Cash, gift and courtesy purchases skip the
            // check, as does a previous plan with a non-zero invoice number. The gym id is
            // appended to the message text.
            if (!chk_Pago_En_Efectivo.Checked)
            {
                if (Session["Membresia"] == null && Session["Cortesia"] == null)
                {
                    if(objUltimoPlan == null)
                    {
                        if (fechaInicio < (fechaHoy))
                            throw new Exception("Por favor seleccione una fecha mayor o igual a la de hoy." + this.cdgimnasio);
                        else if (fechaInicio > fechaHoy.AddMonths(1))
                            throw new Exception("Solo se permite posponer su inicio máximo un mes a partir de hoy." + this.cdgimnasio);
                    }
                    else
                    {
                        if(objUltimoPlan.plusu_numero_fact == 0)
                        {
                            if (fechaInicio < (fechaHoy))
                                throw new Exception("Por favor seleccione una fecha mayor o igual a la de hoy." + this.cdgimnasio);
                            else if (fechaInicio > fechaHoy.AddMonths(1))
                                throw new Exception("Solo se permite posponer su inicio máximo un mes a partir de hoy." + this.cdgimnasio);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks a gift code against the invoice numbers of gifted plans in the given branch, and
        /// stores the plan in Session["Membresia"]. The code must be numeric. A logged-in client
        /// may use only a gift whose plan belongs to their own identification, compared after
        /// trimming. Any failure clears and refocuses the box before rethrowing, so the caller
        /// shows the message.
        /// </summary>
        private void validarCodigoRegalo1(string codigo, int cod_sucursal)
        {
            Funciones fun = new Funciones();
            ObjSession objSession = new ObjSession();

            try
            {
                if (!fun.IsNumeric(codigo)) throw new Exception("El código ingresado no es válido. Por favor verifique.");

                PlanesUsuarioBll objPlanUsuario = new PlanesUsuarioBll();
                gim_planes_usuario objPlanRegalo = new gim_planes_usuario();
                objPlanRegalo = objPlanUsuario.GetPlanByNumFacturaRegalo(Convert.ToInt32(codigo),this.cdgimnasio, cod_sucursal);

                if (objPlanRegalo == null) throw new Exception("El código ingresado no es válido. Por favor verifique.");

                if (Session["Cliente"] != null)
                {
                    objSession = (ObjSession)Session["Cliente"];
                    gim_clientes objCliente = new gim_clientes();
                    ClientesBll objBLLCliente = new ClientesBll();
                    objCliente = objBLLCliente.GetClienteByIdentificacionYGym(objPlanRegalo.plusu_identifi_cliente, objSession.cdgimnasio);
                    if (objCliente == null || objCliente.cli_identifi.Trim() != objPlanRegalo.plusu_identifi_cliente.Trim())
                        throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
                }

                Session["Membresia"] = objPlanRegalo;
            }
            catch (Exception ex)
            {
                txt_CodigoRegalo.Text = "";
                txt_CodigoRegalo.Focus();
                throw ex;
            }
        }

        private void validarCodigoRegalo(string codigo)
        {
            Funciones fun = new Funciones();
            ObjSession objSession = new ObjSession();

            try
            {
                if (!fun.IsNumeric(codigo)) throw new Exception("El código ingresado no es válido. Por favor verifique.");

                PlanesUsuarioBll objPlanUsuario = new PlanesUsuarioBll();
                gim_planes_usuario objPlanRegalo = new gim_planes_usuario();
                objPlanRegalo = objPlanUsuario.GetPlanByNumFactura(Convert.ToInt32(codigo), this.cdgimnasio);

                if (objPlanRegalo == null) throw new Exception("El código ingresado no es válido. Por favor verifique.");

                if (Session["Cliente"] != null)
                {
                    objSession = (ObjSession)Session["Cliente"];
                    gim_clientes objCliente = new gim_clientes();
                    ClientesBll objBLLCliente = new ClientesBll();
                    objCliente = objBLLCliente.GetClienteByIdentificacionYGym(objPlanRegalo.plusu_identifi_cliente, objSession.cdgimnasio);
                    if (objCliente == null || objCliente.cli_identifi.Trim() != objPlanRegalo.plusu_identifi_cliente.Trim())
                        throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
                }

                Session["Membresia"] = objPlanRegalo;
            }
            catch (Exception ex)
            {
                txt_CodigoRegalo.Text = "";
                txt_CodigoRegalo.Focus();
                throw ex;
            }
        }

        /// <summary>
        /// Resolves a code as a courtesy first, then as an agreement. A numeric code is looked up
        /// as a courtesy invoice number (parsed as Int64); if found and, for a logged-in client,
        /// owned by them, it goes to Session["Cortesia"]. Any code not resolved that way is looked
        /// up as a company NIT, and a company with emprcli_bitconvenio set goes to
        /// Session["Convenio"]. For example, a numeric code that is both a courtesy invoice and a
        /// NIT resolves as Cortesia.
        /// </summary>
        private string validarCodigoCortesiaConvenio(string codigo)
        {
            Funciones fun = new Funciones();
            ObjSession objSession = new ObjSession();

            try
            {
                if (fun.IsNumeric(codigo))
                {
                    PlanesUsuarioEspecialBll objPlanUsuario = new PlanesUsuarioEspecialBll(this.cdgimnasio);
                    gim_planes_usuario_especiales objPlanCortesia = new gim_planes_usuario_especiales();
                    objPlanCortesia = objPlanUsuario.GetPlanByNumFactura(Convert.ToInt64(codigo),this.cdgimnasio);
                    if (objPlanCortesia != null)
                    {
                        if (Session["Cliente"] != null)
                        {
                            objSession = (ObjSession)Session["Cliente"];
                            gim_clientes objCliente = new gim_clientes();
                            ClientesBll objBLLCliente = new ClientesBll();
                            objCliente = objBLLCliente.GetClienteByIdentificacionYGym(objPlanCortesia.plusu_identifi_cliente, objSession.cdgimnasio);
                            if (objCliente == null || objCliente.cli_identifi.Trim() != objPlanCortesia.plusu_identifi_cliente.Trim())
                                throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
                        }

                        Session["Cortesia"] = objPlanCortesia;
                        return "Cortesia";
                    }
                }

                EmpresasClientesBll objEmpClientesBLL = new EmpresasClientesBll(this.cdgimnasio);
                gim_empresasclientes objEmpConvenio = new gim_empresasclientes();
                objEmpConvenio = objEmpClientesBLL.getEmpresaByNit(codigo, this.cdgimnasio);

                if (objEmpConvenio != null)
                {
                    if (Convert.ToBoolean(objEmpConvenio.emprcli_bitconvenio))
                    {
                        Session["Convenio"] = objEmpConvenio;
                        return "Convenio";
                    }
                }


                // Reached when neither lookup matched, or when the company found has no agreement
                // flag.
                throw new Exception("El código ingresado no es válido. Por favor verifique.");
            }
            catch (Exception ex)
            {
                txt_CortesiaConvenio.Text = "";
                txt_CortesiaConvenio.Focus();
                throw ex;
            }
        }

        /// <summary>
        /// Checks a cash-payment code against the client records. A code already marked used
        /// (cli_bit_UsoCodPagoLocal) is rejected, and a logged-in client must be its owner. The
        /// client's current plan then fixes branch and plan as single dropdown items, prices are
        /// computed without discount, and the start date comes from that plan.
        /// </summary>
        private void validarCodigoPagoEnEfectivo(string codigo)
        {
            ObjSession objSession = new ObjSession();

            try
            {
                gim_clientes objCliente = new gim_clientes();
                ClientesBll objBLLCliente = new ClientesBll();
                objCliente = objBLLCliente.GetClienteByCodigoPagoEfectivo(codigo,this.cdgimnasio);

                if (objCliente == null) throw new Exception("El código ingresado no es válido.");

                if (objCliente.cli_bit_UsoCodPagoLocal == true) throw new Exception("El código ingresado ya fue utilizado. Lo invitamos a loguearse.");

                if (Session["Cliente"] != null)
                {
                    objSession = (ObjSession)Session["Cliente"];
                    if (objCliente.cli_identifi.Trim() != objSession.IdentificacionUsuario)
                        throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
                }

                PlanesUsuarioBll objBLLPlanesUsuario = new PlanesUsuarioBll();
                gim_planes_usuario objPlan = new gim_planes_usuario();
                objPlan = objBLLPlanesUsuario.GetPlanActualDelCliente(objCliente.cli_identifi, objCliente.cdgimnasio);

                if (objPlan == null) throw new Exception("No se encontró el plan del cliente, no se puede continuar con el proceso");

                ddl_Sucursales.Items.Clear();
                ddl_Planes.Items.Clear();
                ddl_Sucursales.Items.Insert(0,new ListItem("SEDE DE LA MEMBRESÍA", objPlan.plusu_sucursal.ToString()));
                ddl_Planes.Items.Insert(0,new ListItem("PLAN DE LA MEMBRESÍA", objPlan.plusu_codigo_plan.ToString()));
                calcularValores(0);
                FechaInicio = Convert.ToDateTime(objPlan.plusu_fecha_inicio);
                lbl_Fecha.Text = "La fecha del pago en efectivo: " + FechaInicio.ToShortDateString();
            }
            catch (Exception ex)
            {
                txt_Codigo_Pago_En_Efectivo.Text = "";
                txt_Codigo_Pago_En_Efectivo.Focus();
                throw ex;
            }
        }

        /// <summary>
        /// A referral code must exist and must not have been used yet; ref_Estado set to true marks
        /// it as used.
        /// </summary>
        private void validarCodigoReferido(string codigo)
        {
            try
            {
                gim_Referido objReferido = new gim_Referido();
                ReferidoBll objReferidoBLL = new ReferidoBll();
                objReferido = objReferidoBLL.GetReferidoByCodigo(codigo.Trim());

                if (objReferido == null) throw new Exception("El código de referido ingresado no es válido.");
                if (objReferido.ref_Estado) throw new Exception("Este código de referido ya ha sido utilizado. Por favor ingresa otro.");
            }
            catch (Exception ex)
            {
                txt_Codigo_Referido.Text = "";
                txt_Codigo_Referido.Focus();
                throw ex;
            }
        }

        private void validarCodigoPromocional(string codigo)
        {
            try
            {
                throw new Exception("Código inválido");
            }
            catch (Exception ex)
            {
                txt_Codigo_Promocional.Text = "";
                txt_Codigo_Promocional.Focus();
                throw ex;
            }
        }

        /// <summary>
        /// Prices a renewal for a client whose last plan has an invoice number. It compares the
        /// selected branch and plan with the last plan, and decides from the days since that plan
        /// expired whether the inscription is charged again (Traslado). It then derives the new
        /// start and next-charge dates and replaces Plan_Seleccionado with a RENOVACION PLAN
        /// object. The requested plan and branch are stored on the client session as NuevoPlan and
        /// NuevaSucursal.
        /// </summary>
        private void crearSessionPagoTraslado(int? IdSubgrupo)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                if (Session["Cliente"] != null) objSession = (ObjSession)Session["Cliente"];
                int codigoPlan = Convert.ToInt32(ddl_Planes.SelectedValue);
                int cdgimnasio = Convert.ToInt32(ddl_Sucursales.SelectedValue);
                gim_planes objPlan = new gim_planes();
                PlanesBll objBLLPlanes = new PlanesBll();
                objPlan = objBLLPlanes.GetPlanByIdPlan(codigoPlan,this.cdgimnasio);
                if (objPlan == null) throw new Exception("No se encontró el plan.");


                PlanesUsuarioBll objBLLPlanUsuario = new PlanesUsuarioBll();
                gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
                objPlanUsuario = objBLLPlanUsuario.GetUltimoPlanDelCliente(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                
                gim_planes objPlanActual = new gim_planes();
                objPlanActual = objBLLPlanes.GetPlanByIdPlan(Convert.ToInt32(objPlanUsuario.plusu_codigo_plan), this.cdgimnasio);

                PEL_CobrosRecurrentesBll objCobrosRecurrBLL = new PEL_CobrosRecurrentesBll();
                
                SucursalesBll objBLLSucursal = new SucursalesBll();
                gim_sucursales objSucursal = new gim_sucursales();

                // Loads the record of the selected branch (the local cdgimnasio) within the
                // client's gym; its name becomes the Sede shown on the renewal.
                objSucursal = objBLLSucursal.GetSucursalById(cdgimnasio, objSession.cdgimnasio);
                if (objSucursal == null) throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");


                List<decimal> lstValores = new List<decimal>();

                string Sede = objSucursal.suc_strNombre;

                Boolean Traslado = false;
                // Whole days since the last plan expired, truncated toward zero: 10.8 gives 10. A
                // plan still running gives a negative count, which stays below any non-negative
                // pla_diasinscripcion.
                int dia = (int)(DateTime.Now - objPlanUsuario.plusu_fecha_vcto.Value).TotalDays;

                // On a branch change, lstValores prices the plan at the previous branch and
                // lstValores2 at the new one. The plan pair always comes from the new branch.
                if(objPlanUsuario.plusu_sucursal != cdgimnasio)
                {
                    DatosPago pagos4 = new DatosPago();
                    if (IdSubgrupo == 0)
                        lstValores = pagos4.calcularValores(objPlan.pla_codigo, Convert.ToInt32(objPlanUsuario.plusu_sucursal), Convert.ToInt32(objPlan.pla_planinscripcion), this.cdgimnasio, objPlanUsuario.plusu_identifi_cliente);
                    else
                        lstValores = pagos4.calcularValoresConDescuento(codigoPlan, Convert.ToInt32(objPlanUsuario.plusu_sucursal), Convert.ToInt32(objPlan.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, objPlanUsuario.plusu_identifi_cliente);
           
                    List<decimal> lstValores2 = new List<decimal>();
                    if (IdSubgrupo == 0)
                        lstValores2 = pagos4.calcularValores(objPlan.pla_codigo, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), this.cdgimnasio, objPlanUsuario.plusu_identifi_cliente);
                    else
                        lstValores2 = pagos4.calcularValoresConDescuento(codigoPlan, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, objPlanUsuario.plusu_identifi_cliente);
           
                 
                    if (lstValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                    if (lstValores2 == null) throw new Exception("No se pudo realizar el cálculo de los valores en la nueva sucursal.");


                    lstValores[0] = lstValores2[0];
                    lstValores[1] = lstValores2[1];

                    // If the plan lapsed more than pla_diasinscripcion days ago, the full
                    // new-branch inscription is charged and the start resets to today. Within the
                    // window, only the difference is charged when the new inscription is higher.
                    // For example, old [2]=50000, [3]=59500 and new 80000, 95200 give 30000 and
                    // 35700, while a new inscription of 40000 gives 0 and 0. A null
                    // pla_diasinscripcion makes the lifted comparison false, so the difference
                    // rule applies.
                    if (dia > objPlan.pla_diasinscripcion)
                    {
                        lstValores[2] = lstValores2[2];
                        lstValores[3] = lstValores2[3];
                        Traslado = true;
                    }
                    else
                    {
                        if (lstValores2[2] > lstValores[2])
                        {
                            lstValores[2] = lstValores2[2] - lstValores[2];
                            lstValores[3] = lstValores2[3] - lstValores[3];
                        }
                        else
                        {
                            lstValores[2] = 0;
                            lstValores[3] = 0;
                        }
                    }
                }
                else
                {
                    // On the same branch, prices start with the inscription included. When
                    // pla_diasinscripcion is set, a lapse beyond it recomputes with the
                    // inscription and marks Traslado. Within it, the prices are recomputed with 0
                    // as the inscription argument, and the start stays after the old expiry. With
                    // a null pla_diasinscripcion, the first calculation stands and Traslado stays
                    // false.
                    DatosPago pagos4 = new DatosPago();
                    if (IdSubgrupo == 0)
                        lstValores = pagos4.calcularValores(objPlan.pla_codigo, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), this.cdgimnasio, "0");
                    else
                        lstValores = pagos4.calcularValoresConDescuento(codigoPlan, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, "0");
           

                    if (lstValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                    if (objPlan.pla_diasinscripcion != null)
                    {
                        if (dia > (int)objPlan.pla_diasinscripcion)
                        {
                            // Switching to another plan prices the new plan, while keeping the
                            // same plan prices the current plan's code; the discounted call uses
                            // codigoPlan in both cases.
                            if (objPlan.pla_codigo != objPlanActual.pla_codigo)
                            {
                                if (IdSubgrupo == 0)
                                    lstValores = pagos4.calcularValores(objPlan.pla_codigo, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), this.cdgimnasio, "0");
                                else
                                    lstValores = pagos4.calcularValoresConDescuento(codigoPlan, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, "0");
           
                                    
                            } 
                            else
                            {
                                if (IdSubgrupo == 0)
                                    lstValores = pagos4.calcularValores(objPlanActual.pla_codigo, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), this.cdgimnasio, "0");
                                else
                                    lstValores = pagos4.calcularValoresConDescuento(codigoPlan, cdgimnasio, Convert.ToInt32(objPlan.pla_planinscripcion), IdSubgrupo, this.cdgimnasio, "0");
           

                            }

                            Traslado = true;
                        }
                        else
                        {
                            if (objPlan.pla_codigo != objPlanActual.pla_codigo)
                            {
                                if (IdSubgrupo == 0)
                                    lstValores = pagos4.calcularValores(objPlan.pla_codigo, cdgimnasio, 0, this.cdgimnasio, "0");
                                else
                                    lstValores = pagos4.calcularValoresConDescuento(codigoPlan, cdgimnasio, 0, IdSubgrupo, this.cdgimnasio, "0");
           
                            } 
                            else
                            {
                                if (IdSubgrupo == 0)
                                    lstValores = pagos4.calcularValores(objPlanActual.pla_codigo, cdgimnasio, 0, this.cdgimnasio, "0");
                                else
                                    lstValores = pagos4.calcularValoresConDescuento(codigoPlan, cdgimnasio, 0, IdSubgrupo, this.cdgimnasio, "0");
           
                            }

                            Traslado = false;
                        } 
                    }

                }



                gim_gimnasio objGym = new gim_gimnasio();
                GimnasioBll objGymBll = new GimnasioBll();
                objGym = objGymBll.GetGymById(objSession.cdgimnasio);
                if (objGym == null) throw new Exception("No se encontró el gimnasio. No se puede continuar con el proceso");

               
                

                DateTime fecha;
                DateTime fechaproximo;
                // Without Traslado, the new period continues the old one. It starts on the expiry
                // date itself when the gym has gim_ConservaIgualFechaInicio set, otherwise on the
                // day after, and the date panel is hidden because the user cannot choose the date.
                // With Traslado, the period starts now.
                if(!Traslado)
                {

                    if (objGym.gim_ConservaIgualFechaInicio == true)
                    {
                        fecha = Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto);
                    }
                    else
                    {
                        fecha = Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto).AddDays(1);
                    }

                    DatosPago aux1 = new DatosPago();
                    FechaInicio = fecha;
                    fechaproximo = aux1.calcularFechaSiguienteCobro(
                            fecha,
                            System.Convert.ToInt32(objPlan.pla_cantidad),
                            objPlan.pla_tipo,
                            objPlan.pla_tipoMensualidad);

                    div_Fecha.Visible = false;
                }
                else 
                {
                    fecha = DateTime.Now;
                    FechaInicio = fecha;
                    DatosPago aux = new DatosPago();
                    fechaproximo = aux.calcularFechaSiguienteCobro(
                            fecha,
                            System.Convert.ToInt32(objPlan.pla_cantidad),
                            objPlan.pla_tipo,
                            objPlan.pla_tipoMensualidad);
                }


                // The renewal object keeps the previous plan's branch as IdSucursal but takes
                // NombreSucursal from the selected branch. Prices follow the same index rule as
                // btn_Siguiente_Click: [0]+[2] and [1]+[3].
                ObjSession objTraslado = new ObjSession();
                objTraslado.cdgimnasio = objSession.cdgimnasio;
                objTraslado.IdPlan = objPlan.pla_codigo;
                objTraslado.NombrePlan = objPlan.pla_descripc;
                objTraslado.IdSucursal = objPlanUsuario.plusu_sucursal;
                objTraslado.NombreSucursal = Sede;
                objTraslado.FechaInicio = fecha;
                objTraslado.FechaSiguienteCobro = fechaproximo;
                objTraslado.Valor_SI = lstValores[0] + lstValores[2];
                objTraslado.Valor_CI = lstValores[1] + lstValores[3];
                objTraslado.ValorAdi_SI = lstValores[2];
                objTraslado.ValorAdi_CI = lstValores[3];
                objTraslado.TipoCompra = "RENOVACION PLAN";


                objSession.NuevoPlan = codigoPlan;

                objSession.NuevaSucursal = cdgimnasio;


                // The updated client session, the price list and the renewal object are all
                // stored, and Session["PlanUsuario"] is cleared, before cargarLabelsFecha and
                // mostrarValores redraw the labels from them.
                Session["Cliente"] = objSession;
                Session["ListaValores"] = lstValores;
                Session["Plan_Seleccionado"] = objTraslado;
                Session["PlanUsuario"] = null;
                
                cargarLabelsFecha();
                mostrarValores();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
