/*
 * Lets a logged-in client refer a friend by name and e-mail, and lists the referrals already made.
 * After the form checks, self-referrals and already registered addresses are refused. A code is
 * then generated, which must not already exist, and the same referrer must not have referred that
 * address before. Only then is the record stored and two e-mails sent, one to the friend and one
 * to the referrer. The grid is reloaded only when both e-mails succeed; every failure ends in the
 * catch, which shows the message and re-enables the button.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente
{
    public class Referir : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected Label refcod;
        protected TextBox txt_Nombre;
        protected TextBox txt_Correo;
        protected Button btn_Referir;
        protected GridView grv_Referidos;

        /// <summary>
        /// ASP.NET allows Theme to be set only in PreInit or earlier, so the theme from
        /// Seleccionar_Tema is applied here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession session_usuario = new ObjSession();
            Theme = session_usuario.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                // The message label is cleared on every request so an earlier result does not
                // linger.
                lblMensaje.Text = "";
                if (!IsPostBack)
                {
                    ObjSession session_cliente = new ObjSession();
                    session_cliente = (ObjSession)Session["Cliente"];
                    cargarGrvReferidos(session_cliente.CorreoUsuario, session_cliente.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Funciones funciones = new Funciones();
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }       
               
        protected void btn_Referir_Click(object sender, EventArgs e)
        {
            try
            {
                validar();

                btn_Referir.Enabled = false;
                ObjSession session_cliente = new ObjSession();
                session_cliente = (ObjSession)Session["Cliente"];

                // The comparison uses trimmed text and is case-sensitive.
                if(session_cliente.CorreoUsuario.Trim() == txt_Correo.Text.Trim())
                    throw new Exception("No puedes referirte a ti mismo");

                Funciones funciones = new Funciones();
                if (funciones.existeUsuario_SYLATO(txt_Correo.Text.Trim(), "", session_cliente.cdgimnasio))
                    throw new Exception("El usuario al que intenta referir ya se encuentra registrado. No se puede referir.");

                
                
                global::NorriVo.Core.DAL.gim_Referido objReferido = new global::NorriVo.Core.DAL.gim_Referido();
                global::NorriVo.Core.BLL.ReferidoBll objReferidoBll = new global::NorriVo.Core.BLL.ReferidoBll(session_cliente.cdgimnasio);

                // If a referral with the generated code already exists, the request is refused
                // rather than given a new code.
                String Codigo = generarCodigoReferido(txt_Correo.Text.Trim());
                objReferido = objReferidoBll.GetReferidoByCodigo(Codigo.Trim());

                if (objReferido == null)
                {
                    objReferido = objReferidoBll.GetReferidoByReferidor(txt_Correo.Text.Trim(), session_cliente.CorreoUsuario.Trim(), session_cliente.cdgimnasio);

                    if (objReferido != null)
                        throw new Exception("No se puede referir al mismo amigo. Por favor verifica");

                    if (objReferidoBll.InsertarReferido(Codigo.Trim(), session_cliente.CorreoUsuario.Trim(), txt_Correo.Text.Trim(), txt_Nombre.Text.Trim(), session_cliente.cdgimnasio))
                    {
                        EnvioMail enviarMail = new EnvioMail();
                        // The && short-circuits, so if the friend's e-mail fails the referrer's is
                        // not sent. The referral stays saved while the user sees the e-mail error.
                        if (enviarMail.Enviar_Correo_Desde_Gimnasio(session_cliente.cdgimnasio, txt_Correo.Text.Trim(), session_cliente.NombreGimnasio + " - Tu amigo " + session_cliente.NombreUsuario + " Te ha referido  ", enviarMail.Cuerpo_Correo_Referido(txt_Nombre.Text.Trim(), session_cliente.NombreUsuario, Codigo, session_cliente.cdgimnasio)) 
                            && enviarMail.Enviar_Correo_Desde_Gimnasio(session_cliente.cdgimnasio, session_cliente.CorreoUsuario.Trim(), session_cliente.NombreGimnasio +" - Has referido a tu amigo " + txt_Nombre.Text.Trim(), enviarMail.Cuerpo_Correo_Referente(session_cliente.NombreUsuario, txt_Nombre.Text.Trim(), txt_Correo.Text.Trim(), Codigo, session_cliente.cdgimnasio)))
                        {
                            txt_Correo.Text = "";
                            txt_Nombre.Text = "";
                           
                            lblMensaje.Text = funciones.Mostrar_Mensaje("Usuario referido con éxito.", 1);
                            btn_Referir.Enabled = true;
                            
                            cargarGrvReferidos(session_cliente.CorreoUsuario, session_cliente.cdgimnasio);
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
            catch (Exception ex )
            {
                Funciones funciones = new Funciones();
                btn_Referir.Enabled = true;
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Throws on the first failed check, with a message the caller's catch shows. An empty
        /// field is reset and focused before throwing.
        /// </summary>
        private void validar()
        {
            Funciones funciones = new Funciones();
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

            if (!funciones.IsEmail(txt_Correo.Text))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
        }

        /// <summary>
        /// Builds the code from the first two characters of the current date-time text, the first
        /// two of the e-mail, two characters at position 17 of the date-time text, a random number
        /// from 10 to 98 and the e-mail length. It then pads with random digits 0 to 8 until it has
        /// at least 10 characters. For example, an 8-character e-mail gives 2+2+2+2+1 = 9
        /// characters, so one digit is appended. Position 17 depends on the current culture's
        /// date-time format.
        /// </summary>
        private string generarCodigoReferido(string correo)
        {
            string codigo;
            string fecha = DateTime.Now.ToString();

            using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
            {
                codigo = fecha.Substring(0, 2).Trim() + correo.Substring(0, 2).Trim() + fecha.Substring(17, 2).Trim() + numeroAleatorio(rnd, 10, 99).ToString() + correo.Length.ToString();
                if (codigo.Trim().Length < 10)
                {
                    while (codigo.Trim().Length < 10)
                    {
                        codigo = codigo + numeroAleatorio(rnd, 0, 9).ToString();
                    }
                }
            }
            return codigo.Trim();
        }

        /// <summary>
        /// Returns a value from minimo up to but not including maximo. Values at or above limite,
        /// the largest multiple of rango that fits in a uint, are drawn again so the modulo does
        /// not favour low values. For 10 to 99, rango is 89.
        /// </summary>
        private static int numeroAleatorio(RandomNumberGenerator rng, int minimo, int maximo)
        {
            uint rango = (uint)(maximo - minimo);
            uint limite = uint.MaxValue - (uint.MaxValue % rango);
            byte[] buffer = new byte[4];
            uint valor;
            do
            {
                rng.GetBytes(buffer);
                valor = BitConverter.ToUInt32(buffer, 0);
            } while (valor >= limite);
            return (int)(minimo + valor % rango);
        }

        private void cargarGrvReferidos(string Correo, int cdgimnasio)
        {
            global::NorriVo.Core.BLL.ReferidoBll objReferidolBll = new global::NorriVo.Core.BLL.ReferidoBll();
            grv_Referidos.DataSource = objReferidolBll.GetReferidosByCliente(Correo, cdgimnasio);
            grv_Referidos.DataBind();
            // refcod shows how many grid rows are bound; with paging, that is only the current
            // page.
            refcod.Text = grv_Referidos.Rows.Count.ToString();
        }
    }
}
