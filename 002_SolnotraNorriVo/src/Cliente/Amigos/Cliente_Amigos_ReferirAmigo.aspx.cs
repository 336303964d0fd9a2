/*
 * Lets a signed-in client refer a friend by name and email. The click handler validates input,
 * rejects self-referral, users already registered in the gym and repeated referrals, stores the
 * referral under a generated code, emails the friend and the client, then rebinds the referral
 * grid. The client is the ObjSession kept in Session["Cliente"], and every failure is raised as an
 * exception whose message is shown through Mostrar_Mensaje with code 2.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using System.Data.Linq;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Amigos_ReferirAmigo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           

            try
            {
                // Redirect with endResponse false lets the request finish instead of aborting the
                // thread, so the return is what stops the rest of the handler.
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                // Cleared on every request so a message from an earlier postback does not linger.
                lblMensaje.Text = "";

                // The grid is bound only on first load, and after a successful referral the click
                // handler rebinds it itself.
                if (!IsPostBack)
                {
                    ObjSession objSesion = new ObjSession();
                    objSesion = (ObjSession)Session["Cliente"];

                    cargarGrvReferidos(objSesion.CorreoUsuario, objSesion.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Funciones metodos = new Funciones();
                lblMensaje.Text = metodos.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Referir_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
             

                // Validation runs before the button is disabled, so an input error leaves it
                // enabled.
                validar();

                btn_Referir.Enabled = false;
                objSesion = (ObjSession)Session["Cliente"];

                if (objSesion.CorreoUsuario.Trim() == txt_Correo.Text.Trim())
                    throw new Exception("No puedes referirte a ti mismo");

                Funciones metodos = new Funciones();
                // Emails that existeUsuario_SYLATO finds in this gym cannot be referred.
                if (metodos.existeUsuario_SYLATO(txt_Correo.Text.Trim(), "", objSesion.cdgimnasio))
                    throw new Exception("El usuario al que intenta referir ya se encuentra registrado. No se puede referir.");

                gim_Referido referido = new gim_Referido();
                ReferidoBll referidoBll = new ReferidoBll();

                string codigoReferido = generarCodigoReferido(txt_Correo.Text.Trim());

                // If a referral is already stored under the freshly generated code, nothing is
                // inserted and the final else throws.
                referido = referidoBll.GetReferidoByCodigo(codigoReferido.Trim());

                if (referido == null)
                {
                    // Finding this client's earlier referral of the same email in the gym aborts.
                    referido = referidoBll.GetReferidoByReferidor(txt_Correo.Text.Trim(), objSesion.CorreoUsuario.Trim(), objSesion.cdgimnasio);

                    if (referido != null)
                        throw new Exception("No se puede referir al mismo amigo. Por favor verifica");

                    if (referidoBll.InsertarReferido(codigoReferido.Trim(), objSesion.CorreoUsuario.Trim(), txt_Correo.Text.Trim(), txt_Nombre.Text.Trim(), objSesion.cdgimnasio))
                    {
                        EnvioMail emailMetodos = new EnvioMail();

                        // The && short-circuits, so the client's confirmation mail is sent only if
                        // the friend's mail succeeded. If either mail fails, the referral is
                        // already saved, but the boxes keep their text and the grid is not
                        // reloaded.
                        if (emailMetodos.Enviar_Correo_Desde_Gimnasio(objSesion.cdgimnasio, txt_Correo.Text.Trim(), objSesion.NombreGimnasio + " - Tu amigo " + objSesion.NombreUsuario,
                            emailMetodos.Cuerpo_Correo_Referido(txt_Nombre.Text.Trim(), objSesion.NombreUsuario, codigoReferido, objSesion.cdgimnasio)) &&

                            emailMetodos.Enviar_Correo_Desde_Gimnasio(objSesion.cdgimnasio, objSesion.CorreoUsuario.Trim(), objSesion.NombreGimnasio + " - Has referido a tu amigo " + txt_Nombre.Text.Trim(),
                              emailMetodos.Cuerpo_Correo_Referente(objSesion.NombreUsuario, txt_Nombre.Text.Trim(), txt_Correo.Text.Trim(), codigoReferido, objSesion.cdgimnasio)))
                        {
                            txt_Correo.Text = "";
                            txt_Nombre.Text = "";

                            lblMensaje.Text = metodos.Mostrar_Mensaje("Usuario referido con éxito.", 1);
                            btn_Referir.Enabled = true;


                            cargarGrvReferidos(objSesion.CorreoUsuario, objSesion.cdgimnasio);
                        }
                        else
                            throw new Exception("Su referido se guardó con éxito pero ocurrió un error al enviar el correo electrónico. De igual forma aquí puedes visualizar tu código de referido");

                    }
                    else
                        throw new Exception("Ocurrió un error al guardar su referido. Por favor intenta nuevamente");
                }
                else
                    throw new Exception("Ya éxiste esta persona como referido de alguien más. No se puede referir.");

            }
            catch (Exception ex)
            {
                Funciones metodos = new Funciones();

                // Re-enabled here because the failure may have happened after the button was
                // disabled.
                btn_Referir.Enabled = true;
                lblMensaje.Text = metodos.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Throws at the first problem and focuses its box. The checks run in order: name present,
        /// email present, then email format.
        /// </summary>
        private void validar()
        {
            Funciones metodos = new Funciones();

            if (string.IsNullOrEmpty(txt_Nombre.Text))
            {
                txt_Nombre.Text = "";
                txt_Nombre.Focus();
                throw new Exception("Por favor ingresa el nombre de tu referido.");
            }

            if (string.IsNullOrEmpty(txt_Correo.Text))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingresa el correo electrónico de tu referido.");
            }

            if (!metodos.IsEmail(txt_Correo.Text))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
        }

        /// <summary>
        /// Joins trimmed pieces: two characters from the start of DateTime.Now.ToString(), the
        /// first two of the email, the two at index 17 of the same date text, a random 10–98 and
        /// the email length, so the result depends on the server culture. Example: four 2-character
        /// pieces plus length 9 give 9 characters, so one random digit 0–8 is appended to reach 10.
        /// </summary>
        private string generarCodigoReferido(string correo)
        {
            string resultado;

            string cadena = DateTime.Now.ToString();
            Random rn = new Random();

            resultado = cadena.Substring(0, 2).Trim() + correo.Substring(0, 2).Trim() + cadena.Substring(17, 2).Trim() + rn.Next(10, 99).ToString() + correo.Length.ToString();

            if (resultado.Trim().Length < 10)
            {
                while (resultado.Trim().Length < 10)
                {
                    resultado += rn.Next(9).ToString();
                }
            }

            return resultado.Trim();
        }

        /// <summary>
        /// Shows the number of grid rows in refcod, which counts only the current page's rows if
        /// the grid pages.
        /// </summary>
        private void cargarGrvReferidos(string Correo, int cdgimnasio)
        {
            ReferidoBll referidoBll = new ReferidoBll();

            grv_Referidos.DataSource = referidoBll.GetReferidosByCliente(Correo, cdgimnasio);
            grv_Referidos.DataBind();
            refcod.Text = grv_Referidos.Rows.Count.ToString();
        }
      
    }  
}
