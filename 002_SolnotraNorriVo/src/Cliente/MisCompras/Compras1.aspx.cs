/*
 * Shows a signed-in client's profile data in a form and saves their edits: email, sex, birth date,
 * names, contact, health and social data, and an emergency contact. Page_PreInit picks one of two
 * themes and master pages from the "Id" query value or the "Tema" session entry. Page_Load then
 * rebuilds the whole form on every request with one of two builders. Both builders give the
 * controls the same IDs, so the rest of the page reaches them by name through
 * contenedorPrincipal.FindControl. On the first request the lists are filled for the client's gym
 * and the stored client record is copied into the controls. Saving runs validar, which throws on
 * the first bad field, then writes the client record, its "other" entries and the user account,
 * and registers the session with the new email; exception messages go to lblMensaje under
 * "Tema_DralaTix" or to the client-side abrirError call otherwise.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.Cliente.MisCompras
{
    public partial class Cliente_MisCompras_Compras1 : System.Web.UI.Page
    {

        /// <summary>
        /// Theme and MasterPageFile can only be set this early in the page lifecycle, so the choice
        /// is made in PreInit rather than in Page_Load. Every later theme test in the page reads
        /// the Theme property set here, which keeps the chosen master page and the control builder
        /// in step.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                // objSession is used only when the request has an "Id" query value. objSession1 is
                // replaced at once by the object stored under the "Tema" session key.
                ObjSession objSession = new ObjSession();
                ObjSession objSession1 = new ObjSession();

                objSession1 = (ObjSession)(new System.Web.UI.Page()).Session["Tema"];

                // Without an "Id" query value, the theme comes from the "Tema" session entry. If
                // that entry is missing, objSession1 is null, reading TemaSession throws, and the
                // catch below falls back to the Gymsoft master page.
                if (Request.QueryString["Id"] == null)
                {
                    // Any TemaSession value other than "Tema_DralaTix" takes the Gymsoft path.
                    if (objSession1.TemaSession != "Tema_DralaTix")
                    {
                        this.Theme = "";
                        this.MasterPageFile = "~/master pages/Cliente_Gymsoft1.master";
                    }
                    else
                    {
                        // ScriptManager.GetCurrent finds its instance through Page.Items under
                        // this key. Registering one here gives the later RegisterStartupScript
                        // calls a manager to use under the "Tema_DralaTix" master page.
                        Page.Items[typeof(ScriptManager)] = new ScriptManager();
                        // The theme name is copied from the session value, which this branch has
                        // just confirmed is "Tema_DralaTix".
                        this.Theme = objSession1.TemaSession;
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                }
                else
                {
                    // The query value must parse as an integer. For example, "?Id=abc" makes
                    // Convert.ToInt32 throw a FormatException, and the catch turns that into the
                    // Gymsoft defaults. Asignar_Tema runs before Seleccionar_Tema on the same
                    // object, so the second call reads what the first one set.
                    objSession.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    // Only "Tema_DralaTix" is kept as a theme name. Any other result maps to the
                    // empty theme and the Gymsoft master page.
                    this.Theme = (objSession.Seleccionar_Tema() == "Tema_DralaTix" ? "Tema_DralaTix" : "");
                    // The master page follows the theme chosen on the line above, so the two
                    // cannot disagree.
                    if (this.Theme == "Tema_DralaTix")
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    else
                        this.MasterPageFile = "~/master pages/Cliente_Gymsoft1.master";
                }
            }
            catch (Exception)
            {
                // Any failure while choosing the theme lands here, such as a missing session entry
                // or a non-numeric query value. The page then renders with the Gymsoft master and
                // no theme instead of failing.
                this.Theme = "";
                this.MasterPageFile = "~/master pages/Cliente_Gymsoft1.master";
            }

        }

        /// <summary>
        /// Runs on every request, postbacks included. The form controls are created in code, and
        /// they must be in the tree before the button Click events fire later in the lifecycle.
        /// Rebuilding them each time with the same IDs and order lets posted values and the Save
        /// and Cancel handlers reach them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The "Cliente" session object supplies the gym code, identification, email and
                // branch that every other method here reads. Without it the page redirects to
                // sign-in and passes the "id" request value along.
                if (Session["Cliente"] == null)
                {
                    // endResponse false lets the request finish without aborting the thread. The
                    // return keeps the form from being built, so no code below runs without a
                    // session.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                // Exactly one builder runs per request. Both create controls with the same IDs, so
                // the code after this point does not need to know which one ran.
                if (Theme == "Tema_DralaTix")
                {
                    CargarControlesDralaTix();
                }
                else
                {
                    CargarControlesGymSoft();
                }

                // The message area is cleared on each request, so a message from an earlier
                // postback does not linger on the page.
                if (Theme == "Tema_DralaTix")
                {
                    ((Label)contenedorPrincipal.FindControl("lblMensaje")).Text = "";
                }
                else
                {
                    // The message target depends on the theme. "Tema_DralaTix" uses the lblMensaje
                    // label; the other theme uses the hidden field and the client-side abrirError
                    // script.
                    hdMensajeError.Value = "";
                }
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Focus();
                // DefaultButton needs the button's UniqueID, not its ID. With it set, pressing
                // Enter in any field posts the form as a Save and runs btn_Guardar_Click.
                this.Page.Form.DefaultButton = ((LinkButton)contenedorPrincipal.FindControl("btn_Guardar")).UniqueID;
                // This runs after the builder, so DivContrato already exists when
                // ocultarDivContrato looks it up.
                ocultarDivContrato();
                //Rutinas de Carga

                if (!IsPostBack)
                {
                    // Both session keys are reset only on the first request, before the form is
                    // filled.
                    Session["OtraEps"] = null;
                    Session["OtraEntidadSalud"] = null;
                    ObjSession objsession = new ObjSession();
                    objsession = (ObjSession)Session["Cliente"];
                    // cargarCombos must run before cargarDatos. cargarDatos picks items through
                    // SelectedValue, which matches against items already in the lists.
                    // cargarCombos also throws when fewer than two sexes exist, which protects the
                    // sexos[0] read in cargarDatos. The lists are filled only on the first
                    // request; on postbacks their items come back from view state.
                    cargarCombos(objsession.cdgimnasio);
                    cargarDatos(objsession.IdentificacionUsuario, objsession.cdgimnasio);
                }
            }
            catch (Exception exc)
            {
                // Failures from the builders, from cargarCombos and from cargarDatos end here. An
                // example is a gym with no neighbourhoods configured. The user sees a message
                // instead of an error page.
                Funciones funciones = new Funciones();
                if (Theme == "Tema_DralaTix")
                {
                    ((Label)contenedorPrincipal.FindControl("lblMensaje")).Text = funciones.Mostrar_Mensaje(exc.Message, 2);
                }
                else
                {
                    // JavaScriptStringEncode escapes quotes and line breaks in the message so it
                    // can sit inside the single-quoted argument of abrirError. A second startup
                    // script registered with the same type and the "MostrarMensaje" key in one
                    // request is not emitted again.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "MostrarMensaje", "abrirError('Exitoso','"+ HttpUtility.JavaScriptStringEncode(exc.Message)+"'); cerrarLoadingModal();", true);
                }
            }
        }

        /// <summary>
        /// Save runs in this order: validation, the email-uniqueness check, the database writes,
        /// then the session registration. Any step can throw to stop the rest, and the catch below
        /// turns the exception message into the message the user sees.
        /// </summary>
        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            try
            {
                // validar throws with a readable message and leaves focus on the field at fault,
                // so nothing below runs on invalid input.
                validar();

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Cliente"];

                
                // The uniqueness lookup runs only when the trimmed email differs from the email
                // held in the session. A client who keeps their own email is therefore not
                // rejected as a duplicate of themselves.
                if (((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim() != objSession.CorreoUsuario.Trim())
                {
                    Funciones funciones = new Funciones();
                    if (funciones.existeCorreoUsuario_SYLATO(((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim()))
                    {
                        ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Focus();
                        throw new Exception("Este correo electrónico ya está en uso, por favor digíte otro.");
                    }
                }

                // The client record is written before the user account. actualizarSession comes
                // last because it is handed the new email that those two updates have just stored.
                actualizarCliente_SYLATO(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                actualizarUsuario_SYLATO(objSession.IdentificacionUsuario);
                actualizarSession(((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim());

                // A false result becomes an exception, so it reaches the same catch as every other
                // failure.
                if (!actualizarCliente_MSW())
                    throw new Exception("Ocurrió un error al actualizar el cliente MSW. Por favor intente nuevamente, si el problema persiste por favor comuniquese con su gimnasio.");

                // This is reached only when every step above succeeded. The message repeats the
                // new email, trimmed the same way as when it was saved.
                if (Theme == "Tema_DralaTix")
                {
                    Funciones funciones = new Funciones();
                    ((Label)contenedorPrincipal.FindControl("lblMensaje")).Text = funciones.Mostrar_Mensaje("Su informacion ha sido actualizada con éxito. <br/> A PARTIR DE ESTE MOMENTO DEBERÁ LOGUEARSE CON EL CORREO ELECTRÓNICO: " + ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim() + " O CON SU DOCUMENTO.", 1);
                }
                else
                {
                    // The typed email is encoded for a JavaScript string before it goes into the
                    // script, the same as the error messages.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "MostrarMensaje", "abrirError('Exitoso','Su informacion ha sido actualizada con éxito. " +
                        "A PARTIR DE ESTE MOMENTO DEBERÁ LOGUEARSE CON EL CORREO ELECTRÓNICO: " + HttpUtility.JavaScriptStringEncode(((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim()) + " O CON SU DOCUMENTO.'); cerrarLoadingModal();", true);
                }

                ((CheckBox)contenedorPrincipal.FindControl("chk_Acepta_Terminos")).Checked = false;
            }
            catch (Exception exc)
            {
                // Mirrors the catch in Page_Load. Validation messages and save failures go to
                // lblMensaje under "Tema_DralaTix" and to abrirError otherwise.
                if (Theme == "Tema_DralaTix")
                {
                    Funciones funciones = new Funciones();
                    ((Label)contenedorPrincipal.FindControl("lblMensaje")).Text = funciones.Mostrar_Mensaje(exc.Message, 2);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "MostrarMensaje", "abrirError('Exitoso','" + HttpUtility.JavaScriptStringEncode(exc.Message) + "'); cerrarLoadingModal();", true);
                }
            }
        }

        /// <summary>
        /// Cancel is wired with CausesValidation false and does not run validar. It sends the
        /// member to login under "Tema_DralaTix" and to the main page otherwise, both with the gym
        /// id from the session.
        /// </summary>
        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];
            // The gym code from the "Cliente" session becomes the id query value of either target
            // page; for example, gym 12 gives "?id=12".
            string query = "?id=" + objSession.cdgimnasio.ToString();
            if (Theme == "Tema_DralaTix")
            {
                // endResponse false lets the request finish normally instead of ending the thread
                // at the redirect.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + query), false);
            }
            else
            {
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/Principal.aspx" + query), false);
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "abrirError", "cerrarLoadingModal();", true);
            }
        }

        /// <summary>
        /// The contract block is hidden whenever the "Tema" session exists and is not
        /// "Tema_DralaTix". If that session object is null, visibility is left as built.
        /// </summary>
        private void ocultarDivContrato()
        {
            // Reads the same "Tema" session entry as Page_PreInit, not the page's Theme property.
            // A theme chosen from the "Id" query value therefore does not change this test.
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Tema"];
            if (objsession != null)
            {
                // The cast matches the "div" HtmlGenericControl that both builders create with the
                // ID "DivContrato".
                if (objsession.TemaSession != "Tema_DralaTix")
                {
                    ((HtmlGenericControl)contenedorPrincipal.FindControl("DivContrato")).Visible = false;
                }
            }
        }
        /// <summary>
        /// metodo que llena los datos del formulario de actualización
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        private void cargarDatos(string Identificacion, int cdgimnasio)
        {
            // Loads the client by identification and gym, then copies each stored value into its
            // control. If no client is found, the form stays as the builders and cargarCombos left
            // it.
            ClientesBll clientesBll = new ClientesBll();
            gim_clientes cliente = new gim_clientes();

            cliente = clientesBll.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            if (cliente != null)
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text = cliente.cli_mail;

                // The sex list is fetched again here. The first entry's code checks rbtn_Sexo1;
                // any other code checks rbtn_Sexo2, even a code that is not in the list. For
                // example, with codes 1 and 2, a stored 2 checks the second button, and so does a
                // stored 5.
                List<gim_sexos> sexos = new SexosBll().listaSexos(cdgimnasio);
                if (cliente.cli_sexo == sexos[0].sex_codigo)
                    ((RadioButton)contenedorPrincipal.FindControl("rbtn_Sexo1")).Checked = true;
                else
                    ((RadioButton)contenedorPrincipal.FindControl("rbtn_Sexo2")).Checked = true;

                // A client without a birth date leaves the date lists on their placeholders. The
                // day and year values match list items only when they fall in the ranges built by
                // llenarFechas.
                if (cliente.cli_fecha_nacimien != null)
                {
                    // Day, month and year are written as plain numbers. For example, the 5th day
                    // of the third month gives "5" and "3", which match the day items from
                    // llenarFechas and the month items from the builders.
                    DateTime fechaNacimiento = (DateTime)cliente.cli_fecha_nacimien;
                    ((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).SelectedValue = fechaNacimiento.Day.ToString();
                    ((DropDownList)contenedorPrincipal.FindControl("ddl_Mes")).SelectedValue = fechaNacimiento.Month.ToString();
                    ((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).SelectedValue = fechaNacimiento.Year.ToString();
                }

                // The surnames are shown joined by one space, and dividirApellidos splits them
                // again on save. Each SelectedValue assignment below must match an item already in
                // its list. Setting a value the list lacks throws ArgumentOutOfRangeException, and
                // Page_Load's catch shows that as a message.
                Funciones funciones = new Funciones();

                ((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Text = cliente.cli_nombres;
                ((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Text = cliente.cli_primer_apellido + " " + funciones.IsNull(cliente.cli_segundo_apellido).Trim();
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).SelectedValue = (cliente.cli_intmediotransp).ToString();
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).SelectedValue = (cliente.cli_profesion).ToString();
                ((TextBox)contenedorPrincipal.FindControl("txt_Universidad")).Text = cliente.cli_universidad;
                ((TextBox)contenedorPrincipal.FindControl("txt_Direccion")).Text = cliente.cli_direccio;
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).SelectedValue = (cliente.cli_barrio).ToString();
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Numero_Hijos")).SelectedValue = (cliente.cli_numero_hijos).ToString();
                ((TextBox)contenedorPrincipal.FindControl("txt_Telefono")).Text = (cliente.cli_telefono).ToString();
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).SelectedValue = (cliente.cli_intestrato).ToString();
                ((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Text = (cliente.cli_celular).ToString();
                ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedValue = funciones.IsNull(cliente.cli_eps).Trim();
                // When IsOtro accepts the text of the selected EPS item, the extra text box is
                // shown. It is filled from the gim_OtrosMaestros row stored under the "gim_eps"
                // table name for the client's gym; if there is no such row, the box stays empty.
                OtrosMaestrosBll otrosMaestrosBll = new OtrosMaestrosBll();
                if (funciones.IsOtro(((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedItem.Text))
                {
                    ((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Visible = true;
                    gim_OtrosMaestros otrosMaestros = new gim_OtrosMaestros();
                    otrosMaestros = otrosMaestrosBll.GetOtroByMaestro("gim_eps", cliente.cdgimnasio);
                    if (otrosMaestros != null)
                        ((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Text = otrosMaestros.otro_strDescipcion;
                }
                ((DropDownList)contenedorPrincipal.FindControl("ddl_RH")).SelectedValue = funciones.IsNull(cliente.cli_rh).Trim();
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedValue = (cliente.cli_intentmedicinaprepa).ToString();
                // The prepaid health entity follows the same pattern with the
                // "gim_entMedicinaPrepa" table name. Both table names must match the ones
                // actualizarCliente_SYLATO writes, so the saved text is found again on the next
                // load.
                if (funciones.IsOtro(((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedItem.Text))
                {
                    ((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Visible = true;
                    gim_OtrosMaestros otrosMaestros = new gim_OtrosMaestros();
                    otrosMaestros = otrosMaestrosBll.GetOtroByMaestro("gim_entMedicinaPrepa", cliente.cdgimnasio);
                    if (otrosMaestros != null)
                        ((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Text = otrosMaestros.otro_strDescipcion;
                }
                ((TextBox)contenedorPrincipal.FindControl("txt_Llamar_A")).Text = cliente.cli_nombre_Allamar;
                ((TextBox)contenedorPrincipal.FindControl("txt_Telefono_Emergencia")).Text = cliente.cli_telefono_emergencia;
            }
        }
        /// <summary>
        /// metodo que llena los combos del formulario
        /// </summary>
        /// <param name="cdgimnasio"></param>
        private void cargarCombos(int cdgimnasio)
        {
            // Each list is bound to the gym's rows, then a "SELECCIONE" item is inserted at index
            // 0. The insert comes after DataBind because DataBind replaces the items. validar
            // relies on this index 0 placeholder to reject a list the user left unchosen.
            MedioTransporteBll medioTransporteBll = new MedioTransporteBll(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).DataSource = medioTransporteBll.getMediosTransporteByGimnasio(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).DataValueField = "medtrans_codigo";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).DataTextField = "medtrans_descripcion";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).DataBind();
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            // A count of 1 after the insert means the data source was empty. The gym then lacks
            // that catalogue, and loading stops with a message naming it.
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).Items.Count == 1)
                throw new Exception("El gimnasio no tiene configurados los medios de transporte");

            // Professions go through the same bind, placeholder and empty check. The value and
            // text field names must match properties of the returned rows, or DataBind throws.
            ProfesionesBll profesionesBll = new ProfesionesBll(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).DataSource = profesionesBll.getProfesionesByGym(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).DataValueField = "pro_codigo";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).DataTextField = "pro_descripc";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).DataBind();
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).Items.Count == 1)
                throw new Exception("El gimnasio no tiene configuradas las profesiones");

            // The neighbourhood codes bound here are read back with Convert.ToInt32 in
            // actualizarCliente_SYLATO, so they must be integer strings.
            BarriosBll barriosBll = new BarriosBll(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).DataSource = barriosBll.getBarriosByGym(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).DataValueField = "bar_codigo";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).DataTextField = "bar_descripcion";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).DataBind();
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).Items.Count == 1)
                throw new Exception("El gimnasio no tiene configurados los barrios");

            // Stratum codes are also read back as integers on save and selected by their string
            // form in cargarDatos.
            EstratosBll estratosBll = new EstratosBll(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).DataSource = estratosBll.listadoEstratosByGym(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).DataValueField = "estr_codigo";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).DataTextField = "estr_descripcion";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).DataBind();
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).Items.Count == 1)
                throw new Exception("El gimnasio no tiene configurados los estratos");

            // EPS codes are kept as strings. cargarDatos selects by the trimmed cli_eps text, and
            // actualizarCliente_SYLATO stores SelectedValue unchanged.
            EPSBll EPSbll = new EPSBll(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).DataSource = EPSbll.listadoEPSByGym(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).DataValueField = "eps_codigo";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).DataTextField = "eps_nombre";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).DataBind();
            ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).Items.Count == 1)
                throw new Exception("El gimnasio no tiene configuradas las EPS");

            // Prepaid health codes are integers on save. The text of the chosen item also decides,
            // through IsOtro, whether txt_OtraEntidadSalud is required.
            MedicinaPrepagadaBll MedicinaPrepagadaBll = new MedicinaPrepagadaBll(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).DataSource = MedicinaPrepagadaBll.listadoMedicinaPrepagadaByGym(cdgimnasio);
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).DataValueField = "entmedprep_codigo";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).DataTextField = "entmedprep_descripcion";
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).DataBind();
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).Items.Count == 1)
                throw new Exception("El gimnasio no tiene configuradas las entidades de salud prepagada");

            //sexos
            SexosBll sexosBll = new SexosBll();
            List<gim_sexos> sexos = new List<gim_sexos>();
            sexos = sexosBll.listaSexos(cdgimnasio);
            // Only the first two sex entries feed the two radio buttons, so fewer than two is
            // rejected. Entries beyond the second are never shown.
            if (sexos.Count < 2)
                throw new Exception("El gimnasio no tiene configurados los sexos");
            ((RadioButton)contenedorPrincipal.FindControl("rbtn_Sexo1")).Text = sexos[0].sex_nombre;
            ((RadioButton)contenedorPrincipal.FindControl("rbtn_Sexo2")).Text = sexos[1].sex_nombre;

            // llenarFechas is called only from here, so the day and year lists are filled on the
            // first request only and come back from view state on postbacks.
            llenarFechas();
        }
        /// <summary>
        /// llena los campos de los combos de fechas
        /// </summary>
        private void llenarFechas()
        {
            // Every month gets 31 days. An impossible pair, such as day 31 with month 4, passes
            // the index checks and is caught when validar parses the date.
            for (int i = 1; i <= 31; i++)
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).Items.Add(i.ToString());
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).Items.Insert(0, new ListItem("DÍA", "0"));

            // Years run newest first, from the current year minus 14 down to the current year
            // minus 100, which is 87 entries. A stored birth year outside that span has no item,
            // so setting it in cargarDatos throws.
            for (int i = (DateTime.Now.Year) - 14; i >= (DateTime.Now.Year) - 100; i--)
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).Items.Add(i.ToString());
            ((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).Items.Insert(0, new ListItem("AÑO", "0"));
        }
        /// <summary>
        /// metodo que valida los datos del formulario
        /// </summary>
        private void validar()
        {
            // Checks run top to bottom and stop at the first failure. The failing check throws
            // with the message to show and leaves focus on its control, so the order below is the
            // order in which the user sees problems.
            Funciones funciones = new Funciones();

            //Validaciones
            if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text = "";
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Focus();
                throw new Exception("Por favor ingrese el correo electrónico.");
            }

            // IsEmail receives the trimmed text, which is the same form that is later saved.
            if (!funciones.IsEmail(((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }

            if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Text = "";
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Focus();
                throw new Exception("Por favor confirme el correo electrónico.");
            }

            if (!funciones.IsEmail(((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }

            // String.Equals compares the trimmed values ordinally and is case-sensitive, so two
            // entries that differ only in letter case are rejected as not matching.
            if (!((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim().Equals(((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Correo_Confirm")).Focus();
                throw new Exception("Los correos electrónicos no coinciden. Por favor verifique.");
            }

            // Index 0 of the day, month and year lists holds the "DÍA", "MES" and "AÑO"
            // placeholders, so these three checks only require that a real item was picked.
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).Focus();
                throw new Exception("Por favor seleccione el día de nacimiento.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Mes")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Mes")).Focus();
                throw new Exception("Por favor seleccione el mes de nacimiento.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).Focus();
                throw new Exception("Por favor seleccione el año de nacimiento.");
            }

            DateTime Nacimiento;
            try
            {
                // The string is built in day/month/year order; for example, day 31 with month 4
                // gives "31/4/" followed by the year. Convert.ToDateTime reads it with the current
                // culture's date order. A day the month does not have makes the parse fail, and
                // the catch reports an invalid date with focus on the day list.
                Nacimiento = Convert.ToDateTime(((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).SelectedValue + "/" + ((DropDownList)contenedorPrincipal.FindControl("ddl_Mes")).SelectedValue + "/" + ((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).SelectedValue);
            }
            catch (Exception)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).Focus();
                throw new Exception("La fecha seleccionada no es válida.");
            }
            // The age is the elapsed days minus 3, divided by 365. For example, 5113 days since
            // birth gives (5113 - 3) / 365 = 14.0, which passes, while 5100 days gives about
            // 13.96, which is rejected. DateTime.Now includes the time of day, so TotalDays
            // carries a fraction.
            TimeSpan difFechas = DateTime.Now - Nacimiento;
            double edad = (difFechas.TotalDays - 3) / 365;
            if (edad < 14)
                throw new Exception("Usted debe tener al menos 14 años cumplidos para poder ser cliente del gimnasio.");

            if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Text = "";
                ((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Focus();
                throw new Exception("Por favor ingrese sus nombres.");
            }

            // SoloLetrasYEspacio is given the untrimmed text, while the empty check above used the
            // trimmed text.
            if (!funciones.SoloLetrasYEspacio(((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Text))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }

            if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Text = "";
                ((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Focus();
                throw new Exception("Por favor ingrese sus apellidos.");
            }

            if (!funciones.SoloLetrasYEspacio(((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Text))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).Focus();
                throw new Exception("Por favor seleccione el medio de transporte.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).Focus();
                throw new Exception("Por favor seleccione su profesión.");
            }

            // The landline is optional. An empty box skips the numeric check; a non-empty value
            // that fails IsNumeric is cleared before the throw.
            if (!String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Telefono")).Text))
            {
                if(!funciones.IsNumeric(((TextBox)contenedorPrincipal.FindControl("txt_Telefono")).Text))
                {
                    ((TextBox)contenedorPrincipal.FindControl("txt_Telefono")).Text = "";
                    ((TextBox)contenedorPrincipal.FindControl("txt_Telefono")).Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }
            }

            // The mobile number is required. Its empty check uses the trimmed text, but IsNumeric
            // below receives the raw text.
            if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Text.Trim()))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Focus();
                throw new Exception("Por favor ingrese su número de celular.");
            }

            if (!funciones.IsNumeric(((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Text))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Text = "";
                ((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Focus();
                throw new Exception("Solo se permiten números sin espacios.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).Focus();
                throw new Exception("Por favor seleccione su barrio.");
            }

            // Index 0 of the children list is "SELECCIONE", so choosing "0" children, which is
            // index 1, passes.
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Numero_Hijos")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Numero_Hijos")).Focus();
                throw new Exception("Por favor seleccione el número de hijos.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).Focus();
                throw new Exception("Por favor seleccione el estrato.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).Focus();
                throw new Exception("Por favor seleccione su EPS.");
            }
            // The "Cliente" session object read here is used only by the theme test at the end of
            // this method.
            OtrosMaestrosBll otrosmaestroBll = new OtrosMaestrosBll();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];

            // An EPS choice that IsOtro accepts makes the extra text box visible and required. Any
            // other choice hides the box again, so after a postback its visibility follows the
            // current choice.
            if (funciones.IsOtro(((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedItem.Text))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Visible = true;
                if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Text.Trim()))
                {
                    ((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Focus();
                    throw new Exception("Por favor especifica cual otra EPS.");
                }
            }
            else
                ((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Visible = false;

            // Index 0 of the RH list is the placeholder, whatever its text and value, and the
            // check rejects it by index alone.
            if (((DropDownList)contenedorPrincipal.FindControl("ddl_RH")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_RH")).Focus();
                throw new Exception("Por favor seleccione su RH.");
            }

            if (((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedIndex == 0)
            {
                ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).Focus();
                throw new Exception("Por favor seleccione su entidad de salud prepagada.");
            }

            // The prepaid health entity and txt_OtraEntidadSalud follow the same show-and-require
            // rule.
            if (funciones.IsOtro(((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedItem.Text))
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Visible = true;
                if (String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Text.Trim()))
                {
                    ((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Focus();
                    throw new Exception("Por favor especifica cual otra entidad de salud.");
                }
            }
            else
            {
                ((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Visible = false;
            }

            // The emergency phone is optional, like the landline; only a non-empty value must pass
            // IsNumeric.
            if (!String.IsNullOrEmpty(((TextBox)contenedorPrincipal.FindControl("txt_Telefono_Emergencia")).Text))
            {
                if (!funciones.IsNumeric(((TextBox)contenedorPrincipal.FindControl("txt_Telefono_Emergencia")).Text))
                {
                    ((TextBox)contenedorPrincipal.FindControl("txt_Telefono_Emergencia")).Text = "";
                    ((TextBox)contenedorPrincipal.FindControl("txt_Telefono_Emergencia")).Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }
            }

            // Accepting the terms is required only when the theme is "Tema_DralaTix", the theme
            // where the contract block is shown.
            if (objSession.Seleccionar_Tema() == "Tema_DralaTix")
            {
                // The theme for this test comes from Seleccionar_Tema on the "Cliente" session
                // object, not from the page's Theme property. A successful save unchecks this box,
                // so every later save needs it checked again.
                if (!((CheckBox)contenedorPrincipal.FindControl("chk_Acepta_Terminos")).Checked)
                    throw new Exception("Debe de leer y aceptar los términos y condiciones.");
            }
        }

        /// <summary>
        /// Reloads the client, overwrites its editable fields from the controls, saves any "other"
        /// free-text entries, then calls UpdateCliente. It relies on validar having run first, so
        /// the Convert.ToInt32 calls below get real codes and not the "SELECCIONE" placeholders.
        /// </summary>
        private void actualizarCliente_SYLATO(string Identificacion, int cdgimnasio)
        {
            //verifica que sea hombre o mujer
            int sexo;
            Funciones funciones = new Funciones();
            // rbtn_Sexo1 maps to the first sex code and rbtn_Sexo2 to the second, in the same
            // order cargarCombos used for the button texts.
            List<gim_sexos> gim_sexoses = new SexosBll().listaSexos(cdgimnasio);
            if (((RadioButton)contenedorPrincipal.FindControl("rbtn_Sexo1")).Checked)
                sexo = gim_sexoses[0].sex_codigo;
            else
                sexo = gim_sexoses[1].sex_codigo;

            //garantiza el formato de fecha valido
            DateTime FechaNacim = Convert.ToDateTime(((DropDownList)contenedorPrincipal.FindControl("ddl_Dia")).SelectedItem + "/" + ((DropDownList)contenedorPrincipal.FindControl("ddl_Mes")).SelectedValue + "/" + ((DropDownList)contenedorPrincipal.FindControl("ddl_Año")).SelectedItem);
            // The birth date above is built from the day item's text, the month value and the year
            // item's text. ListItem.ToString returns the text, and for day and year items the text
            // equals the value, so the string is the same one validar has already parsed.
            gim_clientes cliente = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll();
            cliente = clientesBll.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            // If the client no longer exists, the save stops here, before any field or "other"
            // entry is written.
            if (cliente == null)
                throw new Exception("No existe el cliente a actualizar.");

            //se actualizan los datos en el objeto de base de datos
            cliente.cli_nombres = ((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Text.Trim();
            // dividirApellidos is called on the same trimmed text for both surnames. Element 0
            // becomes the first surname and element 1 the second.
            cliente.cli_primer_apellido = funciones.dividirApellidos(((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Text.Trim())[0];
            cliente.cli_segundo_apellido = funciones.dividirApellidos(((TextBox)contenedorPrincipal.FindControl("txt_Apellidos")).Text.Trim())[1];
            cliente.cli_fecha_nacimien = FechaNacim;
            cliente.cli_direccio = ((TextBox)contenedorPrincipal.FindControl("txt_Direccion")).Text.Trim();
            // The email stored on the client is the same trimmed value that
            // actualizarUsuario_SYLATO writes to the user account.
            cliente.cli_mail = ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim();
            cliente.cli_telefono = funciones.IsNull(((TextBox)contenedorPrincipal.FindControl("txt_Telefono")).Text, "").Trim();
            cliente.cli_celular = funciones.IsNull(((TextBox)contenedorPrincipal.FindControl("txt_Celular")).Text, "").Trim();
            cliente.cli_nombre_Allamar = ((TextBox)contenedorPrincipal.FindControl("txt_Llamar_A")).Text.Trim();
            cliente.cli_telefono_emergencia = ((TextBox)contenedorPrincipal.FindControl("txt_Telefono_Emergencia")).Text.Trim();
            // cli_rh stores the item's text, while cargarDatos selects the item by value. For the
            // blood-type items both are the same string, for example "O+".
            cliente.cli_rh = ((DropDownList)contenedorPrincipal.FindControl("ddl_RH")).SelectedItem.ToString();
            cliente.cli_sexo = sexo;
            cliente.cli_profesion = Convert.ToInt32(((DropDownList)contenedorPrincipal.FindControl("ddl_Profesion")).SelectedValue);
            // The children values "0" to "10" convert directly; validar has already rejected the
            // placeholder.
            cliente.cli_numero_hijos = Convert.ToInt32(((DropDownList)contenedorPrincipal.FindControl("ddl_Numero_Hijos")).SelectedValue);
            cliente.cli_barrio = Convert.ToInt32(((DropDownList)contenedorPrincipal.FindControl("ddl_Barrio")).SelectedValue);
            cliente.cli_universidad = ((TextBox)contenedorPrincipal.FindControl("txt_Universidad")).Text.Trim();
            cliente.cli_eps = ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedValue.ToString();
            cliente.cli_intentmedicinaprepa = Convert.ToInt32(((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedValue);
            cliente.cli_intmediotransp = Convert.ToInt32(((DropDownList)contenedorPrincipal.FindControl("ddl_Medio_Transporte")).SelectedValue);
            cliente.cli_intestrato = Convert.ToInt32(((DropDownList)contenedorPrincipal.FindControl("ddl_Estrato")).SelectedValue);
            // cli_modificado is set to 1 on every save made through this page.
            cliente.cli_modificado = 1;

            /**Grabar otros maestros**/
            /* 
             * The strings are in the following manner
             * 
             * maestro(strTablaMaestro)           
             * descipcion
             * codigo(FKintCodigoMestro)
             * primer campo corresponde al strTablaMaestro
             * segundo campo corresponde a la Descripcion del maestro
             * ultimo campo corresponde al FKintCodigoMaestro usado por la entidad gim_OtrosMaestros
             */
            List<string> OtrosMaestrosList = new List<string>();
            // Each entry is one comma-joined string: the table name, the typed description, then
            // the selected code. Only a list whose chosen item IsOtro accepts adds an entry, so a
            // save passes zero, one or two entries.
            if (funciones.IsOtro(((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedItem.Text))
                OtrosMaestrosList.Add("gim_eps," + ((TextBox)contenedorPrincipal.FindControl("txt_OtraEPS")).Text + "," + ((DropDownList)contenedorPrincipal.FindControl("ddl_EPS")).SelectedValue);
            if (funciones.IsOtro(((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedItem.Text))
                OtrosMaestrosList.Add("gim_entMedicinaPrepa," + ((TextBox)contenedorPrincipal.FindControl("txt_OtraEntidadSalud")).Text + "," + ((DropDownList)contenedorPrincipal.FindControl("ddl_Salud_Prepagada")).SelectedValue);
            // The "other" entries are written before UpdateCliente. If one of those writes throws,
            // UpdateCliente is not reached.
            registrarActualizarOtroMaestro(OtrosMaestrosList);
            clientesBll.UpdateCliente(cliente);
        }

        /// <summary>
        /// Inserts or updates one gim_OtrosMaestros row per entry, looked up by table name and the
        /// session's gym. An existing row is updated in place; otherwise a new row is inserted. An
        /// empty list writes nothing.
        /// </summary>
        private void registrarActualizarOtroMaestro(List<string> maestros)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];
            OtrosMaestrosBll bll = new OtrosMaestrosBll();
            foreach (var maestro in maestros)
            {
                //string{0}: strTablaMaestro,string{1}:strDescripcion,string{2}: intCodigo
                string[] dataMaestro = maestro.Split(',');
                // The fields are read by position after splitting on commas: table name, then
                // description, then code.
                string strTablaMaestro = dataMaestro[0];
                string strDescripcion = dataMaestro[1];
                // The code part must parse as an integer. It is the selected list value that
                // actualizarCliente_SYLATO put at the end of the string.
                int FkintCodigoMaestro = Convert.ToInt32(dataMaestro[2]);
                gim_OtrosMaestros gimOtrosMaestros = new gim_OtrosMaestros();
                gimOtrosMaestros = bll.GetOtroByMaestro(strTablaMaestro, objSession.cdgimnasio);
                // isNew records whether the lookup came back empty. The same object is then filled
                // the same way, and only the final call differs between Insert and Update.
                bool isNew = false;
                if (gimOtrosMaestros == null)
                {
                    gimOtrosMaestros = new gim_OtrosMaestros();
                    isNew = true;
                }

                gimOtrosMaestros.cdgimnasio = objSession.cdgimnasio;
                gimOtrosMaestros.otro_FKintCodigoMestro = FkintCodigoMaestro;
                // The row also records the identification from the session and the trimmed
                // description.
                gimOtrosMaestros.otro_FKstrIdentificacion = objSession.IdentificacionUsuario;
                gimOtrosMaestros.otro_strDescipcion = strDescripcion.Trim();
                gimOtrosMaestros.otro_strTablaMaestro = strTablaMaestro;
                if (!isNew)
                    bll.Update(gimOtrosMaestros);
                else
                    bll.Insert(gimOtrosMaestros);
            }
        }
        /// <summary>
        /// Reads the "Cliente" session object and returns true. btn_Guardar_Click treats a false
        /// result as a failed update.
        /// </summary>
        private bool actualizarCliente_MSW()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];
            return true;
        }

        /// <summary>
        /// Updates the sign-in account found by identification. The email and usu_usuario both take
        /// the new email, and the name takes the first names only. A missing account throws after
        /// actualizarCliente_SYLATO has already written the client record.
        /// </summary>
        private void actualizarUsuario_SYLATO(string Identificacion)
        {
            UsuariosBll usuariosbll = new UsuariosBll();
            gim_usuarios usuario = new gim_usuarios();

            //obtiene el objeto a actualizar
            usuario = usuariosbll.GetUsuarioByIdentificacion(Identificacion);

            if (usuario == null)
                throw new Exception("No se encontró el usuario a actualizar.");

            // The replication flags and usu_modificado are set on every save, together with the
            // edited fields.
            usuario.bool_modificado_replica = true;
            usuario.email = ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim();                      //campo del correo electrónico
            usuario.nombre = ((TextBox)contenedorPrincipal.FindControl("txt_Nombres")).Text.Trim();                    //campo de los nombres del usuario
            usuario.bits_replica = "111111111111111111111111111111";
            usuario.usu_modificado = 1;
            usuario.usu_usuario = ((TextBox)contenedorPrincipal.FindControl("txt_Correo")).Text.Trim();                 //debe de tener el mismo nombre y el correo electrónico

            usuariosbll.UpdateUsuario(usuario);
        }

        /// <summary>
        /// Passes the gym and branch from the "Cliente" session and the new email to
        /// registrarInicioSesion_Cliente. It runs only after both updates have succeeded.
        /// </summary>
        private void actualizarSession(string Usuario)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];

            RegistrarSesion registrosesiones = new RegistrarSesion();
            registrosesiones.registrarInicioSesion_Cliente(objSession.cdgimnasio, objSession.IdSucursal, Usuario);
        }
        #region METODOS_PRIVADOS

        /// <summary>
        /// This builds the "Tema_DralaTix" form: HTML fragments from VWActualizarDatos interleaved
        /// with controls. The IDs set below are the strings every FindControl call in this page
        /// relies on. The order of Controls.Add must stay the same on every request.
        /// </summary>
        private void CargarControlesDralaTix()
        {
            try
            {
                // objvista supplies the HTML fragments vwMFParte1 to vwMFParte30 that surround the
                // controls.
                global::NorriVo.Core.Vistas.Cliente.MiCuenta.VWActualizarDatos objvista = new global::NorriVo.Core.Vistas.Cliente.MiCuenta.VWActualizarDatos();

                // Each control is a new instance on every request. Posted values and view state
                // reach it once a control with the same ID is added at the same place in the tree.
                Label lblMensaje = new Label();
                TextBox txt_Correo = new TextBox();
                TextBox txt_Correo_Confirm = new TextBox();
                RadioButton rbtn_Sexo1 = new RadioButton();
                RadioButton rbtn_Sexo2 = new RadioButton();
                DropDownList ddl_Dia = new DropDownList();
                DropDownList ddl_Mes = new DropDownList();
                DropDownList ddl_Año = new DropDownList();
                TextBox txt_Nombres = new TextBox();
                TextBox txt_Apellidos = new TextBox();
                DropDownList ddl_Medio_Transporte = new DropDownList();
                DropDownList ddl_Profesion = new DropDownList();
                TextBox txt_Universidad = new TextBox();
                TextBox txt_Direccion = new TextBox();
                DropDownList ddl_Barrio = new DropDownList();
                DropDownList ddl_Numero_Hijos = new DropDownList();
                DropDownList ddl_Estrato = new DropDownList();
                TextBox txt_Telefono = new TextBox();
                TextBox txt_Celular = new TextBox();
                DropDownList ddl_EPS = new DropDownList();
                TextBox txt_OtraEPS = new TextBox();
                DropDownList ddl_RH = new DropDownList();
                DropDownList ddl_Salud_Prepagada = new DropDownList();
                TextBox txt_OtraEntidadSalud = new TextBox();
                TextBox txt_Llamar_A = new TextBox();
                TextBox txt_Telefono_Emergencia = new TextBox();
                CheckBox chk_Acepta_Terminos = new CheckBox();
                LinkButton btn_Cancelar = new LinkButton();
                LinkButton btn_Guardar = new LinkButton();
                HtmlGenericControl div_Contrato = new HtmlGenericControl("div");

                // These IDs are the keys every FindControl call in the page uses. Renaming one
                // here without also renaming it in the other builder breaks the shared code under
                // this theme.
                lblMensaje.ID = "lblMensaje";
                txt_Correo.ID = "txt_Correo";
                txt_Correo_Confirm.ID = "txt_Correo_Confirm";
                txt_Correo_Confirm.ID = "txt_Correo_Confirm";
                rbtn_Sexo1.ID = "rbtn_Sexo1";
                rbtn_Sexo2.ID = "rbtn_Sexo2";
                ddl_Dia.ID = "ddl_Dia";
                ddl_Mes.ID = "ddl_Mes";
                ddl_Año.ID = "ddl_Año";
                txt_Nombres.ID = "txt_Nombres";
                txt_Apellidos.ID = "txt_Apellidos";
                ddl_Medio_Transporte.ID = "ddl_Medio_Transporte";
                ddl_Profesion.ID = "ddl_Profesion";
                txt_Universidad.ID = "txt_Universidad";
                txt_Direccion.ID = "txt_Direccion";
                ddl_Barrio.ID = "ddl_Barrio";
                ddl_Numero_Hijos.ID = "ddl_Numero_Hijos";
                ddl_Estrato.ID = "ddl_Estrato";
                txt_Telefono.ID = "txt_Telefono";
                txt_Celular.ID = "txt_Celular";
                ddl_EPS.ID = "ddl_EPS";
                txt_OtraEPS.ID = "txt_OtraEPS";
                ddl_RH.ID = "ddl_RH";
                ddl_Salud_Prepagada.ID = "ddl_Salud_Prepagada";
                txt_OtraEntidadSalud.ID = "txt_OtraEntidadSalud";
                txt_Llamar_A.ID = "txt_Llamar_A";
                txt_Telefono_Emergencia.ID = "txt_Telefono_Emergencia";
                chk_Acepta_Terminos.ID = "chk_Acepta_Terminos";
                btn_Cancelar.ID = "btn_Cancelar";
                btn_Guardar.ID = "btn_Guardar";
                // DivContrato is the ID that ocultarDivContrato looks up to hide the contract
                // block.
                div_Contrato.ID = "DivContrato";
                div_Contrato.Attributes.Add("class", "FormCentrado");
                div_Contrato.Attributes.Add("style", "width: 100%");

                txt_Correo.CssClass = "form-text";
                txt_Correo.MaxLength = 50;
                txt_Correo_Confirm.CssClass = "form-text";
                txt_Correo_Confirm.MaxLength = 50;
                rbtn_Sexo1.GroupName = "Sexo";
                // rbtn_Sexo1 starts checked. On the first request cargarDatos sets the stored sex,
                // and on postbacks the posted choice wins.
                rbtn_Sexo1.Checked = true;
                rbtn_Sexo2.GroupName = "Sexo";
                ddl_Dia.CssClass = "form-select";
                ddl_Mes.CssClass = "form-select";
                ddl_Año.CssClass = "form-select";
                txt_Nombres.CssClass = "form-text";
                txt_Nombres.MaxLength = 50;
                txt_Apellidos.CssClass = "form-text";
                txt_Apellidos.MaxLength = 50;
                ddl_Medio_Transporte.CssClass = "indicia form-select required";
                ddl_Profesion.CssClass = "indicia form-select required";
                txt_Universidad.CssClass = "form-text";
                txt_Universidad.MaxLength = 100;
                txt_Direccion.CssClass = "form-text";
                txt_Direccion.MaxLength = 50;
                ddl_Barrio.CssClass = "indicia form-select required";
                ddl_Numero_Hijos.CssClass = "form-select";
                ddl_Estrato.CssClass = "indicia form-select required";
                txt_Telefono.CssClass = "form-text";
                txt_Telefono.MaxLength = 15;
                txt_Celular.CssClass = "form-text";
                txt_Celular.MaxLength = 15;
                ddl_EPS.CssClass = "form-select";
                txt_OtraEPS.Attributes.Add("PlaceHolder", "¿ CUAL OTRA EPS ?");
                txt_OtraEPS.Visible = false;
                ddl_RH.CssClass = "form-select";
                ddl_Salud_Prepagada.CssClass = "form-select";
                txt_OtraEntidadSalud.Attributes.Add("PlaceHolder", "¿ CUAL OTRA ENTIDAD ?");
                txt_OtraEntidadSalud.Visible = false;
                txt_Llamar_A.CssClass = "form-text";
                txt_Llamar_A.MaxLength = 50;
                txt_Telefono_Emergencia.CssClass = "form-text";
                txt_Telefono_Emergencia.MaxLength = 15;
                chk_Acepta_Terminos.CssClass = "webform form-radio";
                chk_Acepta_Terminos.Text = "¿ACEPTA EL CONTRATO, AUTORIZACIÓN Y POLÍTICA DE TRATAMIENTO DE DATOS?";
                btn_Cancelar.Text = "CANCELAR";
                btn_Cancelar.CssClass = "btn_next btnAtras";
                // CausesValidation is off on both buttons, so page validators are not run. All
                // checks are done by validar in the Save handler.
                btn_Cancelar.CausesValidation = false;
                // The Click handlers are attached on every request, because the buttons are
                // recreated each time and Click fires only for handlers present during the
                // postback.
                btn_Cancelar.Click += new EventHandler(btn_Cancelar_Click);
                btn_Guardar.Text = "GUARDAR";
                btn_Guardar.CssClass = "btn_next btnSiguiente";
                btn_Guardar.CausesValidation = false;
                btn_Guardar.Click += new EventHandler(btn_Guardar_Click);

                // The month values "1" to "12" match DateTime.Month.ToString() in cargarDatos and
                // the middle part of the date string parsed in validar.
                ddl_Mes.Items.Insert(0, new ListItem("MES", "0"));
                ddl_Mes.Items.Insert(1, new ListItem("Enero", "1"));
                ddl_Mes.Items.Insert(2, new ListItem("Febrero", "2"));
                ddl_Mes.Items.Insert(3, new ListItem("Marzo", "3"));
                ddl_Mes.Items.Insert(4, new ListItem("Abril", "4"));
                ddl_Mes.Items.Insert(5, new ListItem("Mayo", "5"));
                ddl_Mes.Items.Insert(6, new ListItem("Junio", "6"));
                ddl_Mes.Items.Insert(7, new ListItem("Julio", "7"));
                ddl_Mes.Items.Insert(8, new ListItem("Agosto", "8"));
                ddl_Mes.Items.Insert(9, new ListItem("Septiembre", "9"));
                ddl_Mes.Items.Insert(10, new ListItem("Octubre", "10"));
                ddl_Mes.Items.Insert(11, new ListItem("Noviembre", "11"));
                ddl_Mes.Items.Insert(12, new ListItem("Diciembre", "12"));

                // The list holds the placeholder at index 0, then the values "0" to "10", which
                // are converted with Convert.ToInt32 on save.
                ddl_Numero_Hijos.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
                ddl_Numero_Hijos.Items.Insert(1, new ListItem("0", "0"));
                ddl_Numero_Hijos.Items.Insert(2, new ListItem("1", "1"));
                ddl_Numero_Hijos.Items.Insert(3, new ListItem("2", "2"));
                ddl_Numero_Hijos.Items.Insert(4, new ListItem("3", "3"));
                ddl_Numero_Hijos.Items.Insert(5, new ListItem("4", "4"));
                ddl_Numero_Hijos.Items.Insert(6, new ListItem("5", "5"));
                ddl_Numero_Hijos.Items.Insert(7, new ListItem("6", "6"));
                ddl_Numero_Hijos.Items.Insert(8, new ListItem("7", "7"));
                ddl_Numero_Hijos.Items.Insert(9, new ListItem("8", "8"));
                ddl_Numero_Hijos.Items.Insert(10, new ListItem("9", "9"));
                ddl_Numero_Hijos.Items.Insert(11, new ListItem("10", "10"));

                // Index 0 is the placeholder that validar rejects. The blood types that follow
                // have the same text and value, which matters because cargarDatos selects by value
                // while actualizarCliente_SYLATO saves the text.
                ddl_RH.Items.Insert(0, new ListItem("0", "SELECCIONE"));
                ddl_RH.Items.Insert(1, new ListItem("A+", "A+"));
                ddl_RH.Items.Insert(2, new ListItem("A-", "A-"));
                ddl_RH.Items.Insert(3, new ListItem("AB+", "AB+"));
                ddl_RH.Items.Insert(4, new ListItem("AB-", "AB-"));
                ddl_RH.Items.Insert(5, new ListItem("B+", "B+"));
                ddl_RH.Items.Insert(6, new ListItem("B-", "B-"));
                ddl_RH.Items.Insert(7, new ListItem("O+", "O+"));
                ddl_RH.Items.Insert(8, new ListItem("O-", "O-"));

                // The contract block is assembled before it is added as one control, so
                // ocultarDivContrato can hide the text and the checkbox together.
                div_Contrato.Controls.Add(new LiteralControl(objvista.vwMFParte27));
                div_Contrato.Controls.Add(chk_Acepta_Terminos);
                div_Contrato.Controls.Add(new LiteralControl(objvista.vwMFParte28));

                // Fragments and controls alternate in this exact order. View state for dynamic
                // children is matched by their position in the tree, so the sequence must be the
                // same on a request and its postback.
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte1));
                contenedorPrincipal.Controls.Add(lblMensaje);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte2));
                contenedorPrincipal.Controls.Add(txt_Correo);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte3));
                contenedorPrincipal.Controls.Add(txt_Correo_Confirm);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte4));
                contenedorPrincipal.Controls.Add(rbtn_Sexo1);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte5));
                contenedorPrincipal.Controls.Add(rbtn_Sexo2);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte6));
                contenedorPrincipal.Controls.Add(ddl_Dia);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte7));
                contenedorPrincipal.Controls.Add(ddl_Mes);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte7));
                contenedorPrincipal.Controls.Add(ddl_Año);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte8));
                contenedorPrincipal.Controls.Add(txt_Nombres);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte9));
                contenedorPrincipal.Controls.Add(txt_Apellidos);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte10));
                contenedorPrincipal.Controls.Add(ddl_Medio_Transporte);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte11));
                contenedorPrincipal.Controls.Add(ddl_Profesion);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte12));
                contenedorPrincipal.Controls.Add(txt_Universidad);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte13));
                contenedorPrincipal.Controls.Add(txt_Direccion);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte14));
                contenedorPrincipal.Controls.Add(ddl_Barrio);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte15));
                contenedorPrincipal.Controls.Add(ddl_Numero_Hijos);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte16));
                contenedorPrincipal.Controls.Add(ddl_Estrato);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte17));
                contenedorPrincipal.Controls.Add(txt_Telefono);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte18));
                contenedorPrincipal.Controls.Add(txt_Celular);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte19));
                contenedorPrincipal.Controls.Add(ddl_EPS);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte20));
                contenedorPrincipal.Controls.Add(txt_OtraEPS);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte21));
                contenedorPrincipal.Controls.Add(ddl_RH);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte22));
                contenedorPrincipal.Controls.Add(ddl_Salud_Prepagada);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte23));
                contenedorPrincipal.Controls.Add(txt_OtraEntidadSalud);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte24));
                contenedorPrincipal.Controls.Add(txt_Llamar_A);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte25));
                contenedorPrincipal.Controls.Add(txt_Telefono_Emergencia);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte26));
                // The contract div is placed between the emergency phone field and the buttons.
                contenedorPrincipal.Controls.Add(div_Contrato);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte29));
                contenedorPrincipal.Controls.Add(btn_Cancelar);
                contenedorPrincipal.Controls.Add(btn_Guardar);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwMFParte30));
            }
            catch (Exception exc)
            {
                // This builder is called only under "Tema_DralaTix", so a failure here takes the
                // lblMensaje branch. The catch keeps the failure from reaching Page_Load.
                if (Theme == "Tema_DralaTix")
                {
                    Funciones funciones = new Funciones();
                    ((Label)contenedorPrincipal.FindControl("lblMensaje")).Text = funciones.Mostrar_Mensaje(exc.Message, 2);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "abrirError", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(exc.Message) + "');", true);
                }
            }
        }

        /// <summary>
        /// This builds the Gymsoft-theme form with the same control IDs as the "Tema_DralaTix"
        /// builder, so the shared code works with either theme. It also fills the breadcrumb and
        /// script placeholders.
        /// </summary>
        private void CargarControlesGymSoft()
        {
            try
            {
                // objvista supplies the vwGSParte fragments for this theme, plus vwBreadcrumbs and
                // vwScript.
                global::NorriVo.Core.Vistas.Cliente.MiCuenta.VWActualizarDatos objvista = new global::NorriVo.Core.Vistas.Cliente.MiCuenta.VWActualizarDatos();

                Label lblMensaje = new Label();
                TextBox txt_Correo = new TextBox();
                TextBox txt_Correo_Confirm = new TextBox();
                RadioButton rbtn_Sexo1 = new RadioButton();
                RadioButton rbtn_Sexo2 = new RadioButton();
                DropDownList ddl_Dia = new DropDownList();
                DropDownList ddl_Mes = new DropDownList();
                DropDownList ddl_Año = new DropDownList();
                TextBox txt_Nombres = new TextBox();
                TextBox txt_Apellidos = new TextBox();
                DropDownList ddl_Medio_Transporte = new DropDownList();
                DropDownList ddl_Profesion = new DropDownList();
                TextBox txt_Universidad = new TextBox();
                TextBox txt_Direccion = new TextBox();
                DropDownList ddl_Barrio = new DropDownList();
                DropDownList ddl_Numero_Hijos = new DropDownList();
                DropDownList ddl_Estrato = new DropDownList();
                TextBox txt_Telefono = new TextBox();
                TextBox txt_Celular = new TextBox();
                DropDownList ddl_EPS = new DropDownList();
                TextBox txt_OtraEPS = new TextBox();
                DropDownList ddl_RH = new DropDownList();
                DropDownList ddl_Salud_Prepagada = new DropDownList();
                TextBox txt_OtraEntidadSalud = new TextBox();
                TextBox txt_Llamar_A = new TextBox();
                TextBox txt_Telefono_Emergencia = new TextBox();
                CheckBox chk_Acepta_Terminos = new CheckBox();
                LinkButton btn_Cancelar = new LinkButton();
                LinkButton btn_Guardar = new LinkButton();
                HtmlGenericControl div_Contrato = new HtmlGenericControl("div");
                // myPannel is an UpdatePanel that will hold the Cancel and Save buttons and the
                // fragments around them.
                UpdatePanel myPannel = new UpdatePanel();

                // These are the same IDs as in the other builder, which the shared FindControl
                // calls depend on.
                lblMensaje.ID = "lblMensaje";
                txt_Correo.ID = "txt_Correo";
                txt_Correo_Confirm.ID = "txt_Correo_Confirm";
                txt_Correo_Confirm.ID = "txt_Correo_Confirm";
                rbtn_Sexo1.ID = "rbtn_Sexo1";
                rbtn_Sexo2.ID = "rbtn_Sexo2";
                ddl_Dia.ID = "ddl_Dia";
                ddl_Mes.ID = "ddl_Mes";
                ddl_Año.ID = "ddl_Año";
                txt_Nombres.ID = "txt_Nombres";
                txt_Apellidos.ID = "txt_Apellidos";
                ddl_Medio_Transporte.ID = "ddl_Medio_Transporte";
                ddl_Profesion.ID = "ddl_Profesion";
                txt_Universidad.ID = "txt_Universidad";
                txt_Direccion.ID = "txt_Direccion";
                ddl_Barrio.ID = "ddl_Barrio";
                ddl_Numero_Hijos.ID = "ddl_Numero_Hijos";
                ddl_Estrato.ID = "ddl_Estrato";
                txt_Telefono.ID = "txt_Telefono";
                txt_Celular.ID = "txt_Celular";
                ddl_EPS.ID = "ddl_EPS";
                txt_OtraEPS.ID = "txt_OtraEPS";
                ddl_RH.ID = "ddl_RH";
                ddl_Salud_Prepagada.ID = "ddl_Salud_Prepagada";
                txt_OtraEntidadSalud.ID = "txt_OtraEntidadSalud";
                txt_Llamar_A.ID = "txt_Llamar_A";
                txt_Telefono_Emergencia.ID = "txt_Telefono_Emergencia";
                chk_Acepta_Terminos.ID = "chk_Acepta_Terminos";
                btn_Cancelar.ID = "btn_Cancelar";
                btn_Guardar.ID = "btn_Guardar";
                div_Contrato.ID = "DivContrato";


                // The month, children and blood-type lists are the same as in the other builder,
                // so cargarDatos, validar and the save code read them the same way.
                ddl_Mes.Items.Insert(0, new ListItem("MES", "0"));
                ddl_Mes.Items.Insert(1, new ListItem("Enero", "1"));
                ddl_Mes.Items.Insert(2, new ListItem("Febrero", "2"));
                ddl_Mes.Items.Insert(3, new ListItem("Marzo", "3"));
                ddl_Mes.Items.Insert(4, new ListItem("Abril", "4"));
                ddl_Mes.Items.Insert(5, new ListItem("Mayo", "5"));
                ddl_Mes.Items.Insert(6, new ListItem("Junio", "6"));
                ddl_Mes.Items.Insert(7, new ListItem("Julio", "7"));
                ddl_Mes.Items.Insert(8, new ListItem("Agosto", "8"));
                ddl_Mes.Items.Insert(9, new ListItem("Septiembre", "9"));
                ddl_Mes.Items.Insert(10, new ListItem("Octubre", "10"));
                ddl_Mes.Items.Insert(11, new ListItem("Noviembre", "11"));
                ddl_Mes.Items.Insert(12, new ListItem("Diciembre", "12"));

                ddl_Numero_Hijos.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
                ddl_Numero_Hijos.Items.Insert(1, new ListItem("0", "0"));
                ddl_Numero_Hijos.Items.Insert(2, new ListItem("1", "1"));
                ddl_Numero_Hijos.Items.Insert(3, new ListItem("2", "2"));
                ddl_Numero_Hijos.Items.Insert(4, new ListItem("3", "3"));
                ddl_Numero_Hijos.Items.Insert(5, new ListItem("4", "4"));
                ddl_Numero_Hijos.Items.Insert(6, new ListItem("5", "5"));
                ddl_Numero_Hijos.Items.Insert(7, new ListItem("6", "6"));
                ddl_Numero_Hijos.Items.Insert(8, new ListItem("7", "7"));
                ddl_Numero_Hijos.Items.Insert(9, new ListItem("8", "8"));
                ddl_Numero_Hijos.Items.Insert(10, new ListItem("9", "9"));
                ddl_Numero_Hijos.Items.Insert(11, new ListItem("10", "10"));

                ddl_RH.Items.Insert(0, new ListItem("0", "SELECCIONE"));
                ddl_RH.Items.Insert(1, new ListItem("A+", "A+"));
                ddl_RH.Items.Insert(2, new ListItem("A-", "A-"));
                ddl_RH.Items.Insert(3, new ListItem("AB+", "AB+"));
                ddl_RH.Items.Insert(4, new ListItem("AB-", "AB-"));
                ddl_RH.Items.Insert(5, new ListItem("B+", "B+"));
                ddl_RH.Items.Insert(6, new ListItem("B-", "B-"));
                ddl_RH.Items.Insert(7, new ListItem("O+", "O+"));
                ddl_RH.Items.Insert(8, new ListItem("O-", "O-"));

                // Here every text box has a MaxLength of 50. Under the other theme the phone boxes
                // are limited to 15 characters.
                txt_Correo.MaxLength = 50;
                txt_Correo.TabIndex = (short)1;
                txt_Correo_Confirm.MaxLength = 50;
                txt_Correo_Confirm.TabIndex = (short)2;
                // The onpaste handler returns false, which blocks pasting into the confirmation
                // box in the browser, so the email has to be typed twice.
                txt_Correo_Confirm.Attributes.Add("onpaste", "return false");

                txt_Nombres.MaxLength = 50;
                txt_Apellidos.MaxLength = 50;
                txt_Universidad.MaxLength = 50;
                txt_Direccion.MaxLength = 50;
                txt_Telefono.MaxLength = 50;
                txt_Celular.MaxLength = 50;
                // Unlike in the other builder, txt_OtraEPS and txt_OtraEntidadSalud are not hidden
                // here. They render until validar hides them for a choice that IsOtro does not
                // accept.
                txt_OtraEPS.MaxLength = 50;
                txt_OtraEPS.Attributes.Add("PlaceHolder", " ¿ Cual otra EPS ?");
                txt_OtraEntidadSalud.MaxLength = 50;
                txt_OtraEntidadSalud.Attributes.Add("PlaceHolder", " ¿ Cual otra Entidad ?");
                txt_Llamar_A.MaxLength = 50;
                txt_Telefono_Emergencia.MaxLength = 50;

                rbtn_Sexo1.GroupName = "Sexo";
                rbtn_Sexo1.Checked = true;
                rbtn_Sexo2.GroupName = "Sexo";

                chk_Acepta_Terminos.Text = "¿Acepta el contrato, Autorizacion y política de tratamiento de Datos?";
                ddl_Dia.CssClass = "browser-default";
                ddl_Mes.CssClass = "browser-default";
                ddl_Año.CssClass = "browser-default";
                ddl_Medio_Transporte.CssClass = "indicia browser-default";
                ddl_Profesion.CssClass = "indicia browser-default";
                ddl_Barrio.CssClass = "indicia browser-default";
                ddl_Numero_Hijos.CssClass = "indicia browser-default";
                ddl_Estrato.CssClass = "indicia browser-default";
                ddl_EPS.CssClass = "indicia browser-default";
                ddl_Salud_Prepagada.CssClass = "indicia browser-default";
                ddl_RH.CssClass = "indicia browser-default";
                btn_Cancelar.Text = "CANCELAR";
                btn_Cancelar.CssClass = "btn-large waves-effect waves-light grey darken-3";
                // As in the other builder, CausesValidation is off and the Click handlers are
                // attached again on every request.
                btn_Cancelar.CausesValidation = false;
                btn_Cancelar.Click += new EventHandler(btn_Cancelar_Click);
                btn_Guardar.Text = "GUARDAR";
                btn_Guardar.CssClass = "btn-large waves-effect waves-light grey darken-3";
                btn_Guardar.CausesValidation = false;
                btn_Guardar.Click += new EventHandler(btn_Guardar_Click);
                // The contract block wraps the checkbox in fragments 28 and 29, so
                // ocultarDivContrato can hide them as one unit.
                div_Contrato.Controls.Add(new LiteralControl(objvista.vwGSParte28));
                div_Contrato.Controls.Add(chk_Acepta_Terminos);
                div_Contrato.Controls.Add(new LiteralControl(objvista.vwGSParte29));
                // The buttons go into the UpdatePanel's ContentTemplateContainer, which is the
                // part the panel renders, with fragments 31 to 33 around them.
                myPannel.ContentTemplateContainer.Controls.Add(new LiteralControl(objvista.vwGSParte31));
                myPannel.ContentTemplateContainer.Controls.Add(btn_Cancelar);
                myPannel.ContentTemplateContainer.Controls.Add(new LiteralControl(objvista.vwGSParte32));
                myPannel.ContentTemplateContainer.Controls.Add(btn_Guardar);
                myPannel.ContentTemplateContainer.Controls.Add(new LiteralControl(objvista.vwGSParte33));
                // Only this theme fills the breadcrumb panel and the divscript placeholder; under
                // "Tema_DralaTix" both stay empty.
                contenedorBreadCrumbs.Controls.Add(new LiteralControl(objvista.vwBreadcrumbs));
                divscript.Controls.Add(new LiteralControl(objvista.vwScript));
                // The same order rule applies as in the other builder. Fragments and controls
                // alternate, and the panel with the buttons comes just before the closing
                // fragment.
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte1));
                contenedorPrincipal.Controls.Add(lblMensaje);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte2));
                contenedorPrincipal.Controls.Add(txt_Correo);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte3));
                contenedorPrincipal.Controls.Add(txt_Correo_Confirm);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte4));
                contenedorPrincipal.Controls.Add(rbtn_Sexo1);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte5));
                contenedorPrincipal.Controls.Add(rbtn_Sexo2);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte6));
                contenedorPrincipal.Controls.Add(ddl_Dia);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte7));
                contenedorPrincipal.Controls.Add(ddl_Mes);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte8));
                contenedorPrincipal.Controls.Add(ddl_Año);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte9));
                contenedorPrincipal.Controls.Add(txt_Nombres);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte10));
                contenedorPrincipal.Controls.Add(txt_Apellidos);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte11));
                contenedorPrincipal.Controls.Add(ddl_Medio_Transporte);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte12));
                contenedorPrincipal.Controls.Add(ddl_Profesion);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte13));
                contenedorPrincipal.Controls.Add(txt_Universidad);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte14));
                contenedorPrincipal.Controls.Add(txt_Direccion);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte15));
                contenedorPrincipal.Controls.Add(ddl_Barrio);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte16));
                contenedorPrincipal.Controls.Add(ddl_Numero_Hijos);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte17));
                contenedorPrincipal.Controls.Add(ddl_Estrato);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte18));
                contenedorPrincipal.Controls.Add(txt_Telefono);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte19));
                contenedorPrincipal.Controls.Add(txt_Celular);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte20));
                contenedorPrincipal.Controls.Add(ddl_EPS);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte21));
                contenedorPrincipal.Controls.Add(txt_OtraEPS);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte22));
                contenedorPrincipal.Controls.Add(ddl_RH);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte23));
                contenedorPrincipal.Controls.Add(ddl_Salud_Prepagada);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte24));
                contenedorPrincipal.Controls.Add(txt_OtraEntidadSalud);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte25));
                contenedorPrincipal.Controls.Add(txt_Llamar_A);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte26));
                contenedorPrincipal.Controls.Add(txt_Telefono_Emergencia);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte27));
                contenedorPrincipal.Controls.Add(div_Contrato);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte30));
                contenedorPrincipal.Controls.Add(myPannel);
                contenedorPrincipal.Controls.Add(new LiteralControl(objvista.vwGSParte34));

            }
            catch (Exception exc)
            {
                // This builder runs only when Theme is not "Tema_DralaTix", so a failure takes the
                // abrirError branch. That branch uses the "abrirError" key and the 'Error' title,
                // which are separate from the "MostrarMensaje" key used by the handlers.
                if (Theme == "Tema_DralaTix")
                {
                    Funciones funciones = new Funciones();
                    ((Label)contenedorPrincipal.FindControl("lblMensaje")).Text = funciones.Mostrar_Mensaje(exc.Message, 2);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "abrirError", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(exc.Message) + "');", true);
                }
            }

        }
        #endregion
    }
}
