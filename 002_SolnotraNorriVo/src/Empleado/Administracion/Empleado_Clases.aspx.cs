/*
 * Lets the signed-in employee create, edit and delete gym classes. Postback handlers load a class
 * into the form, save it, delete it, or redirect to its schedule and plan pages. EditarClasesId
 * and GuardarC read and save the same fields as JSON. All handlers read the gym and branch from
 * the ObjSession in Session["Empleado"]. Editing stores the class in Session["ClaseEdit"] and its
 * id in txtActualizar, and those two values make the next save an update instead of an insert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using Solnotra.NorriVo.AppCode;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Clases : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                ObjSession obj_session = new ObjSession();
                ObjSession var_session = new ObjSession();
                var_session = (ObjSession)new Page().Session["Tema"];
            }
            catch (Exception)
            {
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession obj_session = new ObjSession();
            Funciones func = new Funciones();

            try
            {
                // When the check fails the handler returns before Session["Empleado"] is read or
                // the form is filled.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                obj_session = (ObjSession)Session["Empleado"];

                // Only the first request fills the branch list and clears any class left over from
                // an earlier edit, so a fresh visit starts in insert mode; postbacks keep the
                // user's entries.
                if (!IsPostBack)
                {
                    llenarDDL();
                    Session["ClaseEdit"] = null;
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = func.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Fills txtSucursales with the branches of the session's gym through SucursalesBll, then
        /// relabels the first item and inserts another "SELECCIONE"/"0" entry at the top. It needs
        /// Session["Empleado"] set and at least one item in the returned list, or the obj_session
        /// and Items[0] accesses throw.
        /// </summary>
        private void llenarDDL()
        {


            ObjSession obj_session = new ObjSession();
            obj_session = (ObjSession)Session["Empleado"];

            SucursalesBll objBll = new SucursalesBll();
            txtSucursales = objBll.llenarDDL(txtSucursales, obj_session.cdgimnasio);

            txtSucursales.Items[0].Text = "SELECCIONE";
            txtSucursales.Items[0].Value = "0";
            txtSucursales.DataBind();
            txtSucursales.Items.Insert(0, new ListItem("SELECCIONE", "0"));
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A non-empty txtActualizar puts the save in update mode. It then starts from the object
        /// in Session["ClaseEdit"], so fields the form doesn't show (zone, image) keep their loaded
        /// values. Otherwise it starts from a new gim_clases. No catch here: Convert.ToInt32 on an
        /// empty or non-numeric box throws FormatException before anything is saved.
        /// </summary>
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            ObjSession obj_session = new ObjSession();
            Funciones func = new Funciones();
            obj_session = (ObjSession)Session["Empleado"];

            gim_clases clase = new gim_clases();

            if (txtActualizar.Text != string.Empty)
            {
                clase = (gim_clases)Session["ClaseEdit"];

                if (clase == null)
                    throw new Exception("No se encontró la clase a editar. No se puede continuar");

            }

            // Gym and branch always come from the session, not from the txtSucursales dropdown,
            // and the two modified flags are set on every save, insert or update.
            clase.bool_modificado_replica = true;
            clase.cdgimnasio = obj_session.cdgimnasio;
            clase.cdsucursal = obj_session.IdSucursal;
            clase.cla_modificado = 1;
            clase.cupo_maximo = Convert.ToInt32(txt_CupoMax.Text);
            clase.estado = Convert.ToInt32(ddl_EstadoClase.SelectedValue);
            clase.horas_anticipa_reserva = Convert.ToInt32(txt_Anticipacion.Text);
            clase.horas_anticipa_reserva_Finaliza = Convert.ToInt32(txt_AnticipacionFinaliza.Text);
            clase.intensidad_alta = txt_IntensidadAlta.Text;
            clase.intensidad_media = txt_IntensidadMedia.Text;
            clase.intensidad_baja = txt_IntensidadBaja.Text;
            clase.min_puntos = Convert.ToInt32(txt_PuntosMin.Text);
            clase.nombre = txt_Nombre.Text;

            // A seat grid needs both rows and columns. For example, 3 and 5 give requierePosicion
            // true with a 3×5 grid. If either box is blank, the class is saved with no grid and
            // both sizes set to 0.
            if (txtUbicacionesFilas.Text.Trim() != string.Empty && txtCoumnas.Text.Trim() != string.Empty)
            {
                clase.requierePosicion = true;
                clase.num_FilasPosiciones = Convert.ToInt32(txtUbicacionesFilas.Text);
                clase.num_ColumnasPosiciones = Convert.ToInt32(txtCoumnas.Text);
            }
            else
            {
                clase.requierePosicion = false;
                clase.num_FilasPosiciones = 0;
                clase.num_ColumnasPosiciones = 0;
            }

            clase.porcentaje_cancelacion = Convert.ToInt32(txt_Penalidad.Text);
            clase.tiempo_maximo_reserva = Convert.ToInt32(txt_TiempoCancelar.Text);
            clase.tipo_clase = Convert.ToInt32(ddl_TipoClase.SelectedValue);

            //empezamos a acutalizar o insertar en la tabla clases
            ClasesBll negCla = new ClasesBll(obj_session.cdgimnasio);

            // The id written back is the one in txtActualizar, not the one in the session object,
            // so that box decides which row Update changes.
            if (txtActualizar.Text.Trim() != string.Empty)
            {
                clase.cdclase = Convert.ToInt32(txtActualizar.Text.Trim());
                negCla.Update(clase);
                lblMensaje.Text = func.Mostrar_Mensaje("La clase ha sido modificada con éxito", 1);
                ScriptManager.RegisterStartupScript(this, typeof(Page), "abrirError", lblMensaje.Text, true);
            }
            else
            {
                negCla.Insert(clase);
                lblMensaje.Text = func.Mostrar_Mensaje("La clase ha sido creada con éxito", 1);
            }

            // Clears the edit state and the text boxes so the next save inserts again; the
            // dropdowns keep their selection.
            txtActualizar.Text = "";
            Session["ClaseEdit"] = null;
            LimpiarCampos();

        }

        #region Funciones Personalizadas

        /// <summary>
        /// The LinkButton's CommandArgument carries the class id, and the delete is limited to the
        /// session's gym. On success the grid is rebound so the row disappears. A false result is
        /// reported with the reservations message.
        /// </summary>
        protected void btnAnularClase_Click(object sender, EventArgs e)
        {
            ObjSession obj_session = new ObjSession();
            obj_session = (ObjSession)Session["Empleado"];

            Funciones func = new Funciones();
            LinkButton btn = (LinkButton)sender;
            int cdCla = int.Parse(btn.CommandArgument);

            ClasesBll negCla = new ClasesBll();

            bool borrado = negCla.DeleteById(cdCla, obj_session.cdgimnasio);

            if (borrado)
            {
                GridView_Clases.DataBind();
                lblMensaje.Text = func.Mostrar_Mensaje("El resgistro ha sido eliminado correctamente ", 1);
            }
            else
            {
                lblMensaje.Text = func.Mostrar_Mensaje("La clase no puede ser eliminada ya que tiene reservas asociadas", 2);
            }
        }

        /// <summary>
        /// Loads the class and throws unless it exists and belongs to the session's gym. It then
        /// copies every field into the form and sets txtActualizar and Session["ClaseEdit"], which
        /// together switch btnGuardar_Click into update mode.
        /// </summary>
        protected void btnEditarClase_Click(object sender, EventArgs e)
        {
            ObjSession obj_session = new ObjSession();
            obj_session = (ObjSession)Session["Empleado"];

            Funciones func = new Funciones();
            LinkButton btn = (LinkButton)sender;
            int cdCla = int.Parse(btn.CommandArgument);

            ClasesBll negCla = new ClasesBll();
            var clase = new gim_clases();

            clase = negCla.GetClaseById(cdCla);

            if (clase == null || obj_session == null || clase.cdgimnasio != obj_session.cdgimnasio)
                throw new Exception("No se encontró la clase a editar.");

            txt_Nombre.Text = clase.nombre;
            txt_PuntosMin.Text = clase.min_puntos.ToString();
            txt_IntensidadAlta.Text = clase.intensidad_alta.ToString();
            txt_IntensidadMedia.Text = clase.intensidad_media.ToString();
            txt_IntensidadBaja.Text = clase.intensidad_baja.ToString();
            txt_Penalidad.Text = clase.porcentaje_cancelacion.ToString();
            txt_CupoMax.Text = clase.cupo_maximo.ToString();
            txt_Anticipacion.Text = clase.horas_anticipa_reserva.ToString();
            txt_AnticipacionFinaliza.Text = clase.horas_anticipa_reserva_Finaliza.ToString();
            txt_TiempoCancelar.Text = clase.tiempo_maximo_reserva.ToString();
            ddl_EstadoClase.SelectedValue = clase.estado.ToString();
            ddl_TipoClase.SelectedValue = clase.tipo_clase.ToString();
            

            // Without a seat grid the boxes are emptied, so saving again leaves requierePosicion
            // false and both sizes at 0.
            if (Convert.ToBoolean(clase.requierePosicion)) 
            {
                txtUbicacionesFilas.Text = clase.num_FilasPosiciones.ToString();
                txtCoumnas.Text = clase.num_ColumnasPosiciones.ToString();
            }
            else
            {
                txtUbicacionesFilas.Text = string.Empty;
                txtCoumnas.Text = string.Empty;
            }
                
            txtActualizar.Text = cdCla.ToString();
            Session["ClaseEdit"] = clase;
        }

        protected void btnEditarHorario_Click(object sender, EventArgs e)
        {
            LinkButton btn = (LinkButton)sender;
            int cdCla = int.Parse(btn.CommandArgument);
            // Passes the class id plus the current request's "id" value on. The false argument
            // lets the rest of the page lifecycle finish instead of ending the response at once.
            Response.Redirect(ResolveUrl("HorarioClase.aspx?cdclase=" + cdCla + "&id=" + Request["id"]), false);
        }

        protected void btnEditarPlanes_Click(object sender, EventArgs e)
        {
            LinkButton btn = (LinkButton)sender;
            int cdCla = int.Parse(btn.CommandArgument);
            Response.Redirect(ResolveUrl("~/Empleado/Administracion/PlanClase.aspx?cdclase=" + cdCla), false);
        }

        /// <summary>
        /// Runs per data row. The delete link shows only when the fourth cell parses to zero or
        /// less. A cell text that isn't an integer throws FormatException while binding.
        /// </summary>
        protected void GridView_Clases_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                LinkButton lnkDelete = (LinkButton)e.Row.FindControl("btnAnularClase");


                if (lnkDelete != null)
                {
                    if (Convert.ToInt32(e.Row.Cells[3].Text) > 0)
                        lnkDelete.Visible = false;
                    else
                        lnkDelete.Visible = true;
                }
            }
        }

        /// <summary>
        /// Clears the text boxes listed here. The dropdowns and txtActualizar are left as they are;
        /// btnGuardar_Click resets txtActualizar itself.
        /// </summary>
        private void LimpiarCampos()
        {
            txt_Nombre.Text = string.Empty;
            txt_PuntosMin.Text = string.Empty;
            txt_IntensidadAlta.Text = string.Empty;
            txt_IntensidadMedia.Text = string.Empty;
            txt_IntensidadBaja.Text = string.Empty;
            txt_Penalidad.Text = string.Empty;
            txt_CupoMax.Text = string.Empty;
            txt_Anticipacion.Text = string.Empty;
            txt_TiempoCancelar.Text = string.Empty;
            txtUbicacionesFilas.Text = string.Empty;
            txtCoumnas.Text = string.Empty;
        }

        /// <summary>
        /// Takes the class id from getClaseId on the first JSON element. It returns null when there
        /// is no session or the class is missing or belongs to another gym. Otherwise it returns a
        /// one-item list with every field as a string.
        /// </summary>
        [WebMethod]
        public List<Clases_> EditarClasesId(dynamic Jsondato)
        {
            List<Clases_> obj_clases = new List<Clases_>();

            dynamic valorClase = Jsondato[0].getClaseId.Value.ToString().Trim() != string.Empty
                ? Jsondato[0].getClaseId.Value.ToString().Trim()
                : DBNull.Value;

            int cdCla = int.Parse(valorClase);

            // Session is reached through HttpContext.Current with null checks, so a missing
            // context or session yields null instead of an exception.
            ObjSession obj_session = HttpContext.Current != null && HttpContext.Current.Session != null
                ? (ObjSession)HttpContext.Current.Session["Empleado"]
                : null;

            if (obj_session == null)
                return null;

            ClasesBll negCla = new ClasesBll();
            var clase = new gim_clases();
            clase = negCla.GetClaseById(cdCla);

            if (clase == null || clase.cdgimnasio != obj_session.cdgimnasio)
                return null;

            Clases_ objModelClases = new Clases_();

            objModelClases.CdClases = clase.cdclase.ToString();
            objModelClases.txt_Nombre = clase.nombre;
            objModelClases.txt_PuntosMin = clase.min_puntos.ToString();
            objModelClases.txt_IntensidadAlta = clase.intensidad_alta.ToString();
            objModelClases.txt_IntensidadMedia = clase.intensidad_media.ToString();
            objModelClases.txt_IntensidadBaja = clase.intensidad_baja.ToString();
            objModelClases.txt_Penalidad = clase.porcentaje_cancelacion.ToString();
            objModelClases.txt_CupoMax = clase.cupo_maximo.ToString();
            objModelClases.txt_Anticipacion = clase.horas_anticipa_reserva.ToString();
            objModelClases.txt_AnticipacionFinaliza = clase.horas_anticipa_reserva_Finaliza.ToString();
            objModelClases.txt_TiempoCancelar = clase.tiempo_maximo_reserva.ToString();
            objModelClases.ddl_EstadoClase = clase.estado.ToString();
            objModelClases.ddl_TipoClase = clase.tipo_clase.ToString();
            // tieneubicacion is "NO" unless the class has a seat grid. The row and column fields
            // are filled only in the "SI" case, so the caller should read them only then.
            objModelClases.tieneubicacion = "NO";

            // Only this JSON path returns the zone and only GuardarC writes it. btnGuardar_Click
            // never sets intZona, so a form save keeps whatever zone the session object held.
            objModelClases.ddl_zona = clase.intZona;

            if (Convert.ToBoolean(clase.requierePosicion))
            {
                objModelClases.tieneubicacion = "SI";
                objModelClases.txtUbicacionesFilas = clase.num_FilasPosiciones.ToString();
                objModelClases.txtCoumnas = clase.num_ColumnasPosiciones.ToString();
            }

            objModelClases.img_Logo = "true";
            objModelClases.img_Logo = clase.url_imagen;
            obj_clases.Add(objModelClases);

            clsglo = new gim_clases();
            clsglo = clase;

            Empleado_Clases objclsempleclase = new Empleado_Clases();

            return obj_clases;

        }

        /// <summary>
        /// Saves a class from the page's JSON, whose first element carries the members of Clases_
        /// (as EditarClasesId hands them to the page): with CdClases it updates that class of the
        /// gym, without it inserts a new one; the values are set as btnGuardar_Click sets them.
        /// </summary>
        public bool GuardarC(int cdgimnasio, dynamic Jsondato)
        {
            dynamic datos = Jsondato[0];
            // The branch comes from the current session, while the gym comes from the cdgimnasio
            // parameter. A missing Session["Empleado"] throws at obj_session.IdSucursal.
            ObjSession obj_session = (ObjSession)HttpContext.Current.Session["Empleado"];
            ClasesBll negCla = new ClasesBll(cdgimnasio);

            // A missing or blank CdClases means insert. Any other value must parse as an integer,
            // or Convert.ToInt32 throws.
            string cdClase = datos.CdClases != null ? datos.CdClases.Value.ToString().Trim() : string.Empty;
            gim_clases clase = new gim_clases();
            if (cdClase != string.Empty)
            {
                clase = negCla.GetClaseById(Convert.ToInt32(cdClase));
                // Ownership is checked against the cdgimnasio argument, not the session. A class
                // from another gym stops the save with an exception before any field changes.
                if (clase == null || clase.cdgimnasio != cdgimnasio)
                    throw new Exception("No se encontró la clase a editar. No se puede continuar");
            }

            clase.bool_modificado_replica = true;
            clase.cdgimnasio = cdgimnasio;
            clase.cdsucursal = obj_session.IdSucursal;
            clase.cla_modificado = 1;
            clase.cupo_maximo = Convert.ToInt32(datos.txt_CupoMax.Value.ToString());
            clase.estado = Convert.ToInt32(datos.ddl_EstadoClase.Value.ToString());
            clase.horas_anticipa_reserva = Convert.ToInt32(datos.txt_Anticipacion.Value.ToString());
            clase.horas_anticipa_reserva_Finaliza = Convert.ToInt32(datos.txt_AnticipacionFinaliza.Value.ToString());
            clase.intensidad_alta = datos.txt_IntensidadAlta.Value.ToString();
            clase.intensidad_media = datos.txt_IntensidadMedia.Value.ToString();
            clase.intensidad_baja = datos.txt_IntensidadBaja.Value.ToString();
            clase.min_puntos = Convert.ToInt32(datos.txt_PuntosMin.Value.ToString());
            clase.nombre = datos.txt_Nombre.Value.ToString();

            // An absent member counts as blank here. As in btnGuardar_Click, both values must be
            // present to save a grid; otherwise requierePosicion is false and both sizes are 0.
            string filas = datos.txtUbicacionesFilas != null ? datos.txtUbicacionesFilas.Value.ToString().Trim() : string.Empty;
            string columnas = datos.txtCoumnas != null ? datos.txtCoumnas.Value.ToString().Trim() : string.Empty;
            if (filas != string.Empty && columnas != string.Empty)
            {
                clase.requierePosicion = true;
                clase.num_FilasPosiciones = Convert.ToInt32(filas);
                clase.num_ColumnasPosiciones = Convert.ToInt32(columnas);
            }
            else
            {
                clase.requierePosicion = false;
                clase.num_FilasPosiciones = 0;
                clase.num_ColumnasPosiciones = 0;
            }

            clase.porcentaje_cancelacion = Convert.ToInt32(datos.txt_Penalidad.Value.ToString());
            clase.tiempo_maximo_reserva = Convert.ToInt32(datos.txt_TiempoCancelar.Value.ToString());
            clase.tipo_clase = Convert.ToInt32(datos.ddl_TipoClase.Value.ToString());
            // The zone is overwritten only when ddl_zona is present and non-blank. On update the
            // stored zone is otherwise kept, and on insert it keeps the new object's default.
            if (datos.ddl_zona != null && datos.ddl_zona.Value != null && datos.ddl_zona.Value.ToString().Trim() != string.Empty)
                clase.intZona = Convert.ToInt32(datos.ddl_zona.Value.ToString());

            if (cdClase != string.Empty)
            {
                clase.cdclase = Convert.ToInt32(cdClase);
                negCla.Update(clase);
            }
            else
            {
                negCla.Insert(clase);
            }
            // The method has no false return. Every failure (missing class, bad number, null
            // session) surfaces as an exception to the caller.
            return true;
        }

        #endregion

    }

}
