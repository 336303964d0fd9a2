/*
 * Serves the page where a client company manages its beneficiaries: it registers gym clients as
 * beneficiaries, edits them, deletes them, marks which ones to pay for, and starts a combined
 * payment. Every handler reads the company's ObjSession from Session["Empresa"] and works through
 * BLL objects scoped to its gym code. The page also keeps shared state in the session:
 * "EditarBeneficiario" switches saving between insert and update, "ListaBeneficiarios" caches the
 * grid rows for sorting and filtering, and "Plan_Seleccionado" carries the computed purchase to
 * the payment page. Selection is stored in the database per beneficiary, and the on-screen total
 * is recomputed from the grid checkboxes.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empresa
{
    public partial class ListaBeneficiarios : System.Web.UI.Page
    {
        /// <summary>
        /// Price calculator shared by every call of calcularValores for this page instance.
        /// </summary>
        AppCode.Pagos.DatosPago datos = new AppCode.Pagos.DatosPago();
        /// <summary>
        /// The theme has to be set in PreInit, because ASP.NET rejects a Theme change later in the
        /// lifecycle. When no company session exists yet, a fresh ObjSession supplies the default
        /// theme, so the redirect in Page_Load can still run.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Empresa"] ?? objsession;
            Theme = objsession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Empresa"] == null)
                {
                    // Passing false avoids the ThreadAbortException that ending the response would
                    // raise. The return is needed because the page lifecycle keeps running after
                    // this call.
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                EmpresasClientesBll objEmpresaBll = new EmpresasClientesBll(objsession.cdgimnasio);
                gim_empresasclientes objempresa = new gim_empresasclientes();
                // These resets run on every request, postbacks included, so a message from an
                // earlier request never lingers. Enter in the form then triggers the save button.
                lblMensaje.Text = "";
                txt_IdentificacionBen.Focus();
                this.Form.DefaultButton = btn_Guardar.UniqueID;
                objempresa = objEmpresaBll.getEmpresaByNit(objsession.IdentificacionUsuario, objsession.cdgimnasio);
                if (!IsPostBack)
                {
                    // A fresh visit always starts in insert mode, even if an earlier edit was left
                    // unfinished in this session.
                    Session["EditarBeneficiario"] = null;
                    // Branches must be loaded before plans, because cargarPlanesEmpresasClientes
                    // reads the selected branch to decide whether to list plans or add the
                    // placeholder.
                    cargarSucursales(objsession.cdgimnasio);
                    cargarPlanesEmpresasClientes(objsession.cdgimnasio);
                    cargarLink();
                    cargarGridBeneficiarios();
                    if (objempresa != null)
                    {
                        // The registration checkbox reflects the company's stored flag only on
                        // first load. After that, its postbacks write the flag through
                        // chk_Registro_CheckedChanged.
                        chk_Resgitro.Checked = Convert.ToBoolean(objempresa.emprcli_bitRegistroBene);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Saves the form as a new beneficiary, or as an update when btn_Editar_Click has set
        /// Session["EditarBeneficiario"]. It then clears the form and rebinds the grid. Any
        /// exception, including a FormatException from converting a placeholder dropdown value to
        /// int, ends up as an error message in lblMensaje.
        /// </summary>
        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            Funciones objfunciones = new Funciones();
            try
            {
                validarInscripcion();
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                ClientesBll objClienteSP = new ClientesBll(objsession.cdgimnasio);
                gim_clientes objcliente = new gim_clientes();
                // A beneficiary must already exist as a client of this gym. The identification is
                // trimmed, so leading and trailing spaces don't block the match.
                objcliente = objClienteSP.GetClienteByIdentificacionYGym(txt_IdentificacionBen.Text.Trim(), objsession.cdgimnasio);
                if (objcliente == null)
                {
                    txt_IdentificacionBen.Focus();
                    throw new Exception("No existe un cliente registrado con esta identificación de beneficiario.");
                }
                BeneficiariosEmpresaClienteBll objBeneficiarioSP = new BeneficiariosEmpresaClienteBll(objsession.cdgimnasio);
                gim_BeneficiariosEmpresaCliente objbeneficiario = new gim_BeneficiariosEmpresaCliente();
                // In edit mode the existing record is looked up by company NIT plus beneficiary
                // identification. The identification textbox is disabled while editing, so the key
                // cannot change between edit and save.
                if (Session["EditarBeneficiario"] != null)
                {
                    objbeneficiario = objBeneficiarioSP.GetBeneficiarioEmpresaClienteByIdentificacionBen(
                        objsession.IdentificacionUsuario, txt_IdentificacionBen.Text.Trim(), objsession.cdgimnasio);
                    if (objbeneficiario == null)
                        throw new Exception("No se encontró el beneficiario a editar.");
                }
                // Every field is overwritten for both insert and update. An edited beneficiary
                // therefore gets a new registration date, comes back as selected for payment, and
                // is flagged as modified.
                objbeneficiario.cdgimnasio = objsession.cdgimnasio;
                objbeneficiario.ben_dtmFechaRegistro = DateTime.Now;
                objbeneficiario.ben_intSucursal = Convert.ToInt32(ddl_SucursalIns.SelectedValue);
                objbeneficiario.ben_modificado = 1;
                objbeneficiario.ben_Seleccionado = true;
                objbeneficiario.ben_strIdentificacionBeneficiario = txt_IdentificacionBen.Text.Trim();
                objbeneficiario.ben_strIdentificacionEmpleado = txt_IdentificacionEmp.Text.Trim();
                objbeneficiario.ben_strNitEmpresa = objsession.IdentificacionUsuario;
                objbeneficiario.ben_intPlan = Convert.ToInt32(ddl_Planes.SelectedValue);
                if (Session["EditarBeneficiario"] == null)
                {
                    objBeneficiarioSP.Insert(objbeneficiario);
                    lblMensaje.Text = objfunciones.Mostrar_Mensaje("El beneficiario se almacenó correctamente.", Funciones.TipoMensaje.Exitoso);
                }
                else
                {
                    objBeneficiarioSP.Update(objbeneficiario);
                    lblMensaje.Text = objfunciones.Mostrar_Mensaje("El beneficiario se actualizó correctamente.", Funciones.TipoMensaje.Exitoso);
                    // Clearing the flag returns the form to insert mode once the update succeeds.
                    // After a failure the flag stays set, so a retry still updates.
                    Session["EditarBeneficiario"] = null;
                }
                txt_IdentificacionBen.Enabled = true;
                txt_IdentificacionBen.Text = string.Empty;
                txt_IdentificacionEmp.Text = string.Empty;
                ddl_SucursalIns.SelectedIndex = 0;
                // Plans are cleared before reloading because the branch was just reset to index 0.
                // That path only inserts a placeholder and does not clear anything itself.
                ddl_Planes.Items.Clear();
                cargarPlanesEmpresasClientes(objsession.cdgimnasio);
                cargarGridBeneficiarios();
            }
            catch (Exception ex)
            {
                txt_IdentificacionBen.Enabled = true;
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Marks every row with an enabled checkbox as selected, persisting each row to the
        /// database one by one. Cell 3 must hold the beneficiary identification. Checkboxes are
        /// ticked so that mostrarTotal, which reads checkbox state, sums the new selection.
        /// </summary>
        protected void btn_SeleccionTodos_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < grv_Beneficiarios.Rows.Count; i++)
                {
                    CheckBox chk = new CheckBox();
                    chk = (CheckBox)grv_Beneficiarios.Rows[i].FindControl("chk_Seleccione");
                    if (chk.Enabled)
                    {
                        var Identificacion = grv_Beneficiarios.Rows[i].Cells[3].Text;
                        actualizarSeleccionado(Identificacion, true);
                        chk.Checked = true;
                    }
                }
                mostrarTotal();
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Mirror of btn_SeleccionTodos_Click: it clears the stored selection for every enabled
        /// row, unticks it, and recomputes the total.
        /// </summary>
        protected void btn_DesmarcarTodos_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < grv_Beneficiarios.Rows.Count; i++)
                {
                    CheckBox chk = new CheckBox();
                    chk = (CheckBox)grv_Beneficiarios.Rows[i].FindControl("chk_Seleccione");
                    if (chk.Enabled)
                    {
                        var Identificacion = grv_Beneficiarios.Rows[i].Cells[3].Text;
                        actualizarSeleccionado(Identificacion, false);
                        chk.Checked = false;
                    }
                }
                mostrarTotal();
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Deletes every ticked row. The key comes from the row's delete button CommandArgument,
        /// not from cell 3. If one deletion throws, rows already deleted stay deleted, the loop
        /// stops, and the grid is not reloaded.
        /// </summary>
        protected void btn_EliminarSeleccionados_Click(object sender, EventArgs e)
        {
            Funciones objfunciones = new Funciones();
            try
            {
                for (int i = 0; i < grv_Beneficiarios.Rows.Count; i++)
                {
                    CheckBox chk = new CheckBox();
                    chk = (CheckBox)grv_Beneficiarios.Rows[i].FindControl("chk_Seleccione");
                    if (chk.Checked)
                    {
                        ImageButton img = new ImageButton();
                        img = (ImageButton)grv_Beneficiarios.Rows[i].FindControl("btn_Eliminar");
                        var Identificacion = img.CommandArgument.ToString();
                        eliminarBeneficiario(Identificacion);
                    }
                }
                lblMensaje.Text = objfunciones.Mostrar_Mensaje("Beneficiarios eliminados satisfactoriamente y colocados en paso 5", Funciones.TipoMensaje.Exitoso);
                cargarGridBeneficiarios();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }

        /// <summary>
        /// Deletes the single beneficiary whose identification is carried in the clicked
        /// ImageButton's CommandArgument, then rebinds the grid so the row disappears.
        /// </summary>
        protected void btn_Eliminar_Click(object sender, EventArgs e)
        {
            Funciones objfunciones = new Funciones();
            try
            {
                ImageButton img = new ImageButton();
                img = (ImageButton)sender;
                var Identificacion = img.CommandArgument.ToString();
                eliminarBeneficiario(Identificacion);
                lblMensaje.Text = objfunciones.Mostrar_Mensaje("Beneficiario eliminado satisfactoriamente y colocado en paso 5", Funciones.TipoMensaje.Exitoso);
                cargarGridBeneficiarios();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Loads a beneficiary into the form for editing. The identification box is locked so the
        /// record key stays fixed, and the branch and its plan list are restored. If the lookup
        /// returns null, nothing changes on screen.
        /// </summary>
        protected void btn_Editar_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                ImageButton img = new ImageButton();
                img = (ImageButton)sender;
                var Identificacion = img.CommandArgument.ToString();
                objsession = (ObjSession)Session["Empresa"];
                gim_BeneficiariosEmpresaCliente objbeneficiario = new gim_BeneficiariosEmpresaCliente();
                BeneficiariosEmpresaClienteBll objBeneficiarioBLL = new BeneficiariosEmpresaClienteBll(objsession.cdgimnasio);
                objbeneficiario = objBeneficiarioBLL.GetBeneficiarioEmpresaClienteByIdentificacionBen(
                    objsession.IdentificacionUsuario, Identificacion, objsession.cdgimnasio);
                if (objbeneficiario != null)
                {
                    txt_IdentificacionBen.Enabled = false;
                    txt_IdentificacionBen.Text = objbeneficiario.ben_strIdentificacionBeneficiario;
                    txt_IdentificacionEmp.Text = objbeneficiario.ben_strIdentificacionEmpleado;
                    // Assigning a value the dropdown doesn't contain makes ASP.NET throw, and the
                    // catch below reports it.
                    ddl_SucursalIns.SelectedValue = objbeneficiario.ben_intSucursal.ToString();
                    cargarPlanesEmpresasClientes(objsession.cdgimnasio);
                    var existe = ddl_Planes.Items.FindByValue(Convert.ToString(objbeneficiario.ben_intPlan));
                    // Edit mode is switched on before the plan check. When the plan is missing,
                    // the page stays in edit mode with an empty plan list, and saving then fails
                    // on the plan conversion until a branch with plans is chosen.
                    Session["EditarBeneficiario"] = objbeneficiario.ben_strIdentificacionBeneficiario;
                    if (existe == null)
                    {
                        ddl_Planes.Items.Clear();
                        throw new Exception("La Empresa no tiene configurada el plan que posee el cliente");
                    }
                    else
                        ddl_Planes.SelectedValue = objbeneficiario.ben_intPlan.ToString();
                }
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }

        /// <summary>
        /// Exports the current grid to Excel. The file name is the user's name, limited to its
        /// first 29 characters when it runs past 30; a 35-character name becomes 29 characters, and
        /// a name of exactly 30 is kept whole.
        /// </summary>
        protected void btn_Descargar_Click(object sender, EventArgs e)
        {
            Funciones objfunciones = new Funciones();
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                String NombreArchivo = objsession.NombreUsuario.ToString();
                if (NombreArchivo.Length > 30)
                    NombreArchivo = NombreArchivo.ToString().Substring(0, 29);
                objfunciones.ExportExcel(grv_Beneficiarios, NombreArchivo);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Validation must come first: crearSessionPlan reads txt_Fecha with Convert.ToDateTime,
        /// and only validarPagar has checked it. The gym code goes in the query string of the
        /// payment page.
        /// </summary>
        protected void btn_Pagar_Click(object sender, EventArgs e)
        {
            try
            {
                validarPagar();
                crearSessionPlan();
                Response.Redirect(ResolveUrl("~/Autoregistro/Pago.aspx?id=" + ((ObjSession)Session["Empresa"]).cdgimnasio), false);
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Empresa"];
            // Users who have not finished registration lose registration step 3 and are sent back
            // to the data-update page. Everyone else goes to Default.aspx. ResolveUrl resolves
            // that relative name against this page's folder, not the site root used in Page_Load.
            if (!objsession.terminoRegistro(objsession.Usuario, objsession.cdgimnasio))
            {
                PasosRegistroBll objPasosSP = new PasosRegistroBll(objsession.cdgimnasio);
                objPasosSP.DeletePaso(objsession.Usuario.Trim(), 3, objsession.cdgimnasio);
                Response.Redirect(ResolveUrl("~/Empresa/ActualizacionDatos.aspx"), false);
            }
            else
                Response.Redirect(ResolveUrl("Default.aspx"), false);
        }
        /// <summary>
        /// Sorts grv_Beneficiarios from the list cached in Session["ListaBeneficiarios"], not from
        /// a fresh query, so it shows the rows as of the last cargarGridBeneficiarios call.
        /// Orden.ordenarGrv returns the grid to use, and that return value is assigned back to the
        /// field.
        /// </summary>
        protected void grv_Empleados_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
                lista = (List<eListaBeneficiariosEmpresaCliente>)Session["ListaBeneficiarios"];
                Orden objorden = new Orden();
                grv_Beneficiarios = objorden.ordenarGrv(grv_Beneficiarios, lista.Cast<object>().ToList(), e.SortExpression);
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// For each data row, the checkbox is set from the stored ben_Seleccionado value. This is
        /// one database lookup per row, keyed by the identification in cell 3 and the company NIT,
        /// so it stays in step with what actualizarSeleccionado saved.
        /// </summary>
        protected void grv_Beneficiarios_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    ObjSession objsession = new ObjSession();
                    objsession = (ObjSession)Session["Empresa"];
                    var Identificacion = e.Row.Cells[3].Text;
                    gim_BeneficiariosEmpresaCliente objbeneficiario = new gim_BeneficiariosEmpresaCliente();
                    BeneficiariosEmpresaClienteBll objBeneficiarioBLL = new BeneficiariosEmpresaClienteBll(objsession.cdgimnasio);
                    objbeneficiario = objBeneficiarioBLL.GetBeneficiarioEmpresaClienteByIdentificacionBen(
                        objsession.IdentificacionUsuario, Identificacion, objsession.cdgimnasio);
                    CheckBox chk = new CheckBox();
                    chk = (CheckBox)e.Row.FindControl("chk_Seleccione");
                    chk.Checked = objbeneficiario.ben_Seleccionado;
                }
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        protected void chk_Seleccione_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox chk = new CheckBox();
                chk = (CheckBox)sender;
                // The checkbox's NamingContainer is its GridViewRow. Its RowIndex locates the row
                // whose cell 3 holds the identification.
                GridViewRow currentRow = (GridViewRow)chk.NamingContainer;
                var Identificacion = grv_Beneficiarios.Rows[currentRow.RowIndex].Cells[3].Text;
                actualizarSeleccionado(Identificacion, chk.Checked);
                mostrarTotal();
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Writes the company's beneficiary-registration flag through Desactivar. When the box is
        /// unchecked, the message set here replaces the one Desactivar has just written.
        /// </summary>
        protected void chk_Registro_CheckedChanged(object sender, EventArgs e)
        {
            Funciones objfunciones = new Funciones();
            try
            {
                if (chk_Resgitro.Checked)
                {
                    Desactivar(true);
                }
                else
                {
                    Desactivar(false);
                    lblMensaje.Text = objfunciones.Mostrar_Mensaje("Se ha desactivado el registro para los beneficiarios de su empresa.", Funciones.TipoMensaje.error);
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Shows or hides the filter panel. Hiding it reloads the grid from the database so that a
        /// filtered view does not remain.
        /// </summary>
        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                div_filtros.Visible = chk_Filtros.Checked;
                if (!chk_Filtros.Checked)
                    cargarGridBeneficiarios();
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Applies the criteria entered in grvFiltros to the cached list and binds the result.
        /// Session["ListaBeneficiarios"] itself is not changed, so later sorting or reloading
        /// starts from the full list.
        /// </summary>
        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Filtro objfiltro = new Filtro();
            try
            {
                List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
                lista = (List<eListaBeneficiariosEmpresaCliente>)Session["ListaBeneficiarios"];
                grv_Beneficiarios.DataSource = objfiltro.filtrarDatos(lista.Cast<object>().ToList(), grvFiltros);
                grv_Beneficiarios.DataBind();
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Each filter row has its input options filled by Filtro.cargarOpcionesFiltros, which
        /// receives the event args by reference.
        /// </summary>
        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Filtro objfiltro = new Filtro();
            Funciones objfunciones = new Funciones();
            try
            {
                objfiltro.cargarOpcionesFiltros(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
        #region Metodos
        /// <summary>
        /// Loads the company by its NIT and saves emprcli_bitRegistroBene = Estado. It handles its
        /// own exceptions by appending text to the message, so callers never see a failure from it.
        /// </summary>
        private void Desactivar(bool Estado)
        {
            Funciones objfunciones = new Funciones();
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                EmpresasClientesBll objEmpresaSP = new EmpresasClientesBll(objsession.cdgimnasio);
                gim_empresasclientes objempresa = new gim_empresasclientes();
                objempresa = objEmpresaSP.getEmpresaByNit(objsession.IdentificacionUsuario, objsession.cdgimnasio);
                objempresa.emprcli_bitRegistroBene = Estado;
                objEmpresaSP.updateEmpresaCliente(objempresa);
                lblMensaje.Text = objfunciones.Mostrar_Mensaje("Se ha activado el registro para los beneficiarios de su empresa.", Funciones.TipoMensaje.error);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message + "No se ha desactivado el registro de beneficiarios empresa", Funciones.TipoMensaje.error);
            }
        }
        /// <summary>
        /// Persists one beneficiary's ben_Seleccionado flag. An identification with no matching
        /// record is silently ignored.
        /// </summary>
        private void actualizarSeleccionado(string Identificacion, bool Seleccionado)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Empresa"];
            gim_BeneficiariosEmpresaCliente objbeneficiario = new gim_BeneficiariosEmpresaCliente();
            BeneficiariosEmpresaClienteBll objBeneficiarioBLL = new BeneficiariosEmpresaClienteBll(objsession.cdgimnasio);
            objbeneficiario = objBeneficiarioBLL.GetBeneficiarioEmpresaClienteByIdentificacionBen(
                objsession.IdentificacionUsuario, Identificacion, objsession.cdgimnasio);
            if (objbeneficiario != null)
            {
                objbeneficiario.ben_Seleccionado = Seleccionado;
                objBeneficiarioBLL.Update(objbeneficiario);
            }
        }
        /// <summary>
        /// Checks run in order and the first failure wins, with focus moved to the offending
        /// control. Trimming rejects text that is only whitespace. The branch check compares
        /// against the dropdown's "SELECCIONE" value; plans are not checked here.
        /// </summary>
        private void validarInscripcion()
        {
            if (string.IsNullOrEmpty(txt_IdentificacionBen.Text.Trim()))
            {
                txt_IdentificacionBen.Focus();
                throw new Exception("Por favor ingrese la identificación de la persona que se beneficiará del plan.");
            }
            if (string.IsNullOrEmpty(txt_IdentificacionEmp.Text.Trim()))
            {
                txt_IdentificacionEmp.Focus();
                throw new Exception("Por favor ingrese la identificación de la persona que es empleado de la empresa.");
            }
            if (ddl_SucursalIns.SelectedValue == "SELECCIONE")
            {
                ddl_SucursalIns.Focus();
                throw new Exception("Por favor seleccione la sucursal.");
            }
        }
        /// <summary>
        /// Validates a payment request in this order: parseable start date, date not in the past,
        /// at most 30 days ahead, selected count within the company's NumEmpleados, start after the
        /// last paid start, three days since the last payment, and at least one selected. Each
        /// failure becomes an exception whose message the caller shows.
        /// </summary>
        private void validarPagar()
        {
            try
            {
                DateTime Fecha;
                // Any parse failure, whether empty or malformed text, is replaced by the friendly
                // message.
                try
                {
                    Fecha = Convert.ToDateTime(txt_Fecha.Text);
                }
                catch (Exception)
                {
                    txt_Fecha.Focus();
                    throw new Exception("Por favor seleccione la fecha de inicio.");
                }
                DateTime FechaDia = Fecha.Date;
                if (FechaDia < DateTime.Now.Date)
                {
                    txt_Fecha.Focus();
                    throw new Exception("Por favor seleccione una fecha mayor o igual al día de hoy.");
                }
                // Fecha is usually midnight while DateTime.Now carries the time of day. At 10:00,
                // a date 31 days ahead gives about 30.58 days and is rejected, while 30 days ahead
                // gives 29.58 and passes.
                if ((Fecha - DateTime.Now).TotalDays > 30)
                {
                    txt_Fecha.Focus();
                    throw new Exception("Solo se permite posponer el inicio máximo un mes a partir de hoy.");
                }
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                // The count comes from the database selection, not from the grid checkboxes. With
                // NumEmpleados = 10, eleven selected beneficiaries are rejected and ten pass.
                if (cantidadSeleccionados() > objsession.NumEmpleados)
                    throw new Exception("El número de beneficiarios seleccionados supera el número máximo del plan. Por favor contacte a su asesor comercial para más información o seleccione menos beneficiarios.");
                PEL_TransaccionesBll objtransaccionSP = new PEL_TransaccionesBll(objsession.cdgimnasio);
                PEL_TransaccionDetalle objDetalleTransaccion = new PEL_TransaccionDetalle();
                objDetalleTransaccion = objtransaccionSP.GetDetalleUltimaTransaccionExitosa(objsession.IdentificacionUsuario, objsession.cdgimnasio);
                // The previous-purchase rules apply only when both the last successful detail and
                // its transaction are found, so a company with no prior payment skips them.
                if (objDetalleTransaccion != null)
                {
                    PEL_Transaccion objtransaccion = new PEL_Transaccion();
                    objtransaccion = objtransaccionSP.GetTransactionByReferencia(objDetalleTransaccion.FK_strReferencia, objDetalleTransaccion.cdgimnasio);
                    if (objtransaccion != null)
                    {
                        // The comparison uses <=, so a start date equal to the previous start is
                        // rejected too.
                        if (Fecha <= objDetalleTransaccion.det_dtmFechaInicio)
                        {
                            throw new Exception("La fecha de inicio seleccionada es menor a la fecha de inicio de su anterior compra, por lo tanto se perderían días. Por favor seleccione una fecha mayor a: "
                                + objDetalleTransaccion.det_dtmFechaInicio.ToShortDateString());
                        }
                        // A payment at day 1 14:00 blocks new payments until day 4 14:00, so an
                        // attempt on day 4 at 09:00 is still refused.
                        if (objtransaccion.tran_dtmFecha.AddDays(3) > DateTime.Now)
                        {
                            throw new Exception("Solo se permite realizar un pago cada 3 días, su próximo pago podrá ser el día " +
                                objtransaccion.tran_dtmFecha.AddDays(3).ToShortDateString());
                        }
                    }
                }
                if (cantidadSeleccionados() == 0)
                    throw new Exception("Por favor seleccione al menos un beneficiario para proceder con el pago.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rebuilds the beneficiary grid and every control that depends on it. The cached list
        /// feeds sorting and filtering, and the row count decides what is shown: one or more rows
        /// show pay, download, date and total; two or more add select-all and delete-selected; five
        /// or more show the filter checkbox.
        /// </summary>
        private void cargarGridBeneficiarios()
        {
            Filtro objfiltro = new Filtro();
            btn_Descargar.Visible = false;
            btn_SeleccionTodos.Visible = false;
            btn_EliminarSeleccionados.Visible = false;
            btn_Pagar.Visible = false;
            div_calendario.Visible = false;
            div_Total.Visible = false;
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Empresa"];
            BeneficiariosEmpresaClienteBll objBeneficiarios = new BeneficiariosEmpresaClienteBll(objsession.cdgimnasio);
            gim_gimnasio objgimnasio = new gim_gimnasio();
            GimnasioBll objGimnasioSP = new GimnasioBll(objsession.cdgimnasio);
            gim_clientes objcliente = new gim_clientes();
            ClientesBll objclienteSP = new ClientesBll(objsession.cdgimnasio);
            objgimnasio = objGimnasioSP.GetGymById(objsession.cdgimnasio);
            // A missing gym stops the whole load, because its medical-module flag drives the risk
            // column below.
            if (objgimnasio == null)
            {
                throw new Exception("No se encontro gymnasio asociado");
            }
            List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
            List<eListaBeneficiariosEmpresaCliente> listaFinal = new List<eListaBeneficiariosEmpresaCliente>();
            lista = objBeneficiarios.GetListaEneficiariosEmpresaCliente(objsession.IdentificacionUsuario, objsession.cdgimnasio);
            foreach (eListaBeneficiariosEmpresaCliente item in lista)
            {
                // Each row is copied into a new object so that AltoRiesgo can be computed. The
                // value is "SI" only when the gym uses the new medical module and the client
                // exists with cli_altoRiesgo set; otherwise it is "NO".
                eListaBeneficiariosEmpresaCliente obj = new eListaBeneficiariosEmpresaCliente();
                obj.AltoRiesgo = "NO";
                if (objgimnasio.gim_newmodulomedico == true)
                {
                    objcliente = objclienteSP.GetClienteByIdentificacion(item.IdentificacionBen);
                    if (objcliente != null)
                    {
                        if (objcliente.cli_altoRiesgo == true)
                        {
                            obj.AltoRiesgo = "SI";
                        }
                    }
                }
                obj.Apellidos = item.Apellidos;
                obj.cdgimnasio = item.cdgimnasio;
                obj.Correo = item.Correo;
                obj.Fecha = item.Fecha;
                obj.IdentificacionBen = item.IdentificacionBen;
                obj.IdentificacionEmp = item.IdentificacionEmp;
                obj.IdSucursal = item.IdSucursal;
                obj.Nombres = item.Nombres;
                obj.Sede = item.Sede;
                obj.Seleccionado = item.Seleccionado;
                obj.Telefono = item.Telefono;
                obj.Valor = item.Valor;
                obj.Plan = item.Plan;
                obj.PlanVigente = item.PlanVigente;
                obj.FechaVencimiento = item.FechaVencimiento;
                listaFinal.Add(obj);
            }
            // The cached list is the copied list with AltoRiesgo filled in, and it is the same
            // object the grid binds to.
            Session["ListaBeneficiarios"] = listaFinal;
            grv_Beneficiarios.DataSource = Session["ListaBeneficiarios"];
            grv_Beneficiarios.DataBind();
            // The total has to be computed after DataBind, because it reads the checkboxes that
            // grv_Beneficiarios_RowDataBound has just set.
            mostrarTotal();
            grvFiltros.DataSource = objfiltro.llenarGrvFiltro(grv_Beneficiarios, lista.Cast<object>().ToList());
            grvFiltros.DataBind();
            if (grv_Beneficiarios.Rows.Count >= 1)
            {
                btn_Pagar.Visible = true;
                btn_Descargar.Visible = true;
                div_calendario.Visible = true;
                // A plan already built in this session by crearSessionPlan pre-fills the start
                // date, formatted as yyyy-MM-dd.
                if (Session["Plan_Seleccionado"] != null)
                {
                    ObjSession objsessionPlan = new ObjSession();
                    objsessionPlan = (ObjSession)Session["Plan_Seleccionado"];
                    txt_Fecha.Text = objsessionPlan.FechaInicio.ToString("yyyy-MM-dd");
                }
                div_Total.Visible = true;
                lbl_MensajeGrid.Visible = false;
                if (grv_Beneficiarios.Rows.Count >= 2)
                {
                    btn_SeleccionTodos.Visible = true;
                    btn_EliminarSeleccionados.Visible = true;
                    if (grv_Beneficiarios.Rows.Count >= 5)
                        chk_Filtros.Visible = true;
                }
            }
            else
            {
                btn_Pagar.Visible = false;
                btn_Descargar.Visible = false;
                div_calendario.Visible = false;
                div_Total.Visible = false;
                lbl_MensajeGrid.Visible = true;
                btn_SeleccionTodos.Visible = false;
                btn_EliminarSeleccionados.Visible = false;
                chk_Filtros.Visible = false;
            }
        }
        /// <summary>
        /// Replaces ddl_SucursalIns with the dropdown that SucursalesBll.llenarDDL returns for the
        /// gym.
        /// </summary>
        private void cargarSucursales(int cdgimnasio)
        {
            try
            {
                SucursalesBll objSucursales = new SucursalesBll(cdgimnasio);
                ddl_SucursalIns = objSucursales.llenarDDL(ddl_SucursalIns, cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fills the plan dropdown for the chosen branch from the company's configured plans,
        /// showing pla_descripc with pla_codigo as value, and records the first plan code in the
        /// session's IdPlanEmpresa. A branch with no plans throws. With no branch chosen (index 0),
        /// only a placeholder item is inserted and the list is not cleared.
        /// </summary>
        private void cargarPlanesEmpresasClientes(int cdgimnasio)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Empresa"];
            PlanesEmpresasClientesBll objPlanesSP = new PlanesEmpresasClientesBll(cdgimnasio);
            gim_empresasclientes_DetallePlanes objplanemo = new gim_empresasclientes_DetallePlanes();
            if (ddl_SucursalIns.SelectedIndex != 0)
            {
                ddl_Planes.DataSource = objPlanesSP.GetPlanEmpresaCliByIdPlan(objsession.IdentificacionUsuario, cdgimnasio, Convert.ToInt32(ddl_SucursalIns.SelectedValue)).Cast<object>().ToList();
                ddl_Planes.DataTextField = "pla_descripc";
                ddl_Planes.DataValueField = "pla_codigo";
                ddl_Planes.DataBind();
                if (ddl_Planes.Items.Count > 0)
                {
                    objsession.IdPlanEmpresa = Convert.ToInt32(ddl_Planes.Items[0].Value);
                }
                if (ddl_Planes.Items.Count == 0)
                    throw new Exception("La empresa no tiene configurados los planes.");
            }
            else
            {
                ddl_Planes.Items.Insert(0, "SELECCIONE SEDE");
            }
        }
        /// <summary>
        /// Builds the purchase that the payment page consumes: a generic plan and branch label, the
        /// start date from txt_Fecha, the totals from calcularValores, and the purchase type. It
        /// replaces any earlier Session["Plan_Seleccionado"].
        /// </summary>
        private void crearSessionPlan()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)Session["Empresa"];
            PlanesBll objPlanesSP = new PlanesBll(objsession.cdgimnasio);
            List<decimal> listaValores = new List<decimal>();
            listaValores = calcularValores(objsession.cdgimnasio);
            if (listaValores == null)
                throw new Exception("No se pudo realizar el calculo de los valores.");
            ObjSession objsessionPlan = new ObjSession();
            objsessionPlan.cdgimnasio = objsession.cdgimnasio;
            objsessionPlan.NombrePlan = "PLAN VARIOS";
            objsessionPlan.IdSucursal = objsession.IdSucursal;
            objsessionPlan.NombreSucursal = "SEDE VARIOS";
            objsessionPlan.FechaInicio = Convert.ToDateTime(txt_Fecha.Text);
            // Slots 0 and 1 carry the accumulated values; calcularValores leaves slots 2 and 3 at
            // zero, so both additional values are zero.
            objsessionPlan.Valor_SI = listaValores[0];
            objsessionPlan.Valor_CI = listaValores[1];
            objsessionPlan.ValorAdi_SI = listaValores[2];
            objsessionPlan.ValorAdi_CI = listaValores[3];
            objsessionPlan.TipoCompra = "EMPRESA CLIENTE";
            Session["Plan_Seleccionado"] = null;
            Session["Plan_Seleccionado"] = objsessionPlan;
        }
        /// <summary>
        /// Removes the beneficiary record for this company, then looks up the user account with the
        /// same identification and inserts a registration step pointing to the payment page,
        /// returning that user to the payment step.
        /// </summary>
        private void eliminarBeneficiario(string Identificacion)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                gim_BeneficiariosEmpresaCliente objbeneficiario = new gim_BeneficiariosEmpresaCliente();
                BeneficiariosEmpresaClienteBll objBeneficiarioBLL = new BeneficiariosEmpresaClienteBll();
                objbeneficiario = objBeneficiarioBLL.GetBeneficiarioEmpresaClienteByIdentificacionBen(
                    objsession.IdentificacionUsuario, Identificacion, objsession.cdgimnasio);

                if (objbeneficiario != null)
                    objBeneficiarioBLL.Delete(objbeneficiario);
                UsuariosBll objUsuariosSP = new UsuariosBll();
                gim_usuarios objUsuario = new gim_usuarios();
                objUsuario = objUsuariosSP.GetUsuarioByIdentificacion(objbeneficiario.ben_strIdentificacionBeneficiario);
                if (objUsuario != null)
                {
                    PasosRegistroBll objPasosSP = new PasosRegistroBll();
                    objPasosSP.InsertarPaso(objUsuario.usu_usuario, objsession.cdgimnasio, (int)enumPasos.Pago, "~/Autoregistro/Pago.aspx");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts beneficiaries that the data layer reports as selected for this company and gym.
        /// It reflects saved selections, not the current grid checkboxes.
        /// </summary>
        private int cantidadSeleccionados()
        {
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                BeneficiariosEmpresaClienteBll objBeneficiario = new BeneficiariosEmpresaClienteBll();
                List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
                lista = objBeneficiario.GetListaBeneficiariosSeleccionadosEmpresaCliente(objsession.IdentificacionUsuario, objsession.cdgimnasio);
                return lista.Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same query as cantidadSeleccionados, narrowed to one branch id.
        /// </summary>
        private int cantidadSeleccionadosPorSucursal(int IdSucursal)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                BeneficiariosEmpresaClienteBll objBeneficiario = new BeneficiariosEmpresaClienteBll();
                List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
                lista = objBeneficiario.GetListaBeneficiariosSeleccionadosEmpresaCliente(objsession.IdentificacionUsuario, objsession.cdgimnasio);
                lista = lista.Where(p => p.IdSucursal == IdSucursal).ToList();
                return lista.Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Collects the distinct branch ids of selected beneficiaries in first-seen order, skipping
        /// entries whose Seleccionado flag is false.
        /// </summary>
        private List<int> listaSucursales()
        {
            try
            {
                List<int> listasuc = new List<int>();
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                BeneficiariosEmpresaClienteBll objBeneficiario = new BeneficiariosEmpresaClienteBll();
                List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
                lista = objBeneficiario.GetListaBeneficiariosSeleccionadosEmpresaCliente(objsession.IdentificacionUsuario, objsession.cdgimnasio); foreach (eListaBeneficiariosEmpresaCliente obj in lista)
                {
                    if (obj.Seleccionado)
                    {
                        if (!listasuc.Contains(obj.IdSucursal))
                            listasuc.Add(obj.IdSucursal);
                    }
                }
                return listasuc;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sums prices over the selected beneficiaries into a four-slot list that starts at zero.
        /// Each selected item is priced by datos.calcularValores with its plan id (null becomes 0),
        /// its branch, 0, the gym and the company NIT, and slots 0 and 1 are added to the totals.
        /// For example, results [100, 119] and [200, 238] give [300, 357, 0, 0].
        /// </summary>
        private List<decimal> calcularValores(int cdgimnasio)
        {
            try
            {
                List<decimal> listaValores = new List<decimal>();
                listaValores.Insert(0, 0);
                listaValores.Insert(1, 0);
                listaValores.Insert(2, 0);
                listaValores.Insert(3, 0);

                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];

                BeneficiariosEmpresaClienteBll objBeneficiarioSP = new BeneficiariosEmpresaClienteBll();

                List<eListaBeneficiariosEmpresaCliente> lista = new List<eListaBeneficiariosEmpresaCliente>();
                lista = objBeneficiarioSP.GetListaEneficiariosSeleccionadosEmpresaCliente(objsession.IdentificacionUsuario,
                    objsession.cdgimnasio);

                foreach (eListaBeneficiariosEmpresaCliente item in lista)
                {
                    int IdPlanVigenteBen;
                    if (item.IdPlan == null)
                        IdPlanVigenteBen = 0;
                    else
                        IdPlanVigenteBen = Convert.ToInt32(item.IdPlan);
                    List<decimal> Valores = new List<decimal>();
                    List<decimal> ValorPlan = new List<decimal>();
                    ValorPlan.Insert(0, 0);
                    ValorPlan.Insert(1, 0);
                    ValorPlan.Insert(2, 0);
                    ValorPlan.Insert(3, 0);
                    if (item.Seleccionado)
                    {
                        Valores = datos.calcularValores(IdPlanVigenteBen, item.IdSucursal, 0, cdgimnasio, objsession.IdentificacionUsuario);
                    }
                    ValorPlan[0] = Valores[0] + ValorPlan[0];
                    ValorPlan[1] = Valores[1] + ValorPlan[1];
                    listaValores[0] += ValorPlan[0];
                    listaValores[1] += ValorPlan[1];
                }
                return listaValores;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Corporate companies get a self-registration link showing their gym code and NIT. The
        /// link is built by cutting 31 characters off the end of the current absolute URL and
        /// appending the registration page path and query.
        /// </summary>
        private void cargarLink()
        {
            ObjSession objsession = new ObjSession();
            try
            {
                objsession = (ObjSession)Session["Empresa"];
                if (objsession.Corporativo)
                {
                    div_link.Visible = true;
                    string url = HttpContext.Current.Request.Url.AbsoluteUri;
                    url = url.Substring(0, url.Length - 31) + "Autoregistro/Registro.aspx?Id=" + objsession.cdgimnasio + "&IdEmpresa=" + objsession.IdentificacionUsuario;
                    lbl_Link.Text = url;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds up cell 9 of every ticked row and shows the sum in current-culture currency format.
        /// A value whose first character is not numeric loses that character before parsing, so
        /// "$45000" adds 45000 while "45000" is parsed whole.
        /// </summary>
        private void mostrarTotal()
        {
            Funciones objFunciones = new Funciones();
            try
            {
                decimal valor;
                valor = 0;
                for (int i = 0; i < grv_Beneficiarios.Rows.Count; i++)
                {
                    CheckBox chk = new CheckBox();
                    chk = (CheckBox)grv_Beneficiarios.Rows[i].FindControl("chk_Seleccione");
                    if (chk.Checked)
                    {
                        var valorstring = grv_Beneficiarios.Rows[i].Cells[9].Text.ToString();
                        string signoValor = valorstring.Substring(0, 1);
                        if (objFunciones.IsNumeric(signoValor))
                            valor += Convert.ToDecimal(valorstring);
                        else
                            valor += Convert.ToDecimal(valorstring.Substring(1, valorstring.Length - 1));
                    }
                }
                lbl_Total.Text = valor.ToString("C");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Changing the plan needs no server work; btn_Guardar_Click reads the selected plan only
        /// when saving.
        /// </summary>
        protected void ddl_Planes_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Going back to index 0 inserts the "SELECCIONE SEDE" placeholder. Any other branch
        /// reloads its plans, which throws with a message when the company has none configured
        /// there.
        /// </summary>
        protected void ddl_SucursalIns_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empresa"];
                if (ddl_SucursalIns.SelectedIndex == 0)
                {
                    ddl_Planes.Items.Insert(0, "SELECCIONE SEDE");
                }
                if (ddl_SucursalIns.SelectedIndex != 0)
                {
                    cargarPlanesEmpresasClientes(objsession.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Funciones objfunciones = new Funciones();
                lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, Funciones.TipoMensaje.error);
            }
        }
    }
}
