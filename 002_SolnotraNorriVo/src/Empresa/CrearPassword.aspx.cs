/*
 * Creates the login account for a company that is already registered as a client of a gym,
 * identified by the gym id in the "Id" query string. Visitors who already have an "Empresa"
 * session are sent to the company home. On save, validar runs, and then three checks must pass:
 * the typed user must not already exist, it must be the e-mail of a company client, and that
 * company's gym must exist. Only then is the user inserted, a session opened for the chosen
 * branch, registration step 2 recorded and the browser sent to ActualizacionDatos. The gym id is
 * kept between requests under the "cdgimnasio" session key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Empresa
{
    public partial class CrearPassword : System.Web.UI.Page
    {
        #region Variables de Session para el objeto ovariables
        /// <summary>
        /// Although the property is static, it reads and writes the current request's Session, so
        /// each visitor has their own value. A missing key reads as 0.
        /// </summary>
        private static int cdgimnasio
        {
            get { return int.Parse((HttpContext.Current.Session["cdgimnasio"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["cdgimnasio"] = value; }
        }
        #endregion

        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession ovariables = new ObjSession();

            ovariables = (ObjSession)Session["Empresa"] ?? ovariables;

            // With an Id in the query string, that gym's theme is assigned before Seleccionar_Tema
            // reads it on the last line. A non-numeric Id makes Convert.ToInt32 throw.
            if (Request.QueryString["Id"] == null)
                ovariables.Seleccionar_Tema();
            else
                ovariables.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));

            Theme = ovariables.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblMensaje.Text = "";

                // This runs on every request, including postbacks. A missing Id gives
                // Convert.ToInt32(null) = 0, and a non-numeric Id throws, which the catch shows as
                // a message.
                cdgimnasio = Convert.ToInt32(Request.QueryString["Id"]);

                if (Session["Empresa"] != null)
                {
                    Response.Redirect(ResolveUrl("~/Empresa/Default.aspx"), false);
                    return;
                }

                txt_NuevaContraseña.Attributes.Remove("value");
                txt_NuevaContraseñaConf.Attributes.Remove("value");

                if (!IsPostBack)
                {
                    txt_Usuario.Focus();
                    // Branches are loaded only on the first load; postbacks rely on view state to
                    // keep the items and the selection.
                    cargarSucursales(cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Funciones ofunciones = new Funciones();
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        #region Evento de botones
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones ofunciones = new Funciones();
            try
            {
                validar();

                UsuariosBll BUsuario = new UsuariosBll(cdgimnasio);
                gim_usuarios oUsuario = new gim_usuarios();
                // An existing user with the typed name stops the process, so running the page
                // twice cannot create a second account.
                oUsuario = BUsuario.GetUsuarioByUsuario(txt_Usuario.Text.Trim());
                if (oUsuario != null)
                {
                    txt_Usuario.Focus();
                    throw new Exception("El usuario ingresado ya está registrado, por favor verifique o lo invitamos a loguearse.");
                }

                EmpresasClientesBll BEmpresasClientes = new EmpresasClientesBll(cdgimnasio);
                // The typed user name must equal a company client's e-mail; that company supplies
                // the new account's data.
                gim_empresasclientes oEmpresaCliente = BEmpresasClientes.getEmpresaByEmail(txt_Usuario.Text.Trim());

                if (oEmpresaCliente == null)
                {
                    txt_Usuario.Focus();
                    throw new Exception("No existe una empresa registrada con el usuario ingresado, por favor verifica.");
                }

                GimnasioBll BGimnasio = new GimnasioBll(cdgimnasio);
                // The gym is looked up by the company's own cdgimnasio. The session and the
                // registration step below use this gym's id, while the Bll objects were built with
                // the query-string gym.
                gim_gimnasio oGimnasio = BGimnasio.GetGymById(oEmpresaCliente.cdgimnasio);

                if (oGimnasio == null)
                    throw new Exception("No existe el gimnasio en el cual la empresa está registrada. Por favor contacte su gimnasio.");

                CryptoMD5 cryptoMD5 = new CryptoMD5();
                gim_usuarios oNewUsuario = new gim_usuarios();

                oNewUsuario.bool_modificado_replica = true;
                // E-mail and usu_usuario are taken from the company's stored e-mail, not from the
                // typed text.
                oNewUsuario.email = oEmpresaCliente.emprcli_strEmail.Trim();
                oNewUsuario.estado = "Activo";
                oNewUsuario.nombre = oEmpresaCliente.emprcli_strNombre.Trim();
                oNewUsuario.usu_contrasena = cryptoMD5.GetMD5(txt_NuevaContraseña.Text.Trim());
                // The document is derived from the company's Nit through extraerNumeros and stored
                // as text.
                oNewUsuario.usu_documento = ofunciones.extraerNumeros(oEmpresaCliente.emprcli_strNit.Trim()).ToString();
                oNewUsuario.bits_replica = "111111111111111111111111111111";
                oNewUsuario.usu_modificado = 1;
                oNewUsuario.usu_perfil = 3;
                oNewUsuario.usu_usuario = oEmpresaCliente.emprcli_strEmail.Trim();

                // Insert reports failure by returning false; throwing here prevents a session from
                // being opened for a user that was not stored.
                if (!BUsuario.Insert(oNewUsuario, cdgimnasio))
                    throw new Exception("Ocurrió un eror al registrar el usuario. Por favor intente nuevamente");

                RegistrarSesion osesion = new RegistrarSesion();
                // The branch comes from the drop-down; validar has already rejected the
                // "SELECCIONE" entry, so the value is expected to be numeric.
                osesion.registrarInicioSesion_EmpresaCliente(oGimnasio.cdgimnasio, Convert.ToInt32(ddl_Sucursales.SelectedValue), txt_Usuario.Text);

                PasosRegistroBll BPasos = new PasosRegistroBll(cdgimnasio);
                // Records registration step 2 with ActualizacionDatos as its page; that page later
                // records step 3.
                BPasos.InsertarPaso(txt_Usuario.Text.Trim(), oGimnasio.cdgimnasio, 2, "~/Empresa/ActualizacionDatos.aspx"); 

                Response.Redirect(ResolveUrl("~/Empresa/ActualizacionDatos.aspx"), false);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }

        }
        #endregion

        #region Métodos
        private void cargarSucursales(int cdgimnasio)
        {
            SucursalesBll Bsucursales = new SucursalesBll(cdgimnasio);

            // llenarDDL returns the list it fills, and the result is assigned back to the control
            // field.
            ddl_Sucursales = Bsucursales.llenarDDL(ddl_Sucursales, cdgimnasio);
        }

        /// <summary>
        /// Stops at the first failing check after focusing its control. The emptiness checks use
        /// the raw text, while the password match compares trimmed values.
        /// </summary>
        private void validar()
        {
            if (string.IsNullOrEmpty(txt_Usuario.Text))
            {
                txt_Usuario.Focus();
                throw new Exception("Por favor digite el usuario.");
            }

            if (string.IsNullOrEmpty(txt_NuevaContraseña.Text))
            {
                txt_NuevaContraseña.Focus();
                throw new Exception("Por favor digite la nueva contraseña.");
            }

            if (string.IsNullOrEmpty(txt_NuevaContraseñaConf.Text))
            {
                txt_NuevaContraseñaConf.Focus();
                throw new Exception("Por favor confirme la contraseña.");
            }

            if (txt_NuevaContraseña.Text.Trim() != txt_NuevaContraseñaConf.Text.Trim())
            {
                txt_NuevaContraseñaConf.Focus();
                throw new Exception("Las contraseñas nuevas no coinciden. Por favor verifique.");
            }

            // "SELECCIONE" is the placeholder entry, so choosing no real branch is rejected.
            if (ddl_Sucursales.SelectedValue == "SELECCIONE")
            {
                ddl_Sucursales.Focus();
                throw new Exception("Por favor seleccione la sucursal.");
            }
        }
        #endregion
    }
}
