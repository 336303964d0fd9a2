/*
 * Runs the payment-method step of self-registration: it shows the chosen plan, branch, prices and
 * start date, and offers the payment options allowed for that plan. Page_Load accepts two entry
 * paths. One is a direct link carrying six query parameters, checked with an hourly SHA1 token,
 * from which the client, plan and price sessions are built out of the database. The other is a
 * session already filled by earlier steps. Helper validators re-check the promotional codes saved
 * on the client record and leave their results in session keys that the price calculation reads.
 * Buttons then send automatic or one-time payments to the payment data page, or validate a cash
 * code and mark it used.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Pago : System.Web.UI.Page
    {
        #region Protected Events

        /// <summary>
        /// Prepares the page on every request. It first tries the direct-link flow, then requires a
        /// client or company session plus a selected plan, and on the first GET fills the summary
        /// labels and decides which payment options appear.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every failure below lands in the final catch and is shown in lblMensaje instead of
            // breaking the page. This includes the explicit throws and conversion errors from
            // Convert.ToInt32 or Convert.ToDateTime.
            try
            {

                //Para quitar el mensaje del error anterior
                lblMensaje.Text = "";

                // Pressing Enter anywhere in the form submits btn_Siguiente.
                this.Page.Form.DefaultButton = btn_Siguiente.UniqueID;

                /* 
                  * REGISTRO AUTOMATICO
                 * Autoregistro/Pago.aspx?iden=  &pue=   &lascu=  &cd=  &all= &ini=
                 * pueden venir vacio o sin informacion: 
                 * iden = identificacion del mimebro
                 * pue = codigo del plan unico ej 8
                 * lascu = codigo de la surcursal ej 1
                 * cd = codigo del gimansio ej 4002
                 * all = indica que la contraseña a sido encriptada
                 * ini = fecha de inicio
                */

                //variable para identificar por url si viene por link directo
                string iden = "";
                // These defaults (0 for the ids, now for the start date) stay in place when a
                // parameter is absent. In that case postregistro turns false, so the defaults
                // never reach the session-building branch.
                int idplan = 0;
                int idsucursal = 0;
                int cdgimnasio = 0;
                DateTime fechaini = DateTime.Now;
                // Starts true. Any missing or empty parameter among iden, pue, lascu, cd, ini and
                // all turns it false, so the link flow runs only when all six are present.
                bool postregistro = true;

                if (Request.QueryString["iden"] == null || Request.QueryString["iden"] == "")
                    postregistro = false;
                else
                {
                    iden = Request.QueryString["iden"].ToString();
                }

                //obtener id del plan por url
                Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
                string clavesha1;
                ObjSession objsession;
                if (Request.QueryString["pue"] == null || Request.QueryString["pue"] == "")
                    postregistro = false;
                else
                {
                    var planrecivido = Request.QueryString["pue"].ToString();
                    // The raw value goes through func.extraerNumeros before Convert.ToInt32. A
                    // result that is not a valid integer throws and ends in the outer catch.
                    idplan = Convert.ToInt32(func.extraerNumeros(planrecivido));
                }

                //obtener id de la sucursal por url
                if (Request.QueryString["lascu"] == null || Request.QueryString["lascu"] == "")
                    postregistro = false;
                else
                {
                    var lascursal = Request.QueryString["lascu"].ToString();
                    idsucursal = Convert.ToInt32(func.extraerNumeros(lascursal));
                }
                //obtener id del id por url cdgimnasio
                if (Request.QueryString["cd"] == null || Request.QueryString["cd"] == "")
                    postregistro = false;
                else
                {
                    var _cdgimnasio = Request.QueryString["cd"].ToString();
                    cdgimnasio = Convert.ToInt32(func.extraerNumeros(_cdgimnasio));
                }

                //fecha de inicio
                if (Request.QueryString["ini"] == null || Request.QueryString["ini"] == "")
                    postregistro = false;
                else
                {
                    var _inicia = Request.QueryString["ini"].ToString();
                    try
                    {
                        fechaini = Convert.ToDateTime(Request.QueryString["ini"].ToString());
                        // A start date in the past is moved to the current moment, so a start of
                        // yesterday becomes now.
                        if (fechaini < DateTime.Now)
                        {
                            fechaini = DateTime.Now;
                        }

                    }
                    catch (Exception)
                    {
                        // Replaces the parse error with a fixed message, which the outer catch
                        // then displays.
                        throw new Exception("El formato fecha no es correcto ini.");
                    }

                }
                //clave rescatada
                clavesha1 = "";
                if (Request.QueryString["all"] == null || Request.QueryString["all"] == "")
                    postregistro = false;
                else
                {
                    // The value of all is the token compared against the computed SHA1 below.
                    clavesha1 = Request.QueryString["all"].ToString();
                }
                if (postregistro)
                {
                    // Clears any company session so the link always proceeds as an individual
                    // client and the later session checks take the client path.
                    Session["Empresa"] = null;
                    /*******  PARA INSCRIBIRSE POR URL  ******/
                    registrarSesion(cdgimnasio, idsucursal, fechaini, iden.ToString());//registra las sesiones 
                    gim_usuarios objUsuario = new gim_usuarios();
                    UsuariosBll objUsuarioBLL = new UsuariosBll();

                    btn_Cancelar.Visible = true;
                    objUsuario = objUsuarioBLL.GetUsuarioByIdentificacion(iden);
                    if (objUsuario == null)
                    {
                        throw new Exception("No se encontró usuario con esta identificación");
                    }
                    CryptoMD5 objMd5 = new CryptoMD5();
                    string pas = objUsuario.usu_contrasena;
                    Autenticacion objAute = new Autenticacion();
                    // The expected token is the SHA1 of the identification, the current hour as
                    // yyyyMMddHH, and the stored password. Because the hour is part of the input,
                    // a token computed in one clock hour stops matching once the next hour begins.
                    string clave = iden + DateTime.Now.ToString("yyyyMMddHH") + pas;
                    string claveenviada = objAute.getSHA1(clave);
                    if (claveenviada == clavesha1)
                    {
                        gim_planes mPlanes = new gim_planes();
                        PlanesBll bPlanes = new PlanesBll();

                        // Plan, branch, client and gym lookups are all scoped to the gym id from
                        // the link. Each missing record throws its own message and no session is
                        // written.
                        mPlanes = bPlanes.GetPlanByIdPlan(idplan, cdgimnasio);
                        if (mPlanes == null)
                            throw new Exception("No se encontró el plan.");

                        SucursalesBll bSucursal = new SucursalesBll();
                        gim_sucursales mSucursal = new gim_sucursales();
                        mSucursal = bSucursal.GetSucursalById(idsucursal, cdgimnasio);
                        if (mSucursal == null)
                            throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");

                        ClientesBll bCliente = new ClientesBll();
                        gim_clientes mCliente = new gim_clientes();
                        mCliente = bCliente.GetClienteByIdentificacionYGym(iden, cdgimnasio);
                        if (mCliente == null)
                            throw new Exception("No se encontró el cliente, no se puede continuar con la operación.");
                        GimnasioBll gimnasioBLL = new GimnasioBll();
                        var mGimnasio = gimnasioBLL.GetGymById(cdgimnasio);
                        if (mGimnasio == null)
                            throw new Exception("No se encontró el gimnasio, no se puede continuar con la operación.");

                        //****** obtener fecha de proximo cobro

                        DateTime fechaproxcobro;
                        DatosPago b = new DatosPago();
                        // The next charge date is derived from the start date and the plan's
                        // quantity, type and monthly type.
                        fechaproxcobro = b.calcularFechaSiguienteCobro(fechaini, Convert.ToInt32(mPlanes.pla_cantidad), mPlanes.pla_tipo, mPlanes.pla_tipoMensualidad);

                        //****** calcular valor del plan
                        List<decimal> liValores = new List<decimal>();

                        //Se traen los datos del ultimo plan que tubo el cliente
                        gim_planes_usuario ultimoPlan = new gim_planes_usuario();
                        PlanesUsuarioBll bPlanUsuario = new PlanesUsuarioBll();
                        // The client's last plan decides below whether the inscription fee is
                        // charged again.
                        ultimoPlan = bPlanUsuario.GetUltimoPlanDelCliente(iden, cdgimnasio);
                        //Verifico si el cliente todavia le pertenece el plan del ultimo registro o si pago para que le vuelvam a cobra al cliente la inscripcion
                        if (ultimoPlan != null)
                        {
                            // The inscription is charged again only when more whole days than
                            // pla_diasinscripcion have passed since the last plan expired. The int
                            // cast truncates. With pla_diasinscripcion 30, an expiry 40 days ago
                            // charges it (40 > 30), while 30.9 days becomes 30 and does not.
                            if ((int)(DateTime.Now - ((DateTime)ultimoPlan.plusu_fecha_vcto)).TotalDays > mPlanes.pla_diasinscripcion)
                            {
                                liValores = b.calcularValores(mPlanes.pla_codigo, idsucursal, Convert.ToInt32(mPlanes.pla_planinscripcion), cdgimnasio, objUsuario.usu_documento);
                            }
                            else
                            {
                                liValores = b.calcularValores(mPlanes.pla_codigo, idsucursal, 0, cdgimnasio, objUsuario.usu_documento);
                            }
                        }
                        else
                        {
                            // A client with no previous plan always pays the inscription.
                            liValores = b.calcularValores(mPlanes.pla_codigo, idsucursal, Convert.ToInt32(mPlanes.pla_planinscripcion), cdgimnasio, objUsuario.usu_documento);
                        }

                        ObjSession objSessionPost = new ObjSession();

                        // Promotional codes are stored as one string of three pipe-separated
                        // slots, in the order cRegalo, cConvenio, cReferido. For example,
                        // "cRegalo=|cConvenio=900|cReferido=" yields only the agreement code 900.
                        if (!(mCliente.cli_codigosPromocionales == null))
                        {

                            string[] codigos = mCliente.cli_codigosPromocionales.Split('|');
                            if (codigos.Length > 0)
                            {
                                var cRegalo = codigos[0].ToString().Replace("cRegalo=", "");
                                var cConvenio = codigos[1].ToString().Replace("cConvenio=", "");
                                var cReferido = codigos[2].ToString().Replace("cReferido=", "");

                                if (cRegalo.Trim() != "")
                                {
                                    objSessionPost.CodigoRegalo = cRegalo.ToString();
                                }
                                if (cConvenio.Trim() != "")
                                {
                                    // The agreement price applies only when registrarSesion
                                    // accepted the code as a company agreement and put it in
                                    // Session["Convenio"]. A courtesy match stores
                                    // Session["Cortesia"] instead, and the normal prices stay.
                                    if (Session["Convenio"] != null)
                                    {
                                        gim_empresasclientes mEmpresa = new gim_empresasclientes();
                                        mEmpresa = (gim_empresasclientes)Session["Convenio"];
                                        objSessionPost.CodigoCortConv = cConvenio.ToString();
                                        // Recomputes the price list with the company's subgroup
                                        // discount. It repeats the inscription rule inline: 0 when
                                        // the last plan expired within pla_diasinscripcion days,
                                        // otherwise pla_planinscripcion.
                                        liValores = b.calcularValoresConDescuento(mPlanes.pla_codigo, idsucursal, (ultimoPlan != null && (int)(DateTime.Now - ((DateTime)ultimoPlan.plusu_fecha_vcto)).TotalDays <= mPlanes.pla_diasinscripcion) ? 0 : Convert.ToInt32(mPlanes.pla_planinscripcion), Convert.ToInt32(mEmpresa.emprcli_intsubgrupo), cdgimnasio, objUsuario.usu_documento);
                                    }
                                }
                                if (cReferido.Trim() != "")
                                {
                                    objSessionPost.CodigoReferido = cReferido.ToString();
                                }
                            }
                        }

                        ObjSession oSessionCliente = new ObjSession();
                        objSessionPost.cdgimnasio = cdgimnasio;
                        objSessionPost.IdPlan = mPlanes.pla_codigo;
                        objSessionPost.NombrePlan = mPlanes.pla_descripc;
                        objSessionPost.IdSucursal = mSucursal.suc_intpkIdentificacion;
                        objSessionPost.NombreSucursal = mSucursal.suc_strNombre;
                        objSessionPost.FechaInicio = fechaini;
                        objSessionPost.FechaSiguienteCobro = fechaproxcobro;
                        // The price list must hold at least four values. Indexes 0 and 1 are plan
                        // amounts and 2 and 3 the additional charge; the first of each pair feeds
                        // the _SI fields and the second the _CI fields. For example, {100000,
                        // 119000, 20000, 23800} gives Valor_SI 120000 and Valor_CI 142800.
                        objSessionPost.Valor_SI = liValores[0] + liValores[2];
                        objSessionPost.Valor_CI = liValores[1] + liValores[3];
                        objSessionPost.ValorAdi_SI = liValores[2];
                        objSessionPost.ValorAdi_CI = liValores[3];
                        objSessionPost.TipoCompra = "PROCESO DE REGISTRO";

                        // The client session is assembled from the gym, branch, user and client
                        // records. func.IsNull substitutes empty text for the optional mail, web
                        // and second surname fields before Trim.
                        oSessionCliente.NitGimnasio = mGimnasio.gim_nit.Trim();
                        oSessionCliente.cdgimnasio = cdgimnasio;
                        oSessionCliente.cdgimnasio_MSW = Convert.ToInt32(mGimnasio.IdMelleTia);
                        oSessionCliente.NombreGimnasio = mGimnasio.gim_nombre_gimnasio.Trim();
                        oSessionCliente.EmailGimnasio = func.IsNull(mGimnasio.gim_mail, "").Trim();

                        oSessionCliente.EsBeneficiarioEmpresa = func.esRegistroBeneficiario(mCliente.cli_identifi.ToString(), cdgimnasio);

                        oSessionCliente.IdSucursal = idsucursal;
                        oSessionCliente.IdSucursal_MSW = Convert.ToInt32(mSucursal.suc_Codigo_MSW);
                        oSessionCliente.NombreSucursal = mSucursal.suc_strNombre.Trim();
                        oSessionCliente.Usuario = objUsuario.usu_usuario.Trim();
                        oSessionCliente.NombreUsuario = mCliente.cli_nombres.Trim();
                        oSessionCliente.ApellidoUsuario = mCliente.cli_primer_apellido.Trim() + " " + func.IsNull(mCliente.cli_segundo_apellido).Trim();
                        oSessionCliente.IdentificacionUsuario = mCliente.cli_identifi.ToString();
                        oSessionCliente.CorreoUsuario = mCliente.cli_mail.Trim();
                        oSessionCliente.DiasDeGracia = Convert.ToInt32(mCliente.cli_dias_gracia);

                        oSessionCliente.URLImagen = mGimnasio.url_imagen.Trim();
                        oSessionCliente.URLGimnasio = func.IsNull(mGimnasio.gim_web, "").Trim();
                        oSessionCliente.GimMegas = mGimnasio.megas;

                        oSessionCliente.ModuloComercial = false;
                        oSessionCliente.ReservaSinTiquete = false;

                        oSessionCliente.FotoUsuario = mCliente.cli_foto == null ? "" : mCliente.cli_foto.ToString();
                        // Marks the session as created from a direct link; btn_Cancelar_Click
                        // reads this flag to choose its target.
                        oSessionCliente.post = true;

                        // With these three entries stored, the rest of Page_Load continues exactly
                        // as if the client had logged in and picked the plan.
                        Session["Cliente"] = oSessionCliente;
                        Session["ListaValores"] = liValores;
                        Session["Plan_Seleccionado"] = objSessionPost;
                    }
                    else
                    {
                        //si estan viniendo mal los datos pasarselo al index y dar un alert
                        if (cdgimnasio < 0)
                        {
                            // On a token mismatch the visitor goes to the login page. A negative
                            // gym id is left out of the query string.
                            Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), false);
                            return;
                        }
                        Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio), true);
                        return;
                    }
                }

                // From here on a client or company session is required. Otherwise the visitor is
                // sent to login with the id taken from the request.
                if (Session["Empresa"] == null && Session["Cliente"] == null)
                {
                    //agregado
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), true);
                    return;
                }

                // A client session takes precedence when both kinds of entry exist.
                objsession = new ObjSession();
                if (Session["Cliente"] != null)
                    objsession = (ObjSession)Session["Cliente"];
                else if (Session["EmpresaCliente"] != null)
                    objsession = (ObjSession)Session["Empresa"];

                // Without a selected plan nothing can be shown. Company users return to the
                // beneficiaries list, PAD requests go to the account page, and everyone else goes
                // back to plan registration.
                if (Session["Plan_Seleccionado"] == null)
                {
                    if (Session["EmpresaCliente"] != null)
                        Response.Redirect(ResolveUrl("~/Empresa/ListaBeneficiarios.aspx"), false);
                    else
                        if (Request.QueryString["Tipo"] == "PAD")
                        Response.Redirect(ResolveUrl("~/Cliente/MiCuenta.aspx"), false);
                    else
                        Response.Redirect(ResolveUrl("Registro.aspx"), false);
                    return;
                }


                if (Request.QueryString["Tipo"] == "PAD")
                {
                    // In PAD mode the additional charge is labelled as a penalty instead of an
                    // inscription.
                    lbl_TituloCobroAdicional.Text = "VALOR PENALIZACIÓN";

                }

                // Labels and options are filled only on the first GET. Postbacks keep view state,
                // so the radio handlers can switch panels without repeating the lookups.
                if (!IsPostBack)
                {
                    ObjSession objPlan = new ObjSession();
                    objPlan = (ObjSession)Session["Plan_Seleccionado"];
                    if (Session["Cliente"] != null)
                    {

                        // For a logged-in client, the stored promotional codes are checked again
                        // on each first load. A referral code marked as used since it was entered
                        // therefore raises an error here.
                        registrarSesionNoPost(objsession.cdgimnasio, objsession.IdentificacionUsuario.ToString());
                    }

                    #region terminar pasos registro

                    // While registration is unfinished, the step indicator is shown. A true result
                    // from redireccionarAlPasoRegistro ends processing at this point.
                    if (!objsession.terminoRegistro(objsession.Usuario, objsession.cdgimnasio))
                    {
                        if (objsession.redireccionarAlPasoRegistro(objsession.Usuario, objsession.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath))
                            return;

                        lbl_Titulo.Text = "INSCRÍBETE AHORA!";
                        divPasos.Visible = true;
                    }
                    else
                        divPasos.Visible = false;

                    // The direct-link flow always hides the step indicator and the back button,
                    // overriding the result just set.
                    if (postregistro)
                    {
                        lbl_Titulo.Text = "INSCRÍBETE AHORA!";
                        divPasos.Visible = false;
                        btn_Anterior.Visible = false;
                    }

                    #endregion

                    // Automatic payment stays enabled only for a plan without EntradaUnica, with
                    // no RegalarMembresia in session, outside PAD mode, and without a company
                    // session.
                    if (!(objPlan.EntradaUnica == false && Session["RegalarMembresia"] == null && Request.QueryString["Tipo"] != "PAD")
                        || Session["Empresa"] != null)
                        rbtn_Pago_Automatico.Enabled = false;



                    // Cash payment follows the same rule but ignores EntradaUnica.
                    if (!(Session["RegalarMembresia"] == null && Request.QueryString["Tipo"] != "PAD")
                          || Session["Empresa"] != null)
                        rbtn_PagoEfectivo.Enabled = false;

                    lbl_Plan.Text = objPlan.NombrePlan;
                    lbl_Sucursal.Text = objPlan.NombreSucursal;
                    // The plan value shown is Valor_CI minus ValorAdi_CI. With the earlier example
                    // that is 119000, with 23800 inscription and 142800 total. N0 adds group
                    // separators and drops decimals.
                    lbl_ValorPlan.Text = "$ " + (objPlan.Valor_CI - objPlan.ValorAdi_CI).ToString("N0");
                    lbl_ValorTotal.Text = "$ " + objPlan.Valor_CI.ToString("N0");
                    lbl_Inscripcion.Text = "$ " + objPlan.ValorAdi_CI.ToString("N0");
                    // Companies always get the one-time option only; everyone else gets the
                    // methods configured for the plan.
                    if (Session["Empresa"] != null)
                    {
                        MostrarCheckSegunMetodoPagoEmpresa(objPlan.IdPlan, objPlan.cdgimnasio);
                    }
                    else
                    {
                        MostrarCheckSegunMetodoPago(objPlan.IdPlan, objPlan.cdgimnasio);
                    }

                    //si la sucursal esta en preapertura se cambia el valor del label fecha de pago
                    if (func.sucursalEnPreapertura(Convert.ToInt32(objPlan.IdSucursal), objPlan.cdgimnasio) == true)
                    {
                        lbl_Inicia.Text = "La fecha de apertura del GYM";
                    }
                    else
                    {
                        //colocar en la fecha de cobro un dia como mínimo
                        if (objPlan.FechaInicio < DateTime.Now)
                        {
                            // A date stored on an earlier request may already lie in the past, so
                            // it is clamped to now again before being shown in the culture's long
                            // date pattern.
                            objPlan.FechaInicio = DateTime.Now;
                        }
                        lbl_Inicia.Text = objPlan.FechaInicio.ToString("D");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every error reaching here is shown through Mostrar_Mensaje instead of being
                // rethrown.
                Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = func.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Returns the visitor to the previous step. PAD mode goes first, then company sessions,
        /// then the purchase type of the selected plan, where a renewal returns to the account
        /// page.
        /// </summary>
        protected void btn_Anterior_Click(object sender, EventArgs e)
        {
            ObjSession objPlan = new ObjSession();
            objPlan = (ObjSession)Session["Plan_Seleccionado"];

            string url = "";

            if (Request.QueryString["Tipo"] == "PAD")
                url = "~/Cliente/MiCuenta.aspx";
            else if (Session["Empresa"] != null)
                url = "~/Empresa/ListaBeneficiarios.aspx";
            else
            {
                if (objPlan.TipoCompra == "RENOVACION PLAN")
                    url = "~/Cliente/MiCuenta.aspx";
                else
                    url = "~/Autoregistro/Registro.aspx";
            }

            Response.Redirect(ResolveUrl(url), false);
        }

        protected void btn_Siguiente_Click(object sender, EventArgs e)
        {
            try
            {
                // At least one payment type must be chosen before continuing.
                if (!rbtn_Pago_Automatico.Checked && !rbtn_Pago_Unico.Checked && !rbtn_PagoEfectivo.Checked)
                    throw new Exception("Por favor seleccione el tipo de pago.");

                if (rbtn_Pago_Automatico.Checked)
                {
                    // TipoPago=R means automatic and TipoPago=U means one-time payment. The
                    // incoming id is passed through unchanged.
                    Response.Redirect(ResolveUrl("~/PEL/DatosDelPago.aspx?TipoPago=R&id=" + Request["id"]), false);
                }
                else if (rbtn_Pago_Unico.Checked)
                {
                    Response.Redirect(ResolveUrl("~/PEL/DatosDelPago.aspx?TipoPago=U&id=" + Request["id"]), false);
                }
                else if (rbtn_PagoEfectivo.Checked)
                {
                    // The cash path finishes inside the validator, which redirects on success. Its
                    // exceptions are displayed by the catch below.
                    validarCodigoPagoEnEfectivo(txt_CodigoEfectivo.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = func.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The three radio handlers each show their own panel and hide the other two, so exactly
        /// one details panel is visible.
        /// </summary>
        protected void rbtn_Pago_Automatico_CheckedChanged(object sender, EventArgs e)
        {
            div_Pago_Auto.Visible = true;
            div_Pago_Unico.Visible = false;
            div_PagoEfectivo.Visible = false;
        }

        protected void rbtn_Pago_Unico_CheckedChanged(object sender, EventArgs e)
        {
            div_Pago_Auto.Visible = false;
            div_Pago_Unico.Visible = true;
            div_PagoEfectivo.Visible = false;
        }

        protected void rbtn_PagoEfectivo_CheckedChanged(object sender, EventArgs e)
        {
            // When cash is selected, a code already kept on the selected plan is pre-filled, so
            // the client only confirms it.
            if (rbtn_PagoEfectivo.Checked)
            {
                if (Session["Plan_Seleccionado"] != null)
                {
                    ObjSession oSession = new ObjSession();
                    oSession = (ObjSession)Session["Plan_Seleccionado"];
                    txt_CodigoEfectivo.Text = oSession.CodigoEfectivo;
                }
            }

            div_Pago_Auto.Visible = false;
            div_Pago_Unico.Visible = false;
            div_PagoEfectivo.Visible = true;
            txt_CodigoEfectivo.Focus();
        }

        /// <summary>
        /// Checks a cash payment code for the logged-in client and consumes it. The code must exist
        /// in the client's gym, not have been used before, and belong to the same identification as
        /// the session.
        /// </summary>
        private void validarCodigoPagoEnEfectivo(string codigo)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_CodigoEfectivo.Text))
                {
                    txt_CodigoEfectivo.Focus();
                    throw new Exception("Por favor ingresa tu código de pago en efectivo");

                }

                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)Session["Cliente"];

                gim_clientes mCliente = new gim_clientes();
                ClientesBll bCliente = new ClientesBll();

                mCliente = bCliente.GetClienteByCodigoPagoEfectivo(codigo, oSession.cdgimnasio);
                if (mCliente == null)
                    throw new Exception("El código ingresado no es válido.");

                // A code can be used only once; the flag set further down makes a second attempt
                // stop here.
                if (mCliente.cli_bit_UsoCodPagoLocal == true)
                    throw new Exception("El código ingresado ya fue utilizado. Lo invitamos a realizar otro pago.");

                if (mCliente.cli_identifi.Trim() != oSession.IdentificacionUsuario)
                    throw new Exception("El código ingresado no corresponde al usuario que está logueado.");

                PasosRegistroBll pasoBll = new PasosRegistroBll();
                // The registration step 6 is recorded with its target page before the code is
                // flagged and the client record saved.
                pasoBll.InsertarPaso(oSession.CorreoUsuario, oSession.cdgimnasio, 6, "~/Cliente/Default.aspx");

                mCliente.cli_bit_UsoCodPagoLocal = true;
                bCliente.UpdateCliente(mCliente);

                Response.Redirect(ResolveUrl("~/Cliente/MiCuenta.aspx"), false);
            }
            catch (Exception ex)
            {
                // The box is cleared and refocused, then the exception is rethrown so
                // btn_Siguiente_Click displays its message.
                txt_CodigoEfectivo.Text = "";
                txt_CodigoEfectivo.Focus();
                throw ex;
            }
        }

        /// <summary>
        /// Shows the payment option containers configured for the plan. Method 1 enables the
        /// one-time container and method 2 the recurring one; the cash container stays hidden.
        /// </summary>
        public void MostrarCheckSegunMetodoPago(int plan, int cdgimnasio)
        {
            DetallePlanesMetodosPagoBll bPlanMetodoPago = new DetallePlanesMetodosPagoBll();

            DivCheckPagoEfec.Visible = false;
            DivCheckPagoUni.Visible = false;
            DivCheckPagoRecu.Visible = false;

            int[] metodos = bPlanMetodoPago.GetdetalleMetodosByIdPlan(plan, cdgimnasio);

            // A plan with no configured methods throws, which Page_Load shows as an error.
            if (metodos.Length == 0) { throw new Exception("No existen metodos de pago para este plan"); }

            int pago_Unico = 0;
            int pago_recu = 0;

            // Other method values are ignored. For example, {1, 2, 5} shows both containers, while
            // {5} shows neither and throws nothing.
            foreach (int m in metodos)
            {

                switch (m)
                {
                    case 1:
                        pago_Unico++;
                        break;
                    case 2:
                        pago_recu++;
                        break;

                    default:
                        break;
                }
            }
            if (pago_Unico > 0)
            {
                DivCheckPagoUni.Visible = true;
            }

            if (pago_recu > 0)
            {
                DivCheckPagoRecu.Visible = true;
            }
        }

        /// <summary>
        /// The company variant always shows only the one-time container, whatever the plan; the
        /// parameters are not consulted.
        /// </summary>
        public void MostrarCheckSegunMetodoPagoEmpresa(int plan, int cdgimnasio)
        {
            DivCheckPagoEfec.Visible = false;
            DivCheckPagoUni.Visible = true;
            DivCheckPagoRecu.Visible = false;
        }

        #endregion

        #region validaciones

        /// <summary>
        /// Validates the promotional codes saved on the client for the direct-link flow. It returns
        /// true when there are none, and any invalid code throws out to Page_Load.
        /// </summary>
        private bool registrarSesion(int cdgim, int cdsuc, DateTime fechaini, string iden)
        {
            RegistrarSesion reg = new RegistrarSesion();
            ClientesBll cliebll = new ClientesBll();
            gim_clientes clientemodel = new gim_clientes();
            clientemodel = cliebll.GetClienteByIdentificacionYGym(iden, cdgim);
            //Se trae los planes seleccionados para por si tienen codigos que no lleguen vacios, estos se traen de los futuros planes seleccionados en el cliente
            int cdsucursal = Convert.ToInt32(clientemodel.cli_sucPlanSeleccionado);
            int cdplan = Convert.ToInt32(clientemodel.cli_planSeleccionado);

            DateTime fechacompara = fechaini;
            // A client without stored codes has nothing to validate.
            if (clientemodel.cli_codigosPromocionales == null)
            {

                return true;
            }
            //validacion codigo regalo o codigo cortesia
            string[] codigos = clientemodel.cli_codigosPromocionales.ToString().Split('|');
            // Each non-empty slot is validated by its own helper, in the order gift, agreement,
            // referral. The first failure throws and the remaining ones are not checked.
            if (codigos.Length > 0)
            {
                var cRegalo = codigos[0] == null ? "" : codigos[0].Replace("cRegalo=", "");
                var cConvenio = codigos[1] == null ? "" : codigos[1].Replace("cConvenio=", "");
                var cReferido = codigos[2] == null ? "" : codigos[2].Replace("cReferido=", "");

                if (cRegalo != "")
                {
                    // The gift code is checked against the branch saved in
                    // cli_sucPlanSeleccionado, not the branch from the link.
                    validarCodigoRegalo1(cRegalo, cdsucursal, cdgim);
                }
                if (cConvenio != "")
                {
                    validarCodigoCortesiaConvenio(cConvenio, cdgim);
                }
                if (cReferido != "")
                {
                    validarCodigoReferido(cReferido);
                }
            }

            return true;
        }

        /// <summary>
        /// The same code validation as registrarSesion, used on first loads with an existing client
        /// session.
        /// </summary>
        private bool registrarSesionNoPost(int cdgim, string iden)
        {
            RegistrarSesion reg = new RegistrarSesion();
            ClientesBll cliebll = new ClientesBll();
            gim_clientes clientemodel = new gim_clientes();
            clientemodel = cliebll.GetClienteByIdentificacionYGym(iden, cdgim);
            //Se trae los planes seleccionados para por si tienen codigos que no lleguen vacios, estos se traen de los futuros planes seleccionados en el cliente
            int cdsucursal = Convert.ToInt32(clientemodel.cli_sucPlanSeleccionado);
            int cdplan = Convert.ToInt32(clientemodel.cli_planSeleccionado);

            if (clientemodel.cli_codigosPromocionales == null)
            {

                return true;
            }
            //validacion codigo regalo o codigo cortesia
            string[] codigos = clientemodel.cli_codigosPromocionales.ToString().Split('|');
            if (codigos.Length > 0)
            {
                var cRegalo = codigos[0] == null ? "" : codigos[0].Replace("cRegalo=", "");
                var cConvenio = codigos[1] == null ? "" : codigos[1].Replace("cConvenio=", "");
                var cReferido = codigos[2] == null ? "" : codigos[2].Replace("cReferido=", "");

                if (cRegalo != "")
                {
                    validarCodigoRegalo1(cRegalo, cdsucursal, cdgim);
                }
                if (cConvenio != "")
                {
                    validarCodigoCortesiaConvenio(cConvenio, cdgim);
                }
                if (cReferido != "")
                {
                    ObjSession objPlan = new ObjSession();
                    validarCodigoReferido(cReferido);
                    objPlan.CodigoReferido = cReferido.ToString().Trim();
                }
            }

            return true;
        }

        /// <summary>
        /// Validates a gift code: it must be numeric and match a gift invoice for the gym and
        /// branch. The matching plan is stored in Session["Membresia"].
        /// </summary>
        private void validarCodigoRegalo1(string codigo, int cod_sucursal, int cdgimnasio)//validar codigo regalo en postregistro
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
            // The code must be numeric because it is passed to Convert.ToInt32 for the invoice
            // lookup.
            if (!func.IsNumeric(codigo))
                throw new Exception("El código ingresado no es válido. Por favor verifique.");

            PlanesUsuarioBll bPlanUsuario = new PlanesUsuarioBll();
            gim_planes_usuario mPlanUsuario = new gim_planes_usuario();

            mPlanUsuario = bPlanUsuario.GetPlanByNumFacturaRegalo(Convert.ToInt32(codigo), cdgimnasio, cod_sucursal);
            if (mPlanUsuario == null)
                throw new Exception("El código ingresado no es válido. Por favor verifique.");

            ObjSession oSession = new ObjSession();
            // Ownership is checked only when a client session exists. Without one, any valid gift
            // invoice is accepted.
            if (Session["Cliente"] != null)
            {
                oSession = (ObjSession)Session["Cliente"];

                gim_clientes mCliente = new gim_clientes();
                ClientesBll bCliente = new ClientesBll();
                mCliente = bCliente.GetClienteByIdentificacionYGym(mPlanUsuario.plusu_identifi_cliente, oSession.cdgimnasio);
                if (mCliente == null || mCliente.cli_identifi.Trim() != mPlanUsuario.plusu_identifi_cliente.Trim())
                    throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
            }
            Session["Membresia"] = mPlanUsuario;
        }

        /// <summary>
        /// Same as validarCodigoRegalo1, but it looks up a regular invoice for the gym without a
        /// branch filter.
        /// </summary>
        private void validarCodigoRegalo(string codigo, int cdgimnasio)//validar codigo regalo
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
            if (!func.IsNumeric(codigo))
                throw new Exception("El código ingresado no es válido. Por favor verifique.");

            PlanesUsuarioBll bPlanUsuario = new PlanesUsuarioBll();
            gim_planes_usuario mPlanUsuario = new gim_planes_usuario();

            mPlanUsuario = bPlanUsuario.GetPlanByNumFactura(Convert.ToInt32(codigo), cdgimnasio);
            if (mPlanUsuario == null)
                throw new Exception("El código ingresado no es válido. Por favor verifique.");

            ObjSession oSession = new ObjSession();
            if (Session["Cliente"] != null)
            {
                oSession = (ObjSession)Session["Cliente"];

                gim_clientes mCliente = new gim_clientes();
                ClientesBll bCliente = new ClientesBll();
                mCliente = bCliente.GetClienteByIdentificacionYGym(mPlanUsuario.plusu_identifi_cliente, oSession.cdgimnasio);
                if (mCliente == null || mCliente.cli_identifi.Trim() != mPlanUsuario.plusu_identifi_cliente.Trim())
                    throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
            }
            Session["Membresia"] = mPlanUsuario;
        }

        /// <summary>
        /// Classifies a code as a courtesy plan or a company agreement and returns "Cortesia" or
        /// "Convenio". The match is stored under the session key of the same name, and anything
        /// else throws.
        /// </summary>
        private string validarCodigoCortesiaConvenio(string codigo, int cdgimnasio)//validar codigo cortesia
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();

            // Numeric codes are tried first as a courtesy invoice number read as Int64, so values
            // longer than an int still convert.
            if (func.IsNumeric(codigo))
            {
                PlanesUsuarioEspecialBll bPlanesEspeciales = new PlanesUsuarioEspecialBll(cdgimnasio);
                gim_planes_usuario_especiales mPlanEspecial = new gim_planes_usuario_especiales();
                mPlanEspecial = bPlanesEspeciales.GetPlanByNumFactura(Convert.ToInt64(codigo), cdgimnasio);
                ObjSession oSession = new ObjSession();
                if (mPlanEspecial != null)
                {
                    if (Session["Cliente"] != null)
                    {
                        oSession = (ObjSession)Session["Cliente"];

                        gim_clientes mCliente = new gim_clientes();
                        ClientesBll bCliente = new ClientesBll();
                        mCliente = bCliente.GetClienteByIdentificacionYGym(mPlanEspecial.plusu_identifi_cliente, oSession.cdgimnasio);
                        if (mCliente == null || mCliente.cli_identifi.Trim() != mPlanEspecial.plusu_identifi_cliente.Trim())
                            throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
                    }

                    Session["Cortesia"] = mPlanEspecial;
                    return "Cortesia";
                }
            }

            // Non-numeric codes, and numeric ones with no courtesy invoice, are then looked up as
            // a company NIT. For example, "12345" with no courtesy match is tried as a NIT.
            EmpresasClientesBll bEmpresa = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes mEmpresa = new gim_empresasclientes();
            mEmpresa = bEmpresa.getEmpresaByNit(codigo, cdgimnasio);

            if (mEmpresa != null)
            {
                // Only a company flagged as an agreement is accepted; other companies fall through
                // to the error.
                if (Convert.ToBoolean(mEmpresa.emprcli_bitconvenio))
                {
                    Session["Convenio"] = mEmpresa;
                    return "Convenio";
                }
            }

            throw new Exception("El código ingresado no es válido. Por favor verifique.");
        }

        /// <summary>
        /// Gym-scoped cash code check. Beyond the one-argument version, it also requires the client
        /// to have a current plan, and the ownership check runs only when a client session exists.
        /// </summary>
        private void validarCodigoPagoEnEfectivo(string codigo, int cdgimnasio)
        {
            gim_clientes mCliente = new gim_clientes();
            ClientesBll bCliente = new ClientesBll();
            mCliente = bCliente.GetClienteByCodigoPagoEfectivo(codigo, cdgimnasio);
            ObjSession oSession = new ObjSession();

            if (mCliente == null)
                throw new Exception("El código ingresado no es válido.");

            if (mCliente.cli_bit_UsoCodPagoLocal == true)
                throw new Exception("El código ingresado ya fue utilizado. Lo invitamos a loguearse.");

            if (Session["Cliente"] != null)
            {
                oSession = (ObjSession)Session["Cliente"];

                if (mCliente.cli_identifi.Trim() != oSession.IdentificacionUsuario)
                    throw new Exception("El código ingresado no corresponde al usuario que está logueado.");
            }

            PlanesUsuarioBll bPlanUsuario = new PlanesUsuarioBll();
            gim_planes_usuario mPlanUsuario = new gim_planes_usuario();

            mPlanUsuario = bPlanUsuario.GetPlanActualDelCliente(mCliente.cli_identifi, mCliente.cdgimnasio);
            if (mPlanUsuario == null)
                throw new Exception("No se encontró el plan del cliente, no se puede continuar con el proceso");
        }

        /// <summary>
        /// A referral code is rejected when unknown or when ref_Estado is already true.
        /// </summary>
        private void validarCodigoReferido(string codigo)
        {

            gim_Referido mReferido = new gim_Referido();
            ReferidoBll bReferido = new ReferidoBll();

            mReferido = bReferido.GetReferidoByCodigo(codigo.Trim());
            if (mReferido == null)
                throw new Exception("El código de referido ingresado no es válido.");
            if (mReferido.ref_Estado)
                throw new Exception("Este código de referido ya ha sido utilizado. Por favor ingresa otro.");
        }

        private void validarCodigoPromocional(string codigo)
        {
            throw new Exception("Código inválido");
        }

        #endregion

        /// <summary>
        /// Sends a client whose session came from a direct link back to that gym's login page.
        /// </summary>
        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {

            string strIr = "";
            ObjSession oSessionCliente = Session["Cliente"] as ObjSession ?? new ObjSession();
            if (oSessionCliente.post == true)
            {
                strIr = "~/Cliente/Principal/IniciaSession.aspx?id=" + oSessionCliente.cdgimnasio.ToString();
            }

            Response.Redirect(ResolveUrl(strIr), false);
        }
    }
}
