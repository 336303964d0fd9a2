/*
 * Sends a cancellation email for a gym class reservation. It loads the reservation by its code,
 * then the class that reservation points to, then the client by identification within the gym, and
 * finally the gym's name for the subject. If the reservation, class or client lookup returns null,
 * the method stops and no mail is sent. The body is HTML built from the passed class name, date,
 * comment and points text.
 */
using System;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;


namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        protected void EnvioCorreoReservaAnu(int cdreserva, String IdentificacionUsuario, int cdgimnasio, string nombreclase, string fechaclase, string estado, string Label_Megas_Retornar)
        {
            //envio del correo electronico al usuario
            ReservasBll reservasBll = new ReservasBll(cdgimnasio);
            gim_reservas gimreservas = new gim_reservas();
            // The object created just above is replaced by this lookup's result, so only the null
            // check on the result matters.
            gimreservas = reservasBll.GetById(cdreserva);
            if (gimreservas != null)
            {
                ClasesBll clasesBll = new ClasesBll(cdgimnasio);
                gim_clases gimclases = new gim_clases();
                ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                // The class is found through the reservation's cdclase, while nombreclase is used
                // only for the email text.
                gimclases = clasesBll.GetClaseById(gimreservas.cdclase);
                if (gimclases != null)
                {
                    UsuariosBll usuariosBll = new UsuariosBll(cdgimnasio);
                    gim_clientes usuarioCorrreo = new gim_clientes();
                    usuarioCorrreo = clientesBll.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);
                    // Stays empty when the gym or its name is missing, so the subject then starts
                    // with just the separator.
                    string Nombre_Gimnasio = "";
                    GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
                    gim_gimnasio gym_var = gimBll.GetGymById(cdgimnasio);
                    if (gym_var != null)
                    {
                        if (gym_var.gim_nombre_gimnasio != null)
                        {
                            Nombre_Gimnasio = gym_var.gim_nombre_gimnasio.Trim();
                        }
                    }
                    if (usuarioCorrreo != null)
                    {
                        EnvioMail envioMail = new EnvioMail();
                        // The estado comment is shown inside a centered, bordered box.
                        string comentario = "Cordial saludo, <br/> <br/> Ha realizado la cancelación de la clase: <b>" + nombreclase + "</b><br/> <b>Fecha: </b> " + fechaclase + "<br/><b>Comentario:</b><div style='border:1px solid black;text-align:center;' >" + estado + "</div>  <br/> Se le han retornado " + Label_Megas_Retornar + " los puntos a su plan";
                        // The client record's own cdgimnasio and cli_mail are used here, not the
                        // cdgimnasio parameter.
                        envioMail.Enviar_Correo_Desde_Gimnasio(usuarioCorrreo.cdgimnasio, usuarioCorrreo.cli_mail, Nombre_Gimnasio + " - ¡Cancelación de reserva!", comentario);
                    }
                }
            }
        }
    }
}
