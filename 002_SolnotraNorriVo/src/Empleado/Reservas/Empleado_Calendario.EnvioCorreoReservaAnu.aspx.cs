/*
 * Sends a cancellation email to a gym client after a class reservation is cancelled. The method
 * looks up the reservation, its class, the client by identification and the gym, each scoped to
 * the given gym id. It sends only when the reservation, class and client are all found; otherwise
 * it returns with no message or error. The gym name, when available, prefixes the subject line.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        /// <summary>
        /// The class name, date, comment text and points label come from the caller as display
        /// strings, not from the reservation, and are HTML-encoded before going into the body.
        /// </summary>
        protected void EnvioCorreoReservaAnu(int cdreserva, string IdentificacionUsuario, int cdgimnasio, string nombreclase, string fechaclase, string estado, string Label_Megas_Retornar)
        {
            global::NorriVo.Core.BLL.ReservasBll ReservasBll = new global::NorriVo.Core.BLL.ReservasBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_reservas gim_reservas = new global::NorriVo.Core.DAL.gim_reservas();
            gim_reservas = ReservasBll.GetById(cdreserva);
            // A missing reservation ends the method with no email.
            if(gim_reservas != null)
            {
                global::NorriVo.Core.BLL.ClasesBll ClasesBll = new global::NorriVo.Core.BLL.ClasesBll(cdgimnasio);
                global::NorriVo.Core.DAL.gim_clases clase = new global::NorriVo.Core.DAL.gim_clases();
                global::NorriVo.Core.BLL.ClientesBll ClientesBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
                // The class is fetched by the reservation's class id and serves only as an
                // existence check before sending.
                clase = ClasesBll.GetClaseById(gim_reservas.cdclase);
                if (clase != null)
                {
                    global::NorriVo.Core.BLL.UsuariosBll UsuariosBll = new global::NorriVo.Core.BLL.UsuariosBll(cdgimnasio);
                    global::NorriVo.Core.DAL.gim_clientes cliente = new global::NorriVo.Core.DAL.gim_clientes();
                    cliente = ClientesBll.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);
                    // Stays empty when the gym or its name is null, so the subject then begins
                    // with " - ".
                    string nombregim = "";
                    global::NorriVo.Core.BLL.GimnasioBll GimnasioBll = new global::NorriVo.Core.BLL.GimnasioBll(cdgimnasio);
                    global::NorriVo.Core.DAL.gim_gimnasio c_gim = GimnasioBll.GetGymById(cdgimnasio);
                    if (c_gim != null)
                    {
                        if (c_gim.gim_nombre_gimnasio != null)
                        {
                            nombregim = c_gim.gim_nombre_gimnasio.Trim();
                        }
                    }
                    if (cliente != null)
                    {
                       
                        AppCode.EnvioMail EnvioMail = new AppCode.EnvioMail();
                        // Each caller-supplied value is HTML-encoded, so text such as "<b>" shows
                        // literally rather than as markup in the HTML body.
                        string MsjCorreo = "Cordial saludo, <br/> <br/> Ha realizado la cancelación de la clase: <b>" + HttpUtility.HtmlEncode(nombreclase) + "</b><br/> <b>Fecha: </b> " + HttpUtility.HtmlEncode(fechaclase) + "<br/><b>Comentario:</b><div style='border:1px solid black;text-align:center;' >"+HttpUtility.HtmlEncode(estado)+"</div>  <br/> Se le han retornado "+ HttpUtility.HtmlEncode(Label_Megas_Retornar) + " los puntos a su plan";
                        // Sent under the client's own gym id to the client's stored email address.
                        EnvioMail.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, nombregim + " - ¡Cancelación de reserva!", MsjCorreo);
                    }
                }
            }
        }
    }
}
