/*
 * Shows which clients booked a class and lets an employee mark each booking as attended or not.
 * The first load lists clients for the day given in the query string, and the month dropdown
 * relists them for a whole month. CargarAsistencia filters the class's attendance rows by day or
 * by month and collapses them to one row per client; CargarGrid binds that list. Picking a client
 * loads that client's booking dates into a form, and saving records the status and observations
 * for the chosen reservation.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_AsistenciaCliente : System.Web.UI.Page
    {
        /// <summary>
        /// One grid row per client; idReserva keeps the reservation of whichever row survived
        /// deduplication.
        /// </summary>
        private class DatosCliente
        {
            public string identificacion { get; set; }
            public string nombreCliente { get; set; }
            public string telefono { get; set; }
            public string email { get; set; }
            public int idReserva { get; set; }
        }

        /// <summary>
        /// IdClase, fechaClase, horaClase and nombreClase are plain instance properties, not view
        /// state, so they stay empty until Page_Load reads the query string on every request.
        /// </summary>
        private int IdClase
        {
            get;
            set;
        }

        private string fechaClase
        {
            get;
            set;
        }

        private string horaClase 
        {
            get;
            set;
        }

        private string nombreClase 
        {
            get;
            set;
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing cdclase becomes 0 through Convert.ToInt32 and is refused. The time is
                // required, but the date may be empty; the first load then shows no grid until a
                // month is picked.
                IdClase = Convert.ToInt32(Request.QueryString["cdclase"]);
                fechaClase = Request.QueryString["cdfecha_clase"];
                horaClase = Request.QueryString["cdhorario_clase"];
                nombreClase = Request.QueryString["claseNombre"];

                if (IdClase == 0)
                    throw new Exception("El paramtero de clase está vacío");

                if (String.IsNullOrEmpty(horaClase))
                    throw new Exception("El parametro de hora de clase está vacío");

                // Stops quietly when ValidarSiHaySesion reports false, before the employee session
                // object is used.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                // Carga de caracteristicas del usuario de la sesion.
                global::NorriVo.Core.Session.ObjSession SesionEmpl = new global::NorriVo.Core.Session.ObjSession();
                SesionEmpl = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

                if (!IsPostBack)
                {
                    // First load only: the month dropdown starts on the current month and the edit
                    // form is hidden. The class name falls back to a lookup by id when the query
                    // string lacks it. It is HTML-encoded because it may come straight from the
                    // URL.
                    ddlMes.SelectedValue = DateTime.Now.Month.ToString();

                    panelFormulario.Visible = false;

                    if(String.IsNullOrEmpty(nombreClase))
                    {
                        ClasesBll gLL = new ClasesBll(SesionEmpl.cdgimnasio);
                        nombreClase = gLL.GetClaseById(IdClase).nombre;
                    }

                    lbl_NombreClase.Text = Server.HtmlEncode(nombreClase);

                    // With a date in the query string the grid is filled for that single day, and
                    // mes 0 selects day mode in CargarAsistencia.
                    if(String.IsNullOrEmpty(fechaClase) == false)
                        CargarGrid(CargarAsistencia(IdClase, SesionEmpl.cdgimnasio, fechaClase, horaClase, 0));
                }

                // Dispatches client-side postbacks by hand: __EVENTTARGET names a form field, and
                // when that field's value is the literal handler name, the matching handler is
                // called directly.
                var postBackID = ClientScript.GetPostBackEventReference(this, string.Empty);
                var postEventSourceID = Request.Form["__EVENTTARGET"];

                if (Request.Form[postEventSourceID] == "btn_Guardar_Click")
                {
                    btn_Guardar_Click(this, new EventArgs());
                }
                if (Request.Form[postEventSourceID] == "btn_Cancelar_Click")
                {
                    btn_Cancelar_Click(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones oUtilidades = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        ///  Se ejecuta al cambiar el mes
        /// </summary>
        protected void ddlMes_SelectedIndexChange(object sender, EventArgs e)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession SesionEmpl = new global::NorriVo.Core.Session.ObjSession();
                SesionEmpl = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

                lblMensaje.Text = string.Empty;

                // A non-zero mes sends CargarAsistencia to its month branch, so switching month
                // replaces any single-day view. On failure, such as a month with no bookings, the
                // form is hidden and the grid emptied so no stale rows stay on screen.
                lbl_MesAsistencia.Text = ddlMes.SelectedItem.ToString().ToUpper();

                CargarGrid(CargarAsistencia(IdClase, SesionEmpl.cdgimnasio, fechaClase, horaClase, Convert.ToInt32(ddlMes.SelectedValue)));
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones oUtilidades = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);

                panelFormulario.Visible = false;

                grd_Asistencia.DataSource = null;
                grd_Asistencia.DataBind();

            }
        }

        /// <summary>
        /// Guardar cambios realizados de la asistencia del cliente seleccionado
        /// </summary>
        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            Solnotra.NorriVo.AppCode.Funciones oUtilidades = new Solnotra.NorriVo.AppCode.Funciones();

            try
            {
                // Carga de caracteristicas del usuario de la sesion.
                global::NorriVo.Core.Session.ObjSession SesionEmpl = new global::NorriVo.Core.Session.ObjSession();
                SesionEmpl = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

                // Value 0 is the Seleccione placeholder added by GenerarfechasAsistencia, and an
                // empty name means no client was picked from the grid.
                if (ddlFechaAsistencia.SelectedValue == "0")
                    throw new Exception("Seleccione una fecha de asistencia");

                if (String.IsNullOrEmpty(txtNombre.Text))
                    throw new Exception("No existe un cliente seleccionado");

                ReservasBll gLL = new ReservasBll();

                string Asistencia;

                // The checkbox maps to the status text Asistio or No Asistio, saved against the
                // reservation id held as the selected date's value.
                if (chkAistio.Checked)
                    Asistencia = "Asistio";
                else
                    Asistencia = "No Asistio";

                var guardo = gLL.CambiarEstadoReservaAsistencia(Convert.ToInt32(ddlFechaAsistencia.SelectedValue), Asistencia, SesionEmpl.cdgimnasio, TextBoxObservaciones.Text);

                if (guardo)
                {
                    lblMensaje.Text = oUtilidades.Mostrar_Mensaje("Se ha cambiado el estado exitosamente", 1);

                    chkAistio.Checked = false;

                    TextBoxObservaciones.Text = string.Empty;

                    // ListItem equality compares text and value, so this removes the date just
                    // saved from the list before the selection returns to the placeholder.
                    ddlFechaAsistencia.Items.Remove(new ListItem(ddlFechaAsistencia.SelectedItem.ToString(), ddlFechaAsistencia.SelectedValue));

                    ddlFechaAsistencia.SelectedValue = "0";

                }
                else
                    throw new Exception("Se ha presentado un error actualizando la asistencia");
            }
            catch (Exception ex)
            {
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grd_Asistencia_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CommandArgument carries the client's identification. Rows are kept by month number only,
        /// so bookings from the same month of other years stay in; GenerarfechasAsistencia then
        /// picks out that client's rows.
        /// </summary>
        protected void ibtnSeleccionarAsistencia_Command(object sender, CommandEventArgs e)
        {
            try
            {
                // Carga de caracteristicas del usuario de la sesion.
                global::NorriVo.Core.Session.ObjSession SesionEmpl = new global::NorriVo.Core.Session.ObjSession();
                SesionEmpl = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

                HorariosClaseBll gLL = new HorariosClaseBll();

                List<spAsistenciaClientesWebResult> listaAsistencia = new List<spAsistenciaClientesWebResult>();
                List<spAsistenciaClientesWebResult> listaTemporal = new List<spAsistenciaClientesWebResult>();

                LimpiarCampos();

                listaAsistencia = gLL.GetAsistenciaHorario(IdClase, SesionEmpl.cdgimnasio);

                for (int i = 0; i < listaAsistencia.Count; i++)
                {
                    if (listaAsistencia[i].fecha_clase.Month == Convert.ToInt32(ddlMes.SelectedValue))
                        listaTemporal.Add(listaAsistencia[i]);
                }

                GenerarfechasAsistencia(listaTemporal, e.CommandArgument.ToString());
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones oUtilidades = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);
            }  
        }

        /// <summary>
        /// Closes the form and reloads the list for today's month, resetting the dropdown to match.
        /// </summary>
        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            try
            {
                // Carga de caracteristicas del usuario de la sesion.
                global::NorriVo.Core.Session.ObjSession SesionEmpl = new global::NorriVo.Core.Session.ObjSession();
                SesionEmpl = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

                panelFormulario.Visible = false;

                ddlMes.SelectedValue = DateTime.Now.Month.ToString();

                CargarGrid(CargarAsistencia(IdClase, SesionEmpl.cdgimnasio, fechaClase, horaClase, Convert.ToInt32(ddlMes.SelectedValue)));
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones oUtilidades = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);
            }
        }


        #region "Métodos"

        private void CargarGrid(List<DatosCliente> lista)
        {
            grd_Asistencia.DataSource = lista;

            grd_Asistencia.DataBind();
        }

        /// <summary>
        /// Picks one of two filters. A non-empty fechaClase with mes 0 keeps rows on that calendar
        /// day; any other mes keeps rows whose month number equals mes, and mes 0 without a date
        /// throws on the first row. Empty results always throw, so callers only ever bind a
        /// non-empty list.
        /// </summary>
        private List<DatosCliente> CargarAsistencia(int cdclase, int cdgimnasio, string fechaClase, string horaclase, int mes)
        {
            Solnotra.NorriVo.AppCode.Funciones oUtilidades = new Solnotra.NorriVo.AppCode.Funciones();

            // Carga de caracteristicas del usuario de la sesion.
            global::NorriVo.Core.Session.ObjSession SesionEmpl = new global::NorriVo.Core.Session.ObjSession();
            SesionEmpl = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

            if(cdgimnasio == 0)
                throw new Exception("El parametro del gimnasio está vacío");

            if (cdclase == 0)
                throw new Exception("El paramtero de clase está vacío");

            if (!oUtilidades.IsTime(horaclase))
                throw new Exception("El paramtero de hora clase no está en formato hora");

            List<DatosCliente> listaDatosClientes = new List<DatosCliente>();

            HorariosClaseBll gLL = new HorariosClaseBll(SesionEmpl.cdgimnasio);

            List<spAsistenciaClientesWebResult> listaAsistencia = new List<spAsistenciaClientesWebResult>();

            listaAsistencia = gLL.GetAsistenciaHorario(cdclase, cdgimnasio);

            if (listaAsistencia.Count == 0)
                throw new Exception("No existen reservas en el mes seleccionado");

            for (int i = 0; i < listaAsistencia.Count; i++)
            {
                var datos = new DatosCliente();

                if (!String.IsNullOrEmpty(fechaClase) && mes == 0)
                {
                    // Both sides are reduced to short date strings, and the row's date is first
                    // cut to the first ten characters of its ToString text, so the time of day is
                    // ignored.
                    if(Convert.ToDateTime(fechaClase).ToShortDateString() == Convert.ToDateTime(listaAsistencia[i].fecha_clase.ToString().Substring(0, 10)).ToShortDateString())
                    {
                        datos.identificacion = listaAsistencia[i].cli_identifi;

                        datos.nombreCliente = listaAsistencia[i].nombreCliente;

                        datos.telefono = listaAsistencia[i].cli_telefono;

                        datos.email = listaAsistencia[i].cli_mail;

                        datos.idReserva = listaAsistencia[i].cdreserva;

                        listaDatosClientes.Add(datos);
                    }
                        
                }
                else
                {
                    if (mes == 0)
                        throw new Exception("No existen reservas en el mes seleccionado");

                    // Month number only, with no year check: mes 3 keeps every March booking in
                    // the list.
                    if (mes == listaAsistencia[i].fecha_clase.Month)
                    {
                        datos.identificacion = listaAsistencia[i].cli_identifi;

                        datos.nombreCliente = listaAsistencia[i].nombreCliente;

                        datos.telefono = listaAsistencia[i].cli_telefono;

                        datos.email = listaAsistencia[i].cli_mail;

                        datos.idReserva = listaAsistencia[i].cdreserva;

                        listaDatosClientes.Add(datos);
                    }
                }
            }

            if (listaDatosClientes.Count == 0)
            {
                if(mes == 0 && !String.IsNullOrEmpty(fechaClase))
                {
                    // The day-mode message names the class, date and time; the class name is
                    // HTML-encoded because the message ends up in lblMensaje.
                    throw new Exception("La clase "+ Server.HtmlEncode(nombreClase) + " no tiene reservas para el dia " + fechaClase + " a la " + horaclase);
                }
                else
                    throw new Exception("No existen reservas en el mes seleccionado");
            }

            return limpiarClientesRepetidos(listaDatosClientes);
        }

        /// <summary>
        /// Eliminador de clientes repetidos
        /// </summary>
        /// <param name="lista">Lista de clientes con clientes repetidos</param>
        /// <returns></returns>
        private List<DatosCliente> limpiarClientesRepetidos(List<DatosCliente> lista)
        {
            if (lista.Count == 0)
                throw new Exception("No existen reservas en el mes seleccionado");

            // Keeps the first row for each identificacion and removes later duplicates in place,
            // returning the same list. Each i removes at most one duplicate and breaks, so passes
            // repeat until one removes nothing. Example: A, B, A, A loses its second A in the
            // first pass, giving A, B, A. The second pass leaves A, B, and the third removes
            // nothing and ends the loop.
            int repetidos = 1;

            while (repetidos != 0)
            {
                repetidos = 0;

                for (int i = 0; i < lista.Count; i++)
                {
                    for (int j = i + 1; j < lista.Count; j++)
                    {
                        if (lista[i].identificacion == lista[j].identificacion)
                        {
                            lista.RemoveAt(j);
                            repetidos++;
                            break;
                        }
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Se encarga de limpiar los campos del formulario
        /// </summary>
        private void LimpiarCampos()
        {
            txtNombre.Text = string.Empty;

            chkAistio.Checked = false;

            TextBoxObservaciones.Text = string.Empty;

            // Selecting "0" expects the placeholder item to be present in the list already.
            ddlFechaAsistencia.SelectedValue = "0";
        }

        /// <summary>
        /// Se encarga de llenar las fechas disponibles en las cuales el cliente asistio o no
        /// </summary>
        /// <param name="listaAsistencia"></param>
        /// <param name="identificacion"></param>
        private void GenerarfechasAsistencia(List<spAsistenciaClientesWebResult> listaAsistencia, string identificacion)
        {
            // An empty list here means no booking of the class fell in the month chosen in ddlMes.
            if (listaAsistencia.Count == 0)
                throw new Exception("El cliente no tiene reservas realizadas");

            ddlFechaAsistencia.Items.Clear();

            for (int i = 0; i < listaAsistencia.Count; i++)
            {
                if (listaAsistencia[i].cli_identifi == identificacion)
                {
                    // Each matching row is inserted at the top, so dates end up in reverse of list
                    // order, and the placeholder added last sits above them. txtNombre takes the
                    // name of the last matching row; with no match it stays empty, and saving then
                    // refuses.
                    ddlFechaAsistencia.Items.Insert(0, new ListItem(listaAsistencia[i].fecha_clase.ToString(), listaAsistencia[i].cdreserva.ToString()));

                    txtNombre.Text = listaAsistencia[i].nombreCliente;
                }                           
            }

            ddlFechaAsistencia.Items.Insert(0, new ListItem("Seleccione...", "0"));

            // Shows the edit form and empties the grid, so only the form is visible until Cancelar
            // reloads the list.
            panelFormulario.Visible = true;

            grd_Asistencia.DataSource = null;
            grd_Asistencia.DataBind();
        }

        #endregion
    }
}
