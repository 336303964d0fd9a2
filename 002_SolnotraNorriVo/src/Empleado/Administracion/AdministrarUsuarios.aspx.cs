/*
 * Runs an ASP.NET Web Forms page where staff list, create and edit client users of the company
 * held in Session["IdEmpresa"]. Botones puts the controls into the state each operation needs:
 * "Nuevo" fills the company, status and application lists and empties the grid, while the other
 * paths reload the company's users into gridUsuarios. Most listing paths also keep that DataTable
 * in Session["Registros"], which sorting reuses. Selecting a row copies the user into the
 * dropdowns and into plain HTML inputs, and stores its id and a text snapshot in two labels that
 * the update postback reads back. Save and update read the posted inputs, reject name clashes,
 * write the user and log a movement with the row as it reads afterwards.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.MelleTiaControler;
using System.Data;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    /// <summary>
    /// Page state lasts one request, so every field below is rebuilt empty on each postback. Only
    /// Session, ViewState and the controls carry values between requests.
    /// </summary>
    public class Empleado_Administracion_AdministrarUsuarios : System.Web.UI.Page
    {
        #region "Controles"
        /// <summary>
        /// Single channel for messages back to the browser, success messages included. Each value
        /// starts with "Error," followed by the exception text.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected DropDownList ddlEmpresa;
        protected DropDownList ddlAplicacion;
        protected DropDownList ddlRol;
        protected DropDownList ddlGenero;
        protected DropDownList ddlEstado;
        protected LinkButton imgNuevo;
        protected LinkButton imgGuardar;
        protected LinkButton imgActualizar;
        protected LinkButton linkMostrarTodosRegistros0;
        protected GridView gridUsuarios;
        /// <summary>
        /// Holds the id of the grid row last selected, and imgActualizar_Click1 parses it back as
        /// the user to update. If no row was selected, parsing it fails and the update stops in its
        /// catch.
        /// </summary>
        protected Label lblIdUsuario;
        /// <summary>
        /// Comma-joined snapshot of the selected user's row as it was loaded, in the same column
        /// order as the RegistroDespues strings. The update logs it as RegistroAntes.
        /// </summary>
        protected Label lblRegistroAntes;
        #endregion "Controles"

        #region "Instancias"
        private eUsuariosClientes objeUsuarios = new eUsuariosClientes();
        private nUsuariosClientes objnUsuarios = new nUsuariosClientes();
        private eEstados objeEstados = new eEstados();
        private nEstados objnEstados = new nEstados();
        private nEncriptaDesdencripta objnEncriptaDesencripta = new nEncriptaDesdencripta();
        private nEmpresas objnEmpresas = new nEmpresas();
        private eEmpresas objeEmpresas = new eEmpresas();
        private nRoles objnRoles = new nRoles();
        private eRoles objeRoles = new eRoles();
        /// <summary>
        /// Starts true on every request. The save handler sets it false only on the line before it
        /// throws, so the flag never changes which branch runs afterwards.
        /// </summary>
        private bool booFlujoAplicacion = true;
        private eDetalleMovimientos objeDetalleMovimientos = new eDetalleMovimientos();
        private nDetalleMovimientos objnDetalleMovimientos = new nDetalleMovimientos();
        private nDetallePlanes objnDetallePlanes = new nDetallePlanes();
        private eDetallePlanes objeDetallePlanes = new eDetallePlanes();
        private nAplicaciones objnAplicaciones = new nAplicaciones();
        #endregion "Instancias"

        #region "Funciones"
        /// <summary>
        /// Switches the page into the state for one operation: "Nuevo", "Guardar", "Actualizar",
        /// "Eliminar" or "Seleccionar". Any other value does nothing. Exceptions are caught here
        /// and written to hdMensajeError, so the caller goes on normally.
        /// </summary>
        private void Botones(string Operacion)
        {
            try
            {
                if (Operacion == "Nuevo")
                {
                    ddlAplicacion.Items.Insert(0, "Aplicación:");
                    ddlAplicacion.Items.Clear();
                    ddlRol.Items.Insert(0, "Rol:");
                    ddlRol.Items.Clear();
                    // Convert.ToInt32 turns a missing session value into 0, so without a session
                    // company every lookup below runs for id 0 instead of failing.
                    objeEmpresas.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);

                    DataTable dtEmpresas = new DataTable();
                    // The company dropdown is bound from a lookup of the session company alone, so
                    // the only choice offered is the session's own company.
                    dtEmpresas = objnEmpresas.ListarPorId(objeEmpresas);
                    ddlEmpresa.DataSource = dtEmpresas;
                    ddlEmpresa.DataBind();

                    objeEstados.NombreTabla = "tblUsuariosClientes";
                    ddlEstado.DataSource = objnEstados.ListarPorTabla(objeEstados);
                    ddlEstado.DataBind();
                    ddlEstado.Items.Insert(0, "Estado:");

                    objeDetallePlanes.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                    // The applications come from the plans of the session company, and the
                    // "Aplicación:" prompt is added after binding so that it sits at index 0.
                    ddlAplicacion.DataSource = objnDetallePlanes.ListarAplicacionesPorEmpresa(objeDetallePlanes);
                    ddlAplicacion.DataBind();
                    ddlAplicacion.Items.Insert(0, "Aplicación:");

                    // A count of 1 means only the prompt is present: no application came back for
                    // the company. In that case the exception skips the button and grid setup
                    // below.
                    if (ddlAplicacion.Items.Count == 1){
                        throw new Exception("La empresa seleccionada no tiene plan vigente o activo");
                    }

                    imgGuardar.Enabled = true;
                    imgActualizar.Enabled = false;

                    // Binding null empties the grid, and index -1 clears any highlighted row, so
                    // nothing stays selected from an earlier record.
                    gridUsuarios.DataSource = null;
                    gridUsuarios.DataBind();
                    gridUsuarios.SelectedIndex = -1;

                    // The role list holds only its prompt until an application is chosen in
                    // ddlAplicacion_SelectedIndexChanged, which loads the roles for that company
                    // and application.
                    ddlRol.Items.Insert(0, "Rol:");
                    ddlRol.Focus();
                }
                else if (Operacion == "Guardar")
                {
                    imgActualizar.Enabled = false;
                    imgGuardar.Enabled = false;
                    objeUsuarios.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                    // Rebinds the grid for the company now set on objeUsuarios. Unlike the
                    // "Actualizar" branch, this does not refresh Session["Registros"], so a later
                    // sort works on whatever table was stored before.
                    gridUsuarios.DataSource = objnUsuarios.ListarPorEmpresa(objeUsuarios);
                    gridUsuarios.DataBind();
                }
                else if (Operacion == "Actualizar")
                {
                    objeUsuarios.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                    // The table is kept in session so that gridUsuarios_Sorting can reorder it
                    // without querying again.
                    Session["Registros"] = objnUsuarios.ListarPorEmpresa(objeUsuarios);
                    gridUsuarios.DataSource = Session["Registros"];
                    gridUsuarios.DataBind();
                    gridUsuarios.SelectedIndex = -1;
                }
                else if (Operacion == "Eliminar")
                {
                    // Disables only the update button and leaves the save button as it was.
                    imgActualizar.Enabled = false;
                }
                else if (Operacion == "Seleccionar")
                {
                    imgGuardar.Enabled = false;
                    imgActualizar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        #endregion "Funciones"

        #region "Eventos"
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The central platform's company of the staff session (Seguridad/Profiles reads it so): the roles, details and users listed.
                if (Session["IdEmpresa"] == null && Session["Empleado"] != null) Session["IdEmpresa"] = ((global::NorriVo.Core.Session.ObjSession)Session["Empleado"]).MELLETIA_EMPRESA;
                // The first GET prepares a blank entry form. On postbacks the controls keep their
                // lists and selections, and the event handlers do the work.
                if (!IsPostBack)
                {
                    Botones("Nuevo");
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        protected void imgNuevo_Click(object sender, EventArgs e)
        {
        }
        protected void imgNuevo_Click1(object sender, ImageClickEventArgs e)
        {
        }
        /// <summary>
        /// Resets the form exactly as on first load: the lists are refilled, the grid is emptied
        /// and save is enabled while update is disabled.
        /// </summary>
        protected void imgNuevo_Click2(object sender, EventArgs e)
        {
            Botones("Nuevo");
        }
        protected void btnIniciar_Click(object sender, EventArgs e)
        {

        }
        protected void imgGuardar_Click(object sender, ImageClickEventArgs e)
        {

        }
        protected void imgActualizar_Click(object sender, ImageClickEventArgs e)
        {

        }
        /// <summary>
        /// Lists every user of the session company and stores the table for sorting. Unlike
        /// Botones("Actualizar"), it leaves the grid's selected index and the buttons unchanged.
        /// </summary>
        protected void linkMostrarTodosRegistros0_Click(object sender, EventArgs e)
        {
            try
            {
                objeUsuarios.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                Session["Registros"] = objnUsuarios.ListarPorEmpresa(objeUsuarios);
                gridUsuarios.DataSource = Session["Registros"];
                gridUsuarios.DataBind();
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        protected void gridUsuarios_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                objeUsuarios.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                // Paging queries again and replaces the stored table. Any sort set earlier on the
                // old table's DefaultView is therefore lost on the new page, while ViewState still
                // remembers the last sort column and direction.
                Session["Registros"] = objnUsuarios.ListarPorEmpresa(objeUsuarios);
                gridUsuarios.DataSource = Session["Registros"];
                gridUsuarios.PageIndex = e.NewPageIndex;
                gridUsuarios.DataBind();
            }
            catch (Exception ex)
            {
                string strError = "Error al cambiar de pagina en la pantalla de usuarios clientes";
                // Session.Add replaces any earlier "strError" value, so only the latest message is
                // kept there.
                Session.Add("strError", strError);
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Loads the clicked user and fills the form with it. The dropdowns are set on the server,
        /// while the text inputs are plain HTML fields filled by jQuery startup scripts that run
        /// once the page loads.
        /// </summary>
        protected void gridUsuarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reads the selected row's key "intpkIdUsuario" and assigns it to
                // objeUsuarios.IdUsuario, so ListarPorId on the next line looks up that user. The
                // same value is shown in lblIdUsuario for the update postback.
                lblIdUsuario.Text = Convert.ToString(objeUsuarios.IdUsuario = Convert.ToInt32(gridUsuarios.DataKeys[gridUsuarios.SelectedIndex].Values["intpkIdUsuario"]));
                DataTable dtUsuario = new DataTable();
                dtUsuario = objnUsuarios.ListarPorId(objeUsuarios);
                objeRoles.IdEmpresa = Convert.ToInt32(dtUsuario.Rows[0]["intpkIdEmpresa"].ToString());
                objeRoles.IdAplicacion = Convert.ToInt32(dtUsuario.Rows[0]["intfkIdAplicacion"].ToString());
                // The roles are reloaded for the stored user's own company and application before
                // selecting, so that the role lookup by name below can match an item.
                ddlRol.DataSource = objnRoles.ListarRolesPorEmpresaAplicacion(objeRoles);
                ddlRol.DataBind();
                ddlRol.Items.Insert(0, "---Seleccione---");
                
                // FindByText returns null when no item has that text, and .Value then throws. Any
                // such mismatch, or a missing row, ends in the catch below.
                ddlEmpresa.SelectedValue = ddlEmpresa.Items.FindByText(dtUsuario.Rows[0]["strNombreEmpresa"].ToString()).Value;
                ddlRol.SelectedValue = ddlRol.Items.FindByText(dtUsuario.Rows[0]["strNombreRol"].ToString()).Value;
                ddlAplicacion.SelectedValue = ddlAplicacion.Items.FindByText(dtUsuario.Rows[0]["strNombreAplicacion"].ToString()).Value;
                // JavaScriptStringEncode escapes quotes and backslashes, so a value such as O'Neil
                // stays inside the single-quoted JS string literal.
                string strNombreUsuarioJS = "$('#txtNombreUsuario').val('" + HttpUtility.JavaScriptStringEncode(dtUsuario.Rows[0]["strNombreUsuario"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "nombreUsuario", strNombreUsuarioJS, true);
                string strCedulaJS = "$('#txtCedula').val('" + HttpUtility.JavaScriptStringEncode(dtUsuario.Rows[0]["strCedula"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "cedula", strCedulaJS, true);
                string strNombresJS = "$('#txtNombres').val('" + HttpUtility.JavaScriptStringEncode(dtUsuario.Rows[0]["strNombres"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "nombres", strNombresJS, true);
                string strApellidosJS = "$('#txtApellidos').val('" + HttpUtility.JavaScriptStringEncode(dtUsuario.Rows[0]["strApellidos"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "apellidos", strApellidosJS, true);

                // A bit column read through DataRow.ToString gives "True" or "False". Any other
                // text, such as an empty string from a DBNull, selects "False".
                if (dtUsuario.Rows[0]["bitGenero"].ToString() == "True")
                {
                    ddlGenero.SelectedValue = "True";
                }
                else
                {
                    ddlGenero.SelectedValue = "False";
                }

                // The password is never sent to the page: its fields stay empty, and an update that leaves them so keeps it.
                string strClaveJS = "$('#txtClave').val('');";
                ClientScript.RegisterStartupScript(typeof(string), "clave", strClaveJS, true);
                string strConfirmarClaveJS = "$('#txtConfirmarClave').val('');";
                ClientScript.RegisterStartupScript(typeof(string), "confirmaClave", strConfirmarClaveJS, true);
                string strCorreoJS = "$('#txtCorreo').val('" + HttpUtility.JavaScriptStringEncode(dtUsuario.Rows[0]["strCorreo"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "correo", strCorreoJS, true);

                // The status is matched by its display name, strEstado, against the items bound
                // from tblUsuariosClientes statuses in Botones("Nuevo").
                ddlEstado.SelectedValue =  ddlEstado.Items.FindByText(dtUsuario.Rows[0]["strEstado"].ToString()).Value;
                
                // The column order here must match the RegistroDespues strings in the save and
                // update handlers, so that the before and after values in the movement log line up
                // field by field.
                lblRegistroAntes.Text = dtUsuario.Rows[0]["intpkIdUsuario"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["intfkIdEmpresa"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["intfkIdRol"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["strNombreUsuario"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["bitEsAdministrador"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["strCedula"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["strNombres"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["strApellidos"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["bitGenero"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["strClave"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["strCorreo"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["datFechaInactivacion"].ToString() + ", " + 
                                        dtUsuario.Rows[0]["intfkEstado"].ToString();
                // Runs last, so the buttons switch to edit mode only if every field above loaded
                // without an exception.
                Botones("Seleccionar");
            }
            catch (Exception)
            {
                // Unlike the other handlers, this one rethrows instead of writing to
                // hdMensajeError, and the original exception's message is dropped.
                throw new Exception("Error al seleccionar un registro en la pantalla de usuarios clientes");
            }
        }
        protected void gridUsuarios_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Sorting needs the table that an earlier listing left in session. After only a
                // first load or a save, none is stored, and the else branch reports an error.
                DataTable dataTable = Session["Registros"] as DataTable;

                if (dataTable != null)
                {
                    // Binding a DataTable binds its DefaultView, so setting Sort here changes the
                    // row order the grid shows without querying the database again.
                    dataTable.DefaultView.Sort = e.SortExpression + " " + DireccionOrden(e.SortExpression);
                    gridUsuarios.DataSource = Session["Registros"];
                    gridUsuarios.DataBind();
                    gridUsuarios.SelectedIndex = -1;
                }
                else
                {
                    throw new Exception("Error, Error al ordenar los registros en la pantalla de usuarios clientes");
                }
            }
            catch (Exception ex)
            {
                string strError = "Error al ordenar los registros en la pantalla de usuarios clientes";
                Session.Add("strError", strError);
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Returns the direction for a click on a column and records the column and direction in
        /// ViewState. Example: clicking strNombres gives ASC, clicking it again gives DESC, a third
        /// time gives ASC again, and clicking another column gives ASC.
        /// </summary>
        private string DireccionOrden(string column)
        {
            string sortDirection = "ASC";
            string sortExpression = ViewState["SortExpression"] as string;
            if (sortExpression != null)
            {
                if (sortExpression == column)
                {
                    string lastDirection = ViewState["SortDirection"] as string;
                    // Only an "ASC" stored for the same column flips the direction. A missing or
                    // "DESC" value falls back to the ASC default.
                    if ((lastDirection != null) && (lastDirection == "ASC"))
                    {
                        sortDirection = "DESC";
                    }
                }
            }
            ViewState["SortDirection"] = sortDirection;
            ViewState["SortExpression"] = column;
            return sortDirection;
        }
        /// <summary>
        /// Creates a user from the form. It reads the inputs, checks the plan's user limit and
        /// whether the name is taken, saves, then logs the new row. Both failures and the success
        /// message end in the catch and reach hdMensajeError.
        /// </summary>
        protected void imgGuardar_Click1(object sender, EventArgs e)
        {
            try
            {
                objeUsuarios.IdEmpresa = Convert.ToInt32(ddlEmpresa.SelectedValue);
                // If the role prompt is still selected, its value is the prompt text itself,
                // Convert.ToInt32 throws a FormatException, and nothing is saved.
                objeUsuarios.IdRol = Convert.ToInt32(ddlRol.SelectedValue);
                // Request[...] looks the name up across the request collections. A field that was
                // not posted gives null, ToString throws, and the catch reports it.
                objeUsuarios.NombreUsuario = Request["txtNombreUsuario"].ToString().Trim();
                objeUsuarios.Cedula = Request["txtCedula"].ToString().Trim();
                objeUsuarios.Nombres = Request["txtNombres"].ToString().Trim();
                objeUsuarios.Apellidos = Request["txtApellidos"].ToString().Trim();
                objeUsuarios.Genero = Convert.ToBoolean(ddlGenero.SelectedValue);
                // The save stores whatever Encriptar returns for the trimmed input, and that
                // result is what the read-back row later shows as strClave.
                objeUsuarios.Clave = objnEncriptaDesencripta.Encriptar(Request["txtClave"].ToString().Trim());
                objeUsuarios.Correo = Request["txtCorreo"].ToString().Trim();
                objeUsuarios.Estado = Convert.ToInt32(ddlEstado.SelectedValue);
                DataTable dtUsuarios = new DataTable();
                // Counts the users of the company selected in ddlEmpresa, which the limit check
                // below compares against the plan's maximum.
                dtUsuarios = objnUsuarios.ListarPorEmpresa(objeUsuarios);

                //ValidarMaximoUsuariosRegistrados
                DataTable dtValidarMaximoUsuariosRegistrados = new DataTable();
                dtValidarMaximoUsuariosRegistrados = objnUsuarios.ValidarMaximoUsuariosRegistrados(objeUsuarios);
                // Rejects the user when the current count has already reached the maximum.
                // Example: with a maximum of 5, a company with 4 users may add a fifth, and one
                // with 5 is refused.
                if (Convert.ToInt32(dtValidarMaximoUsuariosRegistrados.Rows[0]["intMaximoUsuariosRegistrados"].ToString()) <= dtUsuarios.Rows.Count)
                {
                    booFlujoAplicacion = false;
                    throw new Exception("No se puede almacenar el usuario porque se excede el campo maximo usuarios registrados en el plan");
                }

                if (booFlujoAplicacion)
                {
                    DataTable dtValidar = new DataTable();
                    // Any row returned by Validar counts as a name clash for a new user, and the
                    // startup script puts the cursor back in the user-name input.
                    dtValidar = objnUsuarios.Validar(objeUsuarios);

                    if (dtValidar.Rows.Count > 0)
                    {
                        string strFocus = "$('#txtNombreUsuario').focus();";
                        ClientScript.RegisterStartupScript(typeof(string), "focus", strFocus, true);
                        throw new Exception("Error, ya existe un usuario con ese nombre de usuario");
                    }
                    // Guardar receives the object by ref. The IdUsuario used just below is
                    // therefore whatever Guardar leaves on it, and this request never set one
                    // before.
                    if (objnUsuarios.Guardar(ref objeUsuarios))
                    {
                        objeDetalleMovimientos.IdMovimiento = 19;
                        objeDetalleMovimientos.IdUsuarioSolnotraAvance = Convert.ToInt32(Session["IdUsuario"]);
                        objeDetalleMovimientos.IdAfectado = objeUsuarios.IdUsuario;
                        DataTable dtUsuarioDespues = new DataTable();
                        dtUsuarioDespues = objnUsuarios.ListarPorId(objeUsuarios);

                        // The row is read back after the save, so the log holds the stored values,
                        // such as the status and the transformed password, rather than the raw
                        // form input.
                        objeDetalleMovimientos.RegistroDespues = dtUsuarioDespues.Rows[0]["intpkIdUsuario"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["intfkIdEmpresa"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["intfkIdRol"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["strNombreUsuario"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["bitEsAdministrador"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["strCedula"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["strNombres"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["strApellidos"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["bitGenero"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["strClave"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["strCorreo"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["datFechaInactivacion"].ToString() + ", " +
                                                                    dtUsuarioDespues.Rows[0]["intfkEstado"].ToString();

                        if (!objnDetalleMovimientos.Guardar(objeDetalleMovimientos))
                        {
                            string strError = "No se estan guardando los movimientos de la pantalla de usuarios clientes";
                            Session.Add("strError", strError);
                            throw new Exception("Error, No se estan guardando los movimientos de la pantalla de usuarios clientes");
                        }

                        // Puts each dropdown back on its first item, the prompt, so that the form
                        // is blank for the next entry.
                        ddlEmpresa.SelectedIndex = 0;
                        ddlAplicacion.SelectedIndex = 0;
                        ddlRol.SelectedIndex = 0;
                        ddlGenero.SelectedIndex = 0;
                        ddlEstado.SelectedIndex = 0;
                        Botones("Guardar");
                        // The success message is raised as an exception so that the shared catch
                        // delivers it to the page through hdMensajeError.
                        throw new Exception("Registro guardado con exito");
                    }
                    throw new Exception("Error, No se pudo guardar el registro");
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Updates the user whose id sits in lblIdUsuario with the posted form. It checks for name
        /// clashes, keeps the stored password when the password input is empty, then logs the row
        /// before and after.
        /// </summary>
        protected void imgActualizar_Click1(object sender, EventArgs e)
        {
            try
            {
                objeUsuarios.IdUsuario = Convert.ToInt32(lblIdUsuario.Text);
                objeUsuarios.IdEmpresa = Convert.ToInt32(ddlEmpresa.SelectedValue);
                objeUsuarios.IdRol = Convert.ToInt32(ddlRol.SelectedValue);
                objeUsuarios.NombreUsuario = Request["txtNombreUsuario"].ToString().Trim();
                objeUsuarios.Cedula = Request["txtCedula"].ToString().Trim();
                objeUsuarios.Nombres = Request["txtNombres"].ToString().Trim();
                objeUsuarios.Apellidos = Request["txtApellidos"].ToString().Trim();
                objeUsuarios.Genero = Convert.ToBoolean(ddlGenero.SelectedValue);
                objeUsuarios.Clave = objnEncriptaDesencripta.Encriptar(Request["txtClave"].ToString().Trim());
                objeUsuarios.Correo = Request["txtCorreo"].ToString().Trim();
                objeUsuarios.Estado = Convert.ToInt32(ddlEstado.SelectedValue);
                
                // Only when the edited user is the session user is EsAdministrador set to true.
                // Otherwise it keeps the default of the object created for this request.
                if (Convert.ToInt32(lblIdUsuario.Text) == Convert.ToInt32(Session["IdUsuario"]))
                    objeUsuarios.EsAdministrador = true;

                DataTable dtValidar = new DataTable();
                dtValidar = objnUsuarios.Validar(objeUsuarios);

                // The stored row is needed both to keep the old password and to tell whether the
                // user kept its own name.
                DataTable dtActual = objnUsuarios.ListarPorId(objeUsuarios);
                // An empty password input replaces the Encriptar result from above with the stored
                // strClave exactly as read, so the update writes the old value back.
                if (Request["txtClave"].ToString().Trim() == "" && dtActual.Rows.Count > 0)
                    objeUsuarios.Clave = dtActual.Rows[0]["strClave"].ToString();
                bool booMismoNombre = dtActual.Rows.Count > 0 && string.Equals(dtActual.Rows[0]["strNombreUsuario"].ToString().Trim(), objeUsuarios.NombreUsuario, StringComparison.OrdinalIgnoreCase);
                // Two or more rows from Validar always count as a clash. A single row is accepted
                // only when this user's stored name equals the submitted one, ignoring case and
                // outer spaces, so "Ana" resubmitted as "ana" is still allowed.
                if (dtValidar.Rows.Count > 1 || (dtValidar.Rows.Count == 1 && !booMismoNombre))
                {
                    string strFocus = "$('#txtNombreUsuario').focus();";
                    ClientScript.RegisterStartupScript(typeof(string), "focus", strFocus, true);
                    throw new Exception("Error, ya existe un usuario con ese nombre de usuario");
                }
                if (objnUsuarios.Actualizar(objeUsuarios))
                {
                    objeDetalleMovimientos.IdMovimiento = 20;
                    objeDetalleMovimientos.IdUsuarioCliente = Convert.ToInt32(Session["IdUsuario"]);
                    objeDetalleMovimientos.IdAfectado = objeUsuarios.IdUsuario;
                    // Uses the snapshot taken when the row was selected, and this label is its
                    // only source on the update postback.
                    objeDetalleMovimientos.RegistroAntes = lblRegistroAntes.Text;
                    DataTable dtUsuarioDespues = new DataTable();
                    dtUsuarioDespues = objnUsuarios.ListarPorId(objeUsuarios);

                    objeDetalleMovimientos.RegistroDespues = dtUsuarioDespues.Rows[0]["intpkIdUsuario"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["intfkIdEmpresa"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["intfkIdRol"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["strNombreUsuario"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["bitEsAdministrador"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["strCedula"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["strNombres"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["strApellidos"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["bitGenero"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["strClave"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["strCorreo"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["datFechaInactivacion"].ToString() + ", " +
                                                                dtUsuarioDespues.Rows[0]["intfkEstado"].ToString();

                    if (!objnDetalleMovimientos.Guardar(objeDetalleMovimientos))
                    {
                        string strError = "No se estan guardando los movimientos de la pantalla de usuarios clientes";
                        throw new Exception("Error, ya existe un usuario con ese nombre de usuario");
                    }
                    
                    // Reloads the grid and the stored table, so the grid shows the edited row and
                    // later sorting uses fresh data.
                    Botones("Actualizar");
                    throw new Exception("Registro actualizado con exito");
                }
                throw new Exception("Error, No se pudo actualizar el registro");
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Reloads the roles whenever the application changes. Index 0 is the "Aplicación:" prompt,
        /// so picking it empties the role list down to its own prompt.
        /// </summary>
        protected void ddlAplicacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlAplicacion.SelectedIndex > 0)
            {
                // Roles are filtered by both the selected company and the selected application, so
                // the role list always belongs to the pair currently shown.
                objeRoles.IdEmpresa = Convert.ToInt32(ddlEmpresa.SelectedValue);
                objeRoles.IdAplicacion = Convert.ToInt32(ddlAplicacion.SelectedValue);
                ddlRol.DataSource = objnRoles.ListarRolesPorEmpresaAplicacion(objeRoles);
                ddlRol.DataBind();
                // The prompt is inserted after binding so that it lands at index 0, ahead of the
                // bound roles.
                ddlRol.Items.Insert(0, "---Seleccione---");
                if (ddlAplicacion.Items.Count == 1)
                {
                    throw new Exception("La empresa seleccionada no tiene plan vigente o activo");
                }
            }
            else
            {
                // Clear runs before Insert here, so only one prompt remains in the role list.
                ddlRol.Items.Clear();
                ddlRol.Items.Insert(0, "---Seleccione---");
            }            
        }
        #endregion "Eventos"
    }
}
