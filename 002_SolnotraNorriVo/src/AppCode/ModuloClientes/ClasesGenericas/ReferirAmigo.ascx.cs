/*
 * Lets a logged-in client refer a friend by name and email, and lists the client's existing
 * referrals. Page_Load looks up the child controls by ID on every request, sends users without a
 * "Cliente" session to the home page, and binds the referral grid on first load. The click handler
 * validates the input and rejects self-referrals, registered users and repeats. It then stores the
 * referral under a generated code, emails both parties and rebinds the grid. Each failure is
 * raised as an exception, and its message appears both in the label and through the page's
 * abrirError script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas
{
    public class ReferirAmigo : System.Web.UI.UserControl
    {
        /// <summary>
        /// These fields are not set by a designer. Page_Load fills each one with FindControl on
        /// every request, so an event handler can use them only after that lookup has run.
        /// </summary>
        private Label lblMensaje;
        private LinkButton btn_Referir;
        private Label refcod;
        private TextBox txt_Nombre;
        private TextBox txt_Correo;
        private GridView grv_Referidos;

        protected void Page_Load(object sender, EventArgs e)
    {
        ObjSession objSes = new ObjSession();
        Funciones objCls = new Funciones();

        grv_Referidos = (GridView)this.FindControl("grv_Referidos");
        btn_Referir = (LinkButton)this.FindControl("btn_Referir");
        refcod = (Label)this.FindControl("refcod");
        txt_Nombre = (TextBox)this.FindControl("txt_Nombre");
        txt_Correo = (TextBox)this.FindControl("txt_Correo");
        lblMensaje = (Label)this.FindControl("lblMensaje");
        try
        {
            // Nothing below can read the user's email or club code without a client session.
            // Passing false to Redirect keeps the thread from being aborted, so the explicit
            // return is what stops further processing.
            if (Session["Cliente"] == null)
            {
                Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                return;
            }
            // The grid is bound only on first load. On postbacks it keeps its view state and is
            // rebound by the click handler after a successful referral.
            if (!(IsPostBack))
            {
                objSes = (ObjSession)Session["Cliente"];
                this.cargarGrvReferidos(objSes.CorreoUsuario, objSes.cdgimnasio);
            }
        }
        catch (Exception ex)
        {
            // The error is shown twice: as a label message of type 2 (the same type the click
            // handler uses for errors) and as a client-side abrirError call. The text is escaped
            // so it is valid inside a JavaScript string literal.
            lblMensaje.Text = objCls.Mostrar_Mensaje(ex.Message, 2);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
        }
    }

        protected void btn_Referir_Click(object sender, EventArgs e)
    {
        ObjSession objSes = new ObjSession();
        Funciones objCls = new Funciones();
        try
        {
            // validar throws on bad input, so the button is disabled only after the fields pass.
            // The catch block re-enables it if anything later fails.
            this.validar();
            btn_Referir.Enabled = false;
            objSes = (ObjSession)Session["Cliente"];
            if (objSes.CorreoUsuario.Trim() == txt_Correo.Text.Trim())
                throw new Exception("No puedes referirte a ti mismo");

            if (objCls.existeUsuario_SYLATO(txt_Correo.Text.Trim(), "", objSes.cdgimnasio))
                throw new Exception("El usuario al que intenta referir ya se encuentra registrado. No se puede referir.");

            gim_Referido objReferido = new gim_Referido();
            ReferidoBll objRefBll = new ReferidoBll();
            string codigo = this.generarCodigoReferido(txt_Correo.Text.Trim());
            // If a referral already has this generated code, the request is rejected with the
            // final else message. Otherwise the same friend and referrer pair in this club is
            // checked before the insert.
            objReferido = objRefBll.GetReferidoByCodigo(codigo.Trim());
            if (objReferido == null)
            {
                objReferido = objRefBll.GetReferidoByReferidor(txt_Correo.Text.Trim(), objSes.CorreoUsuario.Trim(), objSes.cdgimnasio);
                if (objReferido != null)
                    throw new Exception("No se puede referir al mismo amigo. Por favor verifica");

                if (objRefBll.InsertarReferido(codigo.Trim(), objSes.CorreoUsuario.Trim(), txt_Correo.Text.Trim(), txt_Nombre.Text.Trim(), objSes.cdgimnasio))
                {
                    EnvioMail objEnvio = new EnvioMail();
                    // Both emails must succeed. Because && short-circuits, the referrer's
                    // confirmation is not sent when the friend's email fails. Either failure
                    // throws, even though the row has already been inserted.
                    if (objEnvio.Enviar_Correo_Desde_Gimnasio(objSes.cdgimnasio, txt_Correo.Text.Trim(), objSes.NombreGimnasio + " - Tu amigo " + objSes.NombreUsuario, objEnvio.Cuerpo_Correo_Referido(txt_Nombre.Text.Trim(), objSes.NombreUsuario, codigo, objSes.cdgimnasio)) && objEnvio.Enviar_Correo_Desde_Gimnasio(objSes.cdgimnasio, objSes.CorreoUsuario.Trim(), objSes.NombreGimnasio + " -  Has referido a tu amigo " + txt_Nombre.Text.Trim(), objEnvio.Cuerpo_Correo_Referente(objSes.NombreUsuario, txt_Nombre.Text.Trim(), txt_Correo.Text.Trim(), codigo, objSes.cdgimnasio)))
                    {
                        txt_Correo.Text = "";
                        txt_Nombre.Text = "";
                        lblMensaje.Text = objCls.Mostrar_Mensaje("Usuario referido con éxito.", 1);
                        // On success the form is cleared, the button is re-enabled and the grid is
                        // rebound so the new referral appears.
                        btn_Referir.Enabled = true;
                        cargarGrvReferidos(objSes.CorreoUsuario, objSes.cdgimnasio);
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
            btn_Referir.Enabled = true;
            lblMensaje.Text = objCls.Mostrar_Mensaje(ex.Message, 2);
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
        }
    }

    /// <summary>
    /// Checks the name, then the email's presence, then its format. It focuses the first field that
    /// fails and throws, so only one message is shown at a time.
    /// </summary>
    private void validar()
    { 
        Funciones objCls = new Funciones();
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
        if (!objCls.IsEmail(txt_Correo.Text))
        {
            txt_Correo.Focus();
            throw new Exception("Formato de correo electrónico inválido.");
        }
    }

    /// <summary>
    /// Joins the first two characters of DateTime.Now.ToString(), the first two of the email, the
    /// two characters at index 17 of the same date string, a random number from 10 to 98 and the
    /// email's length. Which date characters fall at those positions depends on the current
    /// culture's format. Example: a 9-character email gives a one-digit length, so the pieces total
    /// 2+2+2+2+1 = 9 characters and one random digit from 0 to 8 is appended to reach 10.
    /// </summary>
    private string generarCodigoReferido(string correo)
    { 
       string codigo = "";string pre = System.DateTime.Now.ToString();

        codigo = pre.Substring(0, 2).Trim() + correo.Substring(0, 2).Trim() + pre.Substring(17, 2).Trim() + siguienteAleatorio(10, 99).ToString() + correo.Length.ToString();
        if (codigo.Trim().Length < 10)
        {
            while (codigo.Trim().Length < 10)
            {
                codigo += siguienteAleatorio(0, 9).ToString();
            }
        }
        return codigo.Trim();
    }

    /// <summary>
    /// Returns a uniform integer from minimo up to maximo - 1, using a cryptographic generator.
    /// Draws at or above limite, the largest multiple of rango that fits in a uint, are redrawn so
    /// every remainder is equally likely. For (10, 99), rango is 89 and the result is 10 plus the
    /// remainder mod 89, so a number from 10 to 98.
    /// </summary>
    private static int siguienteAleatorio(int minimo, int maximo)
    {
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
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
            return (int)(minimo + (valor % rango));
        }
    }

    /// <summary>
    /// Loads the client's referrals for the given club into the grid and shows the number of grid
    /// rows in refcod.
    /// </summary>
    private void cargarGrvReferidos(string Correo,int cdgimnasio)
{
	ReferidoBll objRefBLL = new ReferidoBll(cdgimnasio);

	grv_Referidos.DataSource = objRefBLL.GetReferidosByCliente(Correo,cdgimnasio);
	grv_Referidos.DataBind();
	refcod.Text = grv_Referidos.Rows.Count.ToString();
}
}
}
