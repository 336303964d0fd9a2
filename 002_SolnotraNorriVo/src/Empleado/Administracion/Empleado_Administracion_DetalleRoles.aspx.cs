/*
 * Lists and edits the permission flags of role details for the company of the staff session, and
 * logs each update as a movement holding the row's state before and after. Selecting a grid row
 * saves the before-state in lblRegistroAntes and fills the client fields and checkboxes through
 * startup scripts. imgActualizar_Click then writes the checkbox values, rereads the row for the
 * after-state and saves the movement. Botones sets grid and button state per operation name;
 * Session["Registros"] caches the last company listing for paging and sorting; ViewState holds the
 * sort column and direction.
 */
using NorriVo.Core.MelleTiaControler;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_DetalleRoles : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The central platform's company of the staff session (Seguridad/Profiles reads it so): the roles, details and users listed.
                if (Session["IdEmpresa"] == null && Session["Empleado"] != null) Session["IdEmpresa"] = ((global::NorriVo.Core.Session.ObjSession)Session["Empleado"]).MELLETIA_EMPRESA;
                // Only the first GET starts the page empty through Botones("Nuevo"); the grid
                // fills when the user asks for the listing.
                if (!IsPostBack)
                {
                    Botones("Nuevo");
                }
            }
            catch (Exception ex)
            {
                // Every handler writes its caught message here with the "Error," prefix, including
                // the success text that imgActualizar_Click raises as an exception.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Operacion selects one of five UI states, and any other string leaves the page unchanged.
        /// "Guardar" binds ListarTodos, which takes no company, whereas "Actualizar" binds the
        /// listing for Session["IdEmpresa"].
        /// </summary>
        private void Botones(string Operacion)
        {
            eDetalleRoles DetalleRoles = new eDetalleRoles();
            nDetalleRoles NegocioDetalleRoles = new nDetalleRoles();

            if (Operacion == "Nuevo")
            {
                //Deja el grid y los campos de texto vacíos
                lblIdDetalleRol.Text           = "";

                gridDetalleRoles.SelectedIndex = -1;
                gridDetalleRoles.DataSource    =  null;
                gridDetalleRoles.DataBind();

            }
            else if (Operacion == "Guardar")
            {
                // Update stays disabled until a row is chosen; only "Seleccionar" enables it
                // again.
                imgActualizar.Enabled       = false;

                gridDetalleRoles.DataSource = NegocioDetalleRoles.ListarTodos();
                gridDetalleRoles.DataBind();
            }
            else if(Operacion == "Actualizar")
            {
                DetalleRoles.IdEmpresa      = Convert.ToInt32(Session["IdEmpresa"]);
                gridDetalleRoles.DataSource = NegocioDetalleRoles.ListarPorEmpresa(DetalleRoles);
                gridDetalleRoles.DataBind();
                gridDetalleRoles.SelectedIndex = -1;
            }
            else if (Operacion == "Eliminar")
            {
                imgActualizar.Enabled = false;
            }
            else if (Operacion == "Seleccionar")
            {
                imgActualizar.Enabled = true;
            }
        }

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

        protected void imgActualizar_Click(object sender, EventArgs e)
        {
            try
            {
                eDetalleRoles      DetalleRoles = new eDetalleRoles();
                nDetalleRoles   NegocioDetalleRoles = new nDetalleRoles();
                eDetalleMovimientos  DetalleMovimiento = new eDetalleMovimientos();
                nDetalleMovimientos   NegocioMovimiento = new nDetalleMovimientos();

                // An empty label, as Botones("Nuevo") leaves it before any row is selected, makes
                // Convert.ToInt32 throw FormatException, which the catch reports.
                DetalleRoles.IdDetalleRol     = Convert.ToInt32(lblIdDetalleRol.Text);
                // Checked is already a bool, so Convert.ToBoolean passes each value through
                // unchanged.
                DetalleRoles.Ingresar         = Convert.ToBoolean(ckIngresa.Checked);
                DetalleRoles.Guardar          = Convert.ToBoolean(ckGuarda.Checked);
                DetalleRoles.Modificar        = Convert.ToBoolean(ckModifica.Checked);
                DetalleRoles.Eliminar         = Convert.ToBoolean(ckElimina.Checked);
                DetalleRoles.Exportar         = Convert.ToBoolean(ckExporta.Checked);
                DetalleRoles.Imprimir         = Convert.ToBoolean(ckImprime.Checked);
                
                // The order matters. The update runs first, then the row is reread by id so the
                // after-state reflects what the database stored, and the movement is saved last. A
                // failed movement save throws before the grid is refreshed.
                if (NegocioDetalleRoles.Actualizar(DetalleRoles) == true)
                {
                    DetalleMovimiento.IdMovimiento        = 8; //Movimiento actualizar
                    // Convert.ToInt32 turns a missing Session["IdUsuario"] into 0 rather than
                    // throwing.
                    DetalleMovimiento.IdUsuarioCliente    = Convert.ToInt32(Session["IdUsuario"]);
                    DetalleMovimiento.IdAfectado          = DetalleRoles.IdDetalleRol;
                    // The before-state was captured when the row was selected, so it describes the
                    // row as it was at that moment.
                    DetalleMovimiento.RegistroAntes       = lblRegistroAntes.Text;

                    //Esta lista sirve para obtener el registro actualizado de la base de datos
                    DataTable DetalleRolesActualizar = new DataTable();
                    DetalleRolesActualizar = NegocioDetalleRoles.ListarPorId(DetalleRoles);

                    DetalleMovimiento.RegistroDespues     = RegistroMovimiento(DetalleRolesActualizar);


                    if (NegocioMovimiento.Guardar(DetalleMovimiento) == false)
                    {
                        throw new Exception("No se estan guardando los movimientos de la pantalla de detalle de los roles");
                    }

                    Botones("Actualizar");
                    // Success is signalled by throwing, so this text reaches hdMensajeError
                    // through the catch below, after the grid has been refreshed.
                    throw new Exception("Registro actualizado con exito");
                }
                else
                {
                    throw new Exception("No se pudo actualizar el registro");
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// The role detail's first row as the movements keep it, before and after an update: its id, role, form and
        /// the six permissions, separated by ", ".
        /// </summary>
        private static string RegistroMovimiento(DataTable DetalleRolesTabla)
        {
            // Rows[0] on an empty table throws, and the calling handler's catch reports it.
            // Example: a row holding 12, 3, 7, True, False, True, False, False, True yields "12,
            // 3, 7, True, False, True, False, False, True".
            return DetalleRolesTabla.Rows[0]["intpkIdDetalleRol"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["intfkIdRol"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["intfkIdFormulario"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["bitIngresar"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["bitGuardar"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["bitModificar"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["bitEliminar"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["bitExportar"].ToString() + ", " +
                   DetalleRolesTabla.Rows[0]["bitImprimir"].ToString();
        }

        protected void linkMostrarTodosRegistros0_Click(object sender, EventArgs e)
        {
            try
            {
                eDetalleRoles DetalleRoles = new eDetalleRoles();
                nDetalleRoles NegocioDetalleRoles = new nDetalleRoles();
                DetalleRoles.IdEmpresa = Convert.ToInt32(Session["IdEmpresa"]);

                // The listing is cached in Session["Registros"] so that sorting can reorder it
                // without another query.
                Session["Registros"] = NegocioDetalleRoles.ListarPorEmpresa(DetalleRoles);
                gridDetalleRoles.DataSource = Session["Registros"];
                gridDetalleRoles.DataBind();
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void gridDetalleRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                eDetalleRoles DetalleRoles = new eDetalleRoles();
                nDetalleRoles NegocioDetalleRoles = new nDetalleRoles();

                // The assignment inside Convert.ToString sets IdDetalleRol on the entity and
                // writes the same id to the label in one step. Reading it from DataKeys requires
                // intpkIdDetalleRol to be among the grid's DataKeyNames.
                lblIdDetalleRol.Text      = Convert.ToString(DetalleRoles.IdDetalleRol = Convert.ToInt32(gridDetalleRoles.DataKeys[gridDetalleRoles.SelectedIndex].Values["intpkIdDetalleRol"]));

                DetalleRoles.IdEmpresa    = Convert.ToInt32(Session["IdEmpresa"]);
                DataTable ListaDetalleRoles = new DataTable();
                // The lookup uses both the session company and the chosen id. Only its first row
                // is read below, and an empty result throws there.
                ListaDetalleRoles         = NegocioDetalleRoles.ListarPorEmpresaDetalle(DetalleRoles);

                //Guarda el registro antes de actualizar para el movimiento
                DataTable DetalleRolesAntes = NegocioDetalleRoles.ListarPorId(DetalleRoles);
                lblRegistroAntes.Text     = RegistroMovimiento(DetalleRolesAntes);

                string Scrip;
                // JavaScriptStringEncode escapes quotes and backslashes, so the stored text stays
                // inside the single-quoted jQuery argument.
                Scrip = "$('#txtEmpresa').val('" + HttpUtility.JavaScriptStringEncode(ListaDetalleRoles.Rows[0]["strNombreEmpresa"].ToString()) + "');";
                // Each startup script needs its own key, because RegisterStartupScript ignores a
                // second script whose type and key are already registered.
                ClientScript.RegisterStartupScript(typeof(string), "nombre", Scrip, true);

                Scrip = "$('#txtAplicacion').val('" + HttpUtility.JavaScriptStringEncode(ListaDetalleRoles.Rows[0]["strNombreAplicacion"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "app", Scrip, true);

                Scrip = "$('#txtRol').val('" + HttpUtility.JavaScriptStringEncode(ListaDetalleRoles.Rows[0]["strNombreRol"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "rol", Scrip, true);

                Scrip = "$('#txtDescripcion').val('" + HttpUtility.JavaScriptStringEncode(ListaDetalleRoles.Rows[0]["strDescripcion"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "desc", Scrip, true);

                Scrip = "$('#txtFormulario').val('" + HttpUtility.JavaScriptStringEncode(ListaDetalleRoles.Rows[0]["strNombreFormulario"].ToString()) + "');";
                ClientScript.RegisterStartupScript(typeof(string), "form", Scrip, true);

                // The flag is parsed and lowercased to give a JavaScript literal: stored "True"
                // becomes true and "False" becomes false. Any other text makes Convert.ToBoolean
                // throw.
                Scrip = "$('#ckIngresa').prop('checked', " + System.Convert.ToBoolean(ListaDetalleRoles.Rows[0]["bitIngresar"].ToString()).ToString().ToLower() + ");";
                ClientScript.RegisterStartupScript(typeof(string), "ingresa", Scrip, true);

                Scrip = "$('#ckGuarda').prop('checked', " + System.Convert.ToBoolean(ListaDetalleRoles.Rows[0]["bitGuardar"].ToString()).ToString().ToLower() + ");";
                ClientScript.RegisterStartupScript(typeof(string), "guarda", Scrip, true);

                Scrip = "$('#ckModifica').prop('checked', " + System.Convert.ToBoolean(ListaDetalleRoles.Rows[0]["bitModificar"].ToString()).ToString().ToLower() + ");";
                ClientScript.RegisterStartupScript(typeof(string), "modify", Scrip, true);

                Scrip = "$('#ckElimina').prop('checked', " + System.Convert.ToBoolean(ListaDetalleRoles.Rows[0]["bitEliminar"].ToString()).ToString().ToLower() + ");";
                ClientScript.RegisterStartupScript(typeof(string), "eliminar", Scrip, true);

                Scrip = "$('#ckExporta').prop('checked', " + System.Convert.ToBoolean(ListaDetalleRoles.Rows[0]["bitExportar"].ToString()).ToString().ToLower() + ");";
                ClientScript.RegisterStartupScript(typeof(string), "exportar", Scrip, true);

                Scrip = "$('#ckImprime').prop('checked', " + System.Convert.ToBoolean(ListaDetalleRoles.Rows[0]["bitImprimir"].ToString()).ToString().ToLower() + ");";
                ClientScript.RegisterStartupScript(typeof(string), "imprimir", Scrip, true);

                Botones("Seleccionar");

            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Permite cambiar de página en la extensa lista de registros
        /// </summary>
        protected void gridDetalleRoles_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                eDetalleRoles DetalleRoles = new eDetalleRoles();
                nDetalleRoles NegocioDetalleRoles = new nDetalleRoles();
                DetalleRoles.IdEmpresa      = Convert.ToInt32(Session["IdEmpresa"]);
                
                Session["Registros"]        = NegocioDetalleRoles.ListarPorEmpresa(DetalleRoles);
                gridDetalleRoles.DataSource = Session["Registros"];
                // The listing is queried and cached again before the new page index is set and
                // bound. The cached table is therefore replaced, and a sort set on the previous
                // table's DefaultView does not carry over.
                gridDetalleRoles.PageIndex  = e.NewPageIndex;
                gridDetalleRoles.DataBind();
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void gridDetalleRoles_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Sorting works only on a cached listing. If nothing has been listed yet, the cast
                // yields null and the click does nothing.
                DataTable dataTable = Session["Registros"] as DataTable;

                if (dataTable != null)
                {
                    // A bound DataTable is read through its DefaultView, so setting Sort there
                    // reorders the grid without changing the rows.
                    dataTable.DefaultView.Sort      = e.SortExpression + " " + DireccionOrden(e.SortExpression);
                    gridDetalleRoles.DataSource     = Session["Registros"];
                    gridDetalleRoles.DataBind();
                    gridDetalleRoles.SelectedIndex  = -1;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        //Sirve para hacer el intercambio entre ascendente y descendente, además selecciona una columna para hacer la ordenación
        private string DireccionOrden(string column)
        {
            // Example: clicking strNombreRol the first time gives ASC, the second time DESC and
            // the third time ASC, because only a stored ASC on the same column flips. Clicking a
            // different column always starts again at ASC.
            string SortDir = "ASC";

            string SortExpresion = this.ViewState["SortExpression"] as string;
            if (SortExpresion != null)
            {
                if (SortExpresion == column)
                {
                    string LastDir = this.ViewState["SortDirection"] as string;

                    if ((LastDir != null) && (LastDir == "ASC"))
                    {
                        SortDir = "DESC";
                    }
                }
            }

            // Both values are written on every call so that the next click compares against this
            // one. ViewState keeps them across postbacks of this page only.
            this.ViewState["SortDirection"] = SortDir;
            this.ViewState["SortExpression"] = column;

            return SortDir;
        }

    }
}
