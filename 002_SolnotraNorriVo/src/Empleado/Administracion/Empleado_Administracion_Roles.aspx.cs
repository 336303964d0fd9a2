/*
 * Runs a role-maintenance page for the session's company: it lists roles in a grid, loads one into
 * the form when a row is selected, and saves or updates roles through the nRoles layer. Each save
 * or update also records a movement entry with a comma-joined snapshot of the role, and an update
 * adds the "before" snapshot taken at selection. Botones sets buttons, lists and grid for each
 * step. Session["Registros"] caches the last role list so sorting can reuse it. Every outcome,
 * success included, reaches the client as text in hdMensajeError.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.MelleTiaControler;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public class Empleado_Administracion_Roles : System.Web.UI.Page
    {
        #region Controles
        /// <summary>
        /// Carries every result message to the client; each catch writes "Error," plus the
        /// exception text, success messages included.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected DropDownList ddlEstado;
        protected DropDownList ddlEmpresa;
        protected DropDownList ddlAplicacion;
        protected LinkButton imgNuevo;
        protected LinkButton imgGuardar;
        protected LinkButton imgActualizar;
        protected LinkButton linkMostrarTodosRegistros0;
        protected GridView gridRoles;
        protected Label lblIdRol;
        /// <summary>
        /// Holds the comma-joined snapshot taken when a row is selected; as a Label its text
        /// survives postbacks in view state, so the later update can log it as the "before" record.
        /// </summary>
        protected Label lblRegistroAntes;
        #endregion

        #region Globales
        /// <summary>
        /// A page instance lives for one request, so this starts as true again on every postback.
        /// </summary>
        private bool booFlujoAplicacion = true;
        #endregion

        #region Metodos
        /// <summary>
        /// Sets the page for one step, chosen by the exact text of Operacion ("Nuevo", "Guardar",
        /// "Actualizar", "Eliminar", "Seleccionar"); any other text changes nothing. Failures are
        /// not caught here but in the calling handler.
        /// </summary>
        private void Botones(string Operacion)
        {
            eEstados Estados = new eEstados();
            nEstados NEstados = new nEstados();
            eAplicaciones Aplicaciones = new eAplicaciones();
            nAplicaciones NAplicaciones = new nAplicaciones();
            eEmpresas Empresas = new eEmpresas();
            nEmpresas NEmpresas = new nEmpresas();
            nRoles NRoles = new nRoles();
            eRoles Roles = new eRoles();

            // Clears the form lists and grid for a blank entry, leaving only Guardar enabled.
            if (Operacion == "Nuevo")
            {
                //Desactivo el grid
                gridRoles.DataSource = null;
                gridRoles.DataBind();

                //Activo o desactivo los botones
                imgGuardar.Enabled = true;
                imgActualizar.Enabled = false;

                //Estados
                Estados.NombreTabla = "tblRoles";
                ddlEstado.DataSource = NEstados.ListarPorTabla(Estados);
                ddlEstado.DataBind();
                // The placeholder inserted at index 0 is a ListItem whose value equals its text,
                // so posting it unchanged makes Convert.ToInt32 fail in save or update.
                ddlEstado.Items.Insert(0, "Estado:");
                //Seleccionar el valor de activo ya que un registro nuevo debe de estar activo
                ddlEstado.SelectedValue = ddlEstado.Items.FindByValue("13").Value;

                //Seleccionar una aplicacion 
                Aplicaciones.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                // Only applications of the session company with a current plan are offered here,
                // unlike the full list loaded on row selection.
                ddlAplicacion.DataSource = NAplicaciones.ListarAplicacionesPorEmpresaConPlanVigente(Aplicaciones);
                ddlAplicacion.DataBind();
                ddlAplicacion.Items.Insert(0, "Aplicación:");

                //Seleccionar una empresa
                Empresas.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                ddlEmpresa.DataSource = NEmpresas.ListarPorId(Empresas);
                ddlEmpresa.DataBind();
                // The list holds only the session company and is disabled, so new roles always go
                // to that company.
                ddlEmpresa.Enabled = false;

                //Desactivo la seleccion del grid para insertar registro nuevo
                gridRoles.SelectedIndex = -1;

                //Start Up Script
                string scriptText = "$('#txtNombre').focus();";
                // txtNombre is a plain input read through Request, not a server control, so focus
                // and values are set by client script.
                ClientScript.RegisterStartupScript(typeof(string), "focus", scriptText, true);
            }
            else
            {
                if (Operacion == "Guardar")
                {
                    //Desactivo los botones de actualizar y guardar
                    imgActualizar.Enabled = false;
                    imgGuardar.Enabled = false;

                    //Actualizar el grid
                    Roles.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                    // Refreshes the grid without storing the list in Session["Registros"], so
                    // sorting keeps using whatever list was cached before.
                    gridRoles.DataSource = NRoles.ListarRolesPorEmpresa(Roles);
                    gridRoles.DataBind();
                }
                else
                {
                    if (Operacion == "Actualizar")
                    {
                        //Utilizo una variable global de session para hacer la condicion de ir a la ultima pagina actualizada anteriormente-
                        Roles.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                        // Caching the fresh list here lets a later sort work on the updated rows.
                        Session["Registros"] = NRoles.ListarRolesPorEmpresa(Roles);
                        gridRoles.DataSource = Session["Registros"];
                        gridRoles.DataBind();

                        //Desactivo la seleccion del grid
                        gridRoles.SelectedIndex = -1;
                    }
                    else
                    {
                        if (Operacion == "Eliminar")
                        {
                            imgActualizar.Enabled = false;
                        }
                        else
                        {
                            if (Operacion == "Seleccionar")
                            {
                                imgGuardar.Enabled = false;
                                imgActualizar.Enabled = true;
                            }
                        }
                    }
                }
            } //Fin llave de los que no son nuevos
        }
        #endregion

        /// <summary>
        /// Convert.ToInt32 turns a missing Session["IdEmpresa"] into 0, so the company is copied
        /// from the employee session first when it is absent.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The central platform's company of the staff session (Seguridad/Profiles reads it so): the roles, details and users listed.
                if (Session["IdEmpresa"] == null && Session["Empleado"] != null) Session["IdEmpresa"] = ((global::NorriVo.Core.Session.ObjSession)Session["Empleado"]).MELLETIA_EMPRESA;
                if (!IsPostBack)
                {
                    // Only the first request builds the blank form; postbacks keep control state
                    // from view state.
                    Botones("Nuevo");
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #region Botones

        protected void ddlAplicacion_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /*
         * Descripción: Botón nuevo
         * Input: LinkButton
         */
        protected void imgNuevo_Click(object sender, EventArgs e)
        {
            try
            {
                Botones("Nuevo");
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /*
         * Descripción: Botón guardar
         * Input: LinkButton
         */
        protected void imgGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the form, rejects duplicates, saves, logs the movement, resets the lists
                // and rebinds the grid. The success message is thrown on purpose so the catch
                // delivers it like any other message.
                eRoles Roles = new eRoles();
                nRoles NRoles = new nRoles();
                eDetalleMovimientos DetMov = new eDetalleMovimientos();
                nDetalleMovimientos NDetMov = new nDetalleMovimientos();

                Roles.Nombre = Request["txtNombre"].ToString().Trim();
                Roles.Descripcion = Request["txtDescripcion"].ToString().Trim();
                Roles.Estado = Convert.ToInt32(ddlEstado.SelectedValue);
                // If the "Aplicación:" placeholder is still selected its value is text, so this
                // conversion throws and the message reaches the user.
                Roles.IdAplicacion = Convert.ToInt32(ddlAplicacion.SelectedValue);
                Roles.IdEmpresa = Convert.ToInt32(ddlEmpresa.SelectedValue);

                //Validar que no me registren el mismo rol dos veces
                DataTable Resultado = new DataTable();
                Resultado = NRoles.Validar(Roles);
                // Any matching row rejects the save; the update path only rejects on more than
                // one.
                if (Resultado.Rows.Count > 0)
                {
                    throw new Exception("Error, ya existe un rol con el mismo nombre en la misma aplicacion");
                }

                if (NRoles.Guardar(Roles))
                {
                    DetMov.IdMovimiento = 15;
                    DetMov.IdUsuarioCliente = Convert.ToInt32(Session["IdUsuario"]);
                    // IdAfectado and the ListarPorId lookup both use Roles.IdRol as it stands
                    // after Guardar returns.
                    DetMov.IdAfectado = Roles.IdRol;
                    DataTable Datos = new DataTable();
                    Datos = NRoles.ListarPorId(Roles);
                    // Six columns joined in the order id, application, company, name, description,
                    // state; the selection handler builds lblRegistroAntes in the same order so
                    // before and after compare field by field.
                    DetMov.RegistroDespues = Datos.Rows[0]["intpkIdRol"].ToString() + ", " + Datos.Rows[0]["intfkIdAplicacion"].ToString() + ", " + Datos.Rows[0]["intfkIdEmpresa"].ToString() + ", " + Datos.Rows[0]["strNombre"].ToString() + ", " + Datos.Rows[0]["strDescripcion"].ToString() + ", " + Datos.Rows[0]["intfkEstado"].ToString();
                    if (!NDetMov.Guardar(DetMov))
                    {
                        throw new Exception("No se estan guardando los movimientos de la pantalla de roles");
                    }
                    // Index 0 is the placeholder for application and state; for the company list
                    // it is the first company, or the "Empresa:" placeholder when a row was
                    // selected before.
                    ddlEmpresa.SelectedIndex = 0;
                    ddlAplicacion.SelectedIndex = 0;
                    ddlEstado.SelectedIndex = 0;
                    lblIdRol.Text = string.Empty;
                    Botones("Guardar");
                    // Reached only after the role and its movement record are both saved; the
                    // exception carries the success text to hdMensajeError.
                    throw new Exception("Registro guardado con exito");
                }
                else
                {
                    throw new Exception("No se pudo guardar el registro");
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /*
         * Descripción: Botón actualizar
         * Input: LinkButton
         */
        protected void imgActualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs a previously selected row: an empty lblIdRol makes Convert.ToInt32 throw
                // before anything is written.
                eRoles Roles = new eRoles();
                nRoles NRoles = new nRoles();
                eDetalleMovimientos DetMov = new eDetalleMovimientos();
                nDetalleMovimientos NDetMov = new nDetalleMovimientos();

                Roles.Nombre = Request["txtNombre"].ToString().Trim();
                Roles.Descripcion = Request["txtDescripcion"].ToString().Trim();
                Roles.IdAplicacion = Convert.ToInt32(ddlAplicacion.SelectedValue);
                Roles.Estado = Convert.ToInt32(ddlEstado.SelectedValue);
                Roles.IdRol = Convert.ToInt32(lblIdRol.Text);
                Roles.IdEmpresa = Convert.ToInt32(ddlEmpresa.SelectedValue);

                // A role set to state 14 is first checked for companies with a current plan; any
                // returned row stops the update.
                if (Roles.Estado == 14)
                {
                    DataTable ResultadoConsulta = new DataTable();
                    ResultadoConsulta = NRoles.ValidarRolConEmpresasAsociadasAPlanVijente(Roles);
                    if (ResultadoConsulta.Rows.Count > 0)
                    {
                        booFlujoAplicacion = false;
                        throw new Exception("No se puede desactivar esta rol porque hay empresas asociadas con un plan vigente");
                    }
                }

                if (booFlujoAplicacion == true)
                {
                    //Validar que no me registren el mismo rol dos veces
                    DataTable Resultado = new DataTable();
                    Resultado = NRoles.Validar(Roles);
                    // One matching row is allowed here and only two or more reject, whereas saving
                    // rejects on a single match.
                    if (Resultado.Rows.Count > 1)
                    {
                        throw new Exception("Error, ya existe un Rol con el mismo nombre en la misma aplicacion");
                    }

                    if (NRoles.Actualizar(Roles))
                    {
                        DetMov.IdMovimiento = 16;
                        DetMov.IdUsuarioCliente = Convert.ToInt32(Session["IdUsuario"]);
                        DetMov.IdAfectado = Roles.IdRol;
                        // The "before" snapshot is the one built when the row was selected, not a
                        // fresh read.
                        DetMov.RegistroAntes = lblRegistroAntes.Text;
                        //el encabezado del registro lo traigo del registro actualizado de lo contrario me arroja error porque no lo encuentra
                        DataTable Datos = new DataTable();
                        Datos = NRoles.ListarPorId(Roles);
                        DetMov.RegistroDespues = Datos.Rows[0]["intpkIdRol"].ToString() + ", " + Datos.Rows[0]["intfkIdAplicacion"].ToString() + ", " + Datos.Rows[0]["intfkIdEmpresa"].ToString() + ", " + Datos.Rows[0]["strNombre"].ToString() + ", " + Datos.Rows[0]["strDescripcion"].ToString() + ", " + Datos.Rows[0]["intfkEstado"].ToString();

                        if (!NDetMov.Guardar(DetMov))
                        {
                            string strMensaje = "No se estan guardando los movimientos de la pantalla de roles";
                            // The message is also left in Session["strError"] for other pages to
                            // read, besides being thrown.
                            Session.Add("strError", strMensaje);
                            throw new Exception(strMensaje);
                        }
                        // Rebinds the grid from a fresh query, caches it in Session["Registros"]
                        // and clears the selection before the success message is thrown.
                        Botones("Actualizar");
                        throw new Exception("Registro actualizado con exito");
                    }
                    else
                    {
                        throw new Exception("No se pudo actualizar el registro");
                    }
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /*
         * Descripción: Boton que muestra todos los registros
         * Input: LinkButton
         */
        protected void linkMostrarTodosRegistros0_Click(object sender, EventArgs e)
        {
            try
            {
                eRoles Roles = new eRoles();
                nRoles NRoles = new nRoles();

                // Storing the list in Session["Registros"] is what makes later sorting possible;
                // the sort handler does nothing while that entry is empty.
                Roles.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                Session["Registros"] = NRoles.ListarRolesPorEmpresa(Roles);

                gridRoles.DataSource = Session["Registros"];
                gridRoles.DataBind();
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #endregion

        #region Grid
        protected void gridRoles_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                eRoles Roles = new eRoles();
                nRoles NRoles = new nRoles();

                Roles.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);
                // Re-queries the company's roles on each page change; PageIndex must be set before
                // DataBind so the grid renders the requested page. The list loaded here has no
                // sort applied.
                Session["Registros"] = NRoles.ListarRolesPorEmpresa(Roles);

                gridRoles.DataSource = Session["Registros"];
                gridRoles.PageIndex = e.NewPageIndex;
                gridRoles.DataBind();
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void gridRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                eRoles Roles = new eRoles();
                nRoles NRoles = new nRoles();
                eAplicaciones Aplicaciones = new eAplicaciones();
                eEmpresas Empresas = new eEmpresas();
                nAplicaciones NAplicaciones = new nAplicaciones();
                nEmpresas NEmpresas = new nEmpresas();

                //Cargo Aplicaciones
                ddlAplicacion.DataSource = NAplicaciones.ListarTodos();
                ddlAplicacion.DataBind();
                ddlAplicacion.Items.Insert(0, "Aplicación:");

                //Cargo Empresas
                ddlEmpresa.DataSource = NEmpresas.ListarTodos();
                ddlEmpresa.DataBind();
                ddlEmpresa.Items.Insert(0, "Empresa:");


                // The role id comes from the selected row's DataKeys under "intpkIdRol", then the
                // full record is read again by id.
                Roles.IdRol = Convert.ToInt32(gridRoles.DataKeys[gridRoles.SelectedIndex].Values["intpkIdRol"]);
                lblIdRol.Text = Convert.ToString(Roles.IdRol);
                DataTable TablaRegistros = new DataTable();
                TablaRegistros = NRoles.ListarPorId(Roles);

                // JavaScriptStringEncode escapes quotes and backslashes, so a name containing ' or
                // \ cannot end the script string early.
                string scriptText = "$('#txtNombre').val('" + HttpUtility.JavaScriptStringEncode(TablaRegistros.Rows[0]["strNombre"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "nombre", scriptText, true);
                scriptText = "$('#txtDescripcion').val('" + HttpUtility.JavaScriptStringEncode(TablaRegistros.Rows[0]["strDescripcion"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "descripcion", scriptText, true);
                // State, application and company are matched by display text; if a name is not in
                // its list FindByText returns null and the handler reports the exception.
                ddlEstado.SelectedValue = ddlEstado.Items.FindByText(TablaRegistros.Rows[0]["strEstado"].ToString()).Value;

                ddlAplicacion.SelectedValue = ddlAplicacion.Items.FindByText(TablaRegistros.Rows[0]["strNombreAplicacion"].ToString()).Value;
                ddlEmpresa.SelectedValue = ddlEmpresa.Items.FindByText(TablaRegistros.Rows[0]["strNombreEmpresa"].ToString()).Value;
                // Same six-column order as the "after" snapshot built in save and update.
                lblRegistroAntes.Text = TablaRegistros.Rows[0]["intpkIdRol"].ToString() + ", " + TablaRegistros.Rows[0]["intfkIdAplicacion"].ToString() + ", " + TablaRegistros.Rows[0]["intfkIdEmpresa"].ToString() + ", " + TablaRegistros.Rows[0]["strNombre"].ToString() + ", " + TablaRegistros.Rows[0]["strDescripcion"].ToString() + ", " + TablaRegistros.Rows[0]["intfkEstado"].ToString();

                Botones("Seleccionar");
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void gridRoles_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Sorts the cached table instead of querying again; with no cached list the click
                // is ignored.
                DataTable Registros = Session["Registros"] as DataTable;

                if (Registros != null)
                {
                    Registros.DefaultView.Sort = e.SortExpression + " " + DireccionOrden(e.SortExpression);
                    // A DataTable binds through its DefaultView, so the Sort set just above takes
                    // effect.
                    gridRoles.DataSource = Session["Registros"];
                    gridRoles.DataBind();
                    // Row positions change after sorting, so the selection is cleared to avoid
                    // pointing at a different role.
                    gridRoles.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Toggles the direction for repeated clicks on one column using view state. Example:
        /// clicking "strNombre" gives ASC, again gives DESC, a third time ASC; switching to another
        /// column always starts at ASC.
        /// </summary>
        private String DireccionOrden(String column)
        {
            String sortDireccion = "ASC";
            String sortExpresion = ViewState["SortExpression"] as String;

            if (sortExpresion != null)
            {
                if (sortExpresion == column)
                {
                    String lastDirection = ViewState["SortDirection"] as String;
                    // Only a stored "ASC" flips to "DESC"; a stored "DESC" or a missing value
                    // falls back to "ASC".
                    if ((lastDirection != null) && (lastDirection == "ASC"))
                    {
                        sortDireccion = "DESC";
                    }
                }
            }
            // Both values are written on every call so the next click compares against this one.
            ViewState["SortDirection"] = sortDireccion;
            ViewState["SortExpression"] = column;

            return sortDireccion;
        }
        #endregion
    }
}
