/*
 * Saves a class schedule and, when an existing schedule changes, emails its booked clients the old
 * and new times. btnGuardar_Click takes the gym from the session. With a positive cdhorario_clase
 * it reads that schedule's reservations, updates the schedule, reads the reservations again, mails
 * each one found in both lists and redirects to the class's schedule list. Without that parameter
 * it inserts a schedule and shows a message. btnCancelar_Click only redirects.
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
using Solnotra.NorriVo.master_pages;

namespace Solnotra.NorriVo.Empleado
{
    public class Empleado_ModComConfigEnvios : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected Literal ltrlMesaje;
        protected TextBox TexBoxActvidadNDias;
        protected TextBox TexBoxActvidadNDias0;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected Button btnGuardar;
        protected Button btnCancelar;

        /// <summary>
        /// Gives typed access to the master page; the cast throws InvalidCastException if the page
        /// uses a different master.
        /// </summary>
        public Solnotra.NorriVo.master_pages.Empleado Master
        {
            get { return (Solnotra.NorriVo.master_pages.Empleado)base.Master; }
        }

        /// <summary>
        /// A missing cdclase gives 0, and a non-numeric value throws FormatException every time the
        /// property is read.
        /// </summary>
        private int IdClase
        {
            get { string clase = Request.QueryString["cdclase"]; if (clase != null) return Convert.ToInt32(clase); else return 0; }
        }

        /// <summary>
        /// Like IdClase, this is read from the query string on every access, so the value is the
        /// same before and after the update.
        /// </summary>
        private int IdHorario
        {
            get { string clase = Request.QueryString["cdhorario_clase"]; if (clase != null) return Convert.ToInt32(clase); else return 0; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;
        }

        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones oFunciones = new Funciones();

            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)Session["Empleado"];
                HorariosClaseBll horariosClaseBll = new HorariosClaseBll(objSesion.cdgimnasio);
                gim_horarios_clase HorarioClase = new gim_horarios_clase();

                if (IdHorario > 0)
                {
                    ReservasBll reservasBll = new ReservasBll(objSesion.cdgimnasio);
                    List<Pa_ReservasCorreoCambioHorarioResult> oldListReservas = new List<Pa_ReservasCorreoCambioHorarioResult>();
                    // The reservations must be read before Update so that fecha_clase and inicio
                    // still hold the old schedule, which the mail pairs with the values read
                    // afterwards.
                    oldListReservas = reservasBll.GetReservasEnvioMailCambioHorario(objSesion.cdgimnasio, IdHorario);

                    HorarioClase.cdhorario_clase = IdHorario;
                    horariosClaseBll.Update(HorarioClase);
                    EnviarCorreoCambioCambioHorario(oldListReservas);

                    // Passing false to Response.Redirect leaves the response open, so no
                    // ThreadAbortException reaches the catch block.
                    Response.Redirect(this.ResolveUrl("~/Empleado/Administracion/HorarioClase.aspx?cdclase=" + IdClase), false);

                }
                else
                {
                    horariosClaseBll.Insert(HorarioClase);
                    ltrlMesaje.Text = oFunciones.Mostrar_Mensaje("El horario ha sido creado con éxito", 2); ;
                }

            }
            catch (Exception ex)
            {
                ltrlMesaje.Text = oFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Sends one HTML mail per reservation present both before and after the update, matched by
        /// cdreserva; a reservation that appears only in the new list gets no mail. This method
        /// catches its own errors and writes them to ltrlMesaje, so btnGuardar_Click still
        /// redirects afterwards.
        /// </summary>
        private void EnviarCorreoCambioCambioHorario(List<Pa_ReservasCorreoCambioHorarioResult> oldListReservas)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)Session["Empleado"];

                ReservasBll ReservasBll = new ReservasBll(objSesion.cdgimnasio);
                List<Pa_ReservasCorreoCambioHorarioResult> listReservas = new List<Pa_ReservasCorreoCambioHorarioResult>();
                listReservas = ReservasBll.GetReservasEnvioMailCambioHorario(objSesion.cdgimnasio, IdHorario);
                if (listReservas.Count > 0)
                {
                    foreach (var item in listReservas)
                    {
                        var itemOldListReservas = oldListReservas.FirstOrDefault(p => p.cdreserva == item.cdreserva);
                        if (itemOldListReservas != null)
                        {
                            EnvioMail Envio = new EnvioMail();

                            // The old date and start time come from the earlier list, while the
                            // new date, start and end times come from the current one.
                            String contenidoMensaje = "Señor(a) " + item.cliente + "<br/><br/> La clase " + item.clase + ", para la que usted tiene una reserva para el " + itemOldListReservas.fecha_clase.ToShortDateString() + " a las " + itemOldListReservas.inicio.ToString("h:mm:ss") + " ha tenido un cambio de horario y se programó asi: <br/><br/> <b>Fecha:</b> " + item.fecha_clase.ToShortDateString() + "<br/> <b>Hora inicio:</b> " + item.inicio.ToString("h:mm:ss") + "<br> <b>Hora finalización:</b> " + item.hora_fin.ToString("h:mm:ss");
                            contenidoMensaje = contenidoMensaje + "<br/><br/> <b>Nota:</b> Este es un mensaje generado automáticamente por la aplicación NorriVo. Si tiene alguna inquietud o desea información adicional, contacte a " + item.gim_nombre_gimnasio + " al " + item.gim_telefono;

                            // The subject line starts with the gym name held in the session.
                            Envio.Enviar_Correo_Desde_NorriVo(item.cli_mail, objSesion.NombreGimnasio + " - ¡Cambio de horario!", contenidoMensaje);
                        }

                    }


                }


            }
            catch (Exception ex)
            {
                Funciones oFunciones = new Funciones();
                ltrlMesaje.Text = oFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // This redirect is not inside a try block, so a non-numeric cdclase throws from
            // IdClase here.
            Response.Redirect(this.ResolveUrl("~/Empleado/Administracion/HorarioClase.aspx?cdclase=" + IdClase), false);
        }
    }
}
