/*
 * Creates or updates one class schedule entry through HorariosClaseBll, scoped to the gym stored
 * in the "Empleado" session object. A positive cdhorario_clase in the query string selects the
 * update path. On that path the reservations for the schedule are read before the update and again
 * after it. Each reservation found both times gets a mail with its old and new times, and the
 * browser then goes back to HorarioClase.aspx for the same cdclase. Without that query value an
 * insert is done and a confirmation is shown on the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado
{
    /// <summary>
    /// The page theme is set in Page_PreInit, and both buttons use the IdClase and IdHorario
    /// query-string values.
    /// </summary>
    public class Empleado_ModComTiposActiv : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblMensaje;
        protected System.Web.UI.WebControls.TextBox TexBoxActvidadNDias;
        protected System.Web.UI.WebControls.DropDownList ddlEstado0;
        protected System.Web.UI.WebControls.TextBox TexBoxDescripcion;
        protected System.Web.UI.WebControls.Button btnCancelar;
        protected System.Web.UI.WebControls.Button btnGuardar;

        public Solnotra.NorriVo.master_pages.Empleado Master
        {
            get { return (Solnotra.NorriVo.master_pages.Empleado)base.Master; }
        }

        /// <summary>
        /// Missing "cdclase" gives 0, and "?cdclase=7" gives 7. Text that is not numeric makes
        /// Convert.ToInt32 throw a FormatException.
        /// </summary>
        private int IdClase
        {
            get
            {
                string par_idClase = Request.QueryString["cdclase"];
                if (par_idClase != null)
                {
                    return Convert.ToInt32(par_idClase);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// A result of 0, from a missing "cdhorario_clase", sends btnGuardar_Click down the create
        /// path. Any positive value selects update.
        /// </summary>
        private int IdHorario
        {
            get
            {
                string par_idHorar = Request.QueryString["cdhorario_clase"];
                if (par_idHorar != null)
                {
                    return Convert.ToInt32(par_idHorar);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Theme can only be assigned up to PreInit, so it is read from the session here. With no
        /// "Empleado" session the default theme stays in place.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Empleado"];
            if (session != null)
                this.Theme = session.Seleccionar_Tema();            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the session check runs on load, and no form field is filled here.
            if (!RegistrarSesion.ValidarSiHaySesion()) return;
        }

        /// <summary>
        /// Every exception in either branch is caught and its message is shown in lblMensaje
        /// through Mostrar_Mensaje with type 2.
        /// </summary>
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Empleado"];
                // If the session object is missing, reading cdgimnasio throws here, and the catch
                // below shows that message.
                HorariosClaseBll bll = new HorariosClaseBll(session.cdgimnasio);
                gim_horarios_clase entidad = new gim_horarios_clase();

                //actualizar
                if (IdHorario > 0)
                {
                    // The reservations must be read before bll.Update. They hold the old date and
                    // start time that the mail compares against the values read again afterwards.
                    ReservasBll reservasBll = new ReservasBll(session.cdgimnasio);
                    List<Pa_ReservasCorreoCambioHorarioResult> listaOldReservas = new List<Pa_ReservasCorreoCambioHorarioResult>();
                    listaOldReservas = reservasBll.GetReservasEnvioMailCambioHorario(session.cdgimnasio, IdHorario);

                    entidad.cdhorario_clase = IdHorario;
                    bll.Update(entidad);

                    EnviarCorreoCambioCambioHorario(listaOldReservas);
                    // Passing false to Redirect does not end the response, so no
                    // ThreadAbortException is raised inside this try block. With IdClase 7 the
                    // target is ~/Empleado/HorarioClase.aspx?cdclase=7.
                    Response.Redirect(this.ResolveUrl("~/Empleado/HorarioClase.aspx?cdclase=" + IdClase), false);
                }
                else //crear
                {
                    // After an insert the user stays on the page and sees a message instead of
                    // being redirected.
                    bll.Insert(entidad);
                    lblMensaje.Text = funciones.Mostrar_Mensaje("El horario ha sido creado con éxito", 2);
                }

            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Empleado/HorarioClase.aspx?cdclase=" + IdClase), false);
        }

        #region Mail
        /// <summary>
        /// Envia mail cuando se realizar un cambio de horario
        /// </summary>
        /// <param name="oldListReservas">lista de las reservas que seran modificadas</param>
        private void EnviarCorreoCambioCambioHorario(List<Pa_ReservasCorreoCambioHorarioResult> oldListReservas)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Empleado"];
                ReservasBll reservasBll = new ReservasBll(session.cdgimnasio);
                List<Pa_ReservasCorreoCambioHorarioResult> listaNewReservas = new List<Pa_ReservasCorreoCambioHorarioResult>();

                // The same query used before the update is run again, so this list holds the
                // post-update schedule for the same reservations.
                listaNewReservas = reservasBll.GetReservasEnvioMailCambioHorario(session.cdgimnasio, IdHorario);

                if (listaNewReservas.Count > 0)
                {
                    foreach (var item in listaNewReservas)
                    {
                        // Reservations are paired by cdreserva. If the old list held 10 and 11 and
                        // the new one holds 11 and 12, only reservation 11 gets a mail.
                        Pa_ReservasCorreoCambioHorarioResult oldReserva = oldListReservas.FirstOrDefault(p => p.cdreserva == item.cdreserva);
                        if (oldReserva != null)
                        {
                            EnvioMail enviarMail = new EnvioMail();
                            // The old date and start come from oldReserva, and the new date, start
                            // and end come from item. The "h:mm:ss" format is a 12-hour clock with
                            // no AM/PM mark, so 14:30 prints as 2:30:00.
                            string html = "Señor(a) " + item.cliente +
                                          "<br/><br/> La clase " + item.clase +
                                          ", para la que usted tiene una reserva para el " + oldReserva.fecha_clase.ToShortDateString() +
                                          " a las " + oldReserva.inicio.ToString("h:mm:ss") +
                                          " ha tenido un cambio de horario y se programó asi: " + 
                                          "<br/><br/> <b>Fecha:</b> " + item.fecha_clase.ToShortDateString() +
                                          "<br/> <b>Hora inicio:</b> " + item.inicio.ToString("h:mm:ss") +
                                          "<br> <b>Hora finalización:</b> " + item.hora_fin.ToString("h:mm:ss");

                            html = html + "<br/><br/> <b>Nota:</b> Este es un mensaje generado automáticamente por la aplicación NorriVo. Si tiene alguna inquietud o desea información adicional, contacte a " +
                                   item.gim_nombre_gimnasio + " al " + item.gim_telefono;
                            // The mail goes to the client's cli_mail address. The subject starts
                            // with the gym name kept in the session.
                            enviarMail.Enviar_Correo_Desde_NorriVo(item.cli_mail, session.NombreGimnasio + " - ¡Cambio de horario!", html);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Mail errors are caught here and do not reach btnGuardar_Click, so its redirect
                // still runs after a failed send.
                Solnotra.NorriVo.AppCode.Funciones MiFuncion = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = MiFuncion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        #endregion
    }
}
