/*
 * Handles the admin sign-in form. On a postback it may store a remember-me cookie, and on every
 * load it pre-fills the user name from that cookie. The login button checks the credentials
 * through AdminBll, places an ObjSession under Session["Admin"] and redirects to the main admin
 * page. Failures are not thrown to the browser but written as "Error,<message>" into the
 * hdMensajeError hidden field. session_Adm is read from the session in Page_Load and decides
 * whether the login button does anything at all.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_IniciaSesion : System.Web.UI.Page
{
    /// <summary>
    /// Filled from Session["Admin"] in Page_Load; while it is non-null, btnIniciar_Click skips the
    /// login.
    /// </summary>
    private ObjSession session_Adm = new ObjSession();
    private CryptoMD5 encripta_desencripta = new CryptoMD5();
    private RegistrarSesion reg = new RegistrarSesion();
    private UsuariosBll UserBll = new UsuariosBll();
    private Funciones fun = new Funciones();


    protected void Page_PreInit(object sender, EventArgs e)
    {

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //Asigna el boton por defecto al cual se le da Enter
            this.Page.Form.DefaultButton = btnIniciar.UniqueID;
            // Cleared on every request so that a message from a previous attempt is not shown
            // again.
            hdMensajeError.Value = "";
            session_Adm = (ObjSession)Session["Admin"];
            if (session_Adm == null)
            {
                session_Adm = (ObjSession)Session["Admin"];

            }


            if (!IsPostBack)
            {
            }
            else
            {
                Boolean remember = false;
                try
                {
                    // A checked HTML checkbox posts "on"; when it is unchecked the field is
                    // absent, Request returns null, ToLower throws, and the empty catch leaves
                    // remember false.
                    remember = (Request["remember"].ToLower() == "on");
                }
                catch
                {

                }

                if (remember == true)
                {
                    RecordarDatos();
                }
            }

            // Runs on first loads and postbacks alike, after RecordarDatos when remember was
            // checked.
            CargarDatosDesdeCookie();
        }
        catch (System.Exception ex)
        {
            hdMensajeError.Value = "Error," + ex.Message;
        }
    }
    protected void CargarDatosDesdeCookie()
    {
        try
        {
            if (Request.Cookies["RecordarCredencial"] != null)
            {
                string User = Request.Cookies["RecordarCredencial"]["User"].Trim();
                // Only fills the box when it is empty, so a name that was typed or posted back is
                // never overwritten.
                if (!string.IsNullOrEmpty(User))
                    if (txtNombre.Text.Trim().Length == 0)
                        txtNombre.Text = User;
            }
        }
        catch { }

    }

    protected void RecordarDatos()
    {
        try
        {
            //Ingresa las credenciales en la cookie para que autocomplete la proxima vez
            HttpCookie coockie = new HttpCookie("RecordarCredencial");
            DateTime now = DateTime.Now;
            // Makes the cookie persistent for 30 days; without an Expires value it would be a
            // session cookie that disappears when the browser closes.
            now = now.AddDays(30);
            coockie.Values.Add("User", txtNombre.Text.Trim());
            // The password value goes through ProtegerClave rather than being stored as typed.
            coockie.Values.Add("Pwd", ProtegerClave(txtPassword.Text.Trim()));
            // HttpOnly keeps client script from reading the cookie.
            coockie.HttpOnly = true;
            coockie.Expires = now;
            Response.Cookies.Add(coockie);
        }
        catch { }
    }
    /// <summary>
    /// Encrypts and signs the text with the application's machine key, bound to the purpose
    /// "RecordarCredencial", so only an Unprotect call with the same purpose can read it back; the
    /// bytes are then URL-token encoded to be cookie-safe.
    /// </summary>
    private static string ProtegerClave(string clave)
    {
        byte[] datos = MachineKey.Protect(Encoding.UTF8.GetBytes(clave), "RecordarCredencial");
        return HttpServerUtility.UrlTokenEncode(datos);
    }

    private gim_usuarios ValidarUsuario(string identificacion, string password)
    {
        try
        {
            CryptoMD5 objCryptoMD5 = new CryptoMD5();
            AdminBll objLogin = new AdminBll();
            // The login call receives objCryptoMD5.GetMD5(password), not the plain password; a
            // null result means no matching admin.
            return objLogin.LoginAdminSOLNOTRA(identificacion, objCryptoMD5.GetMD5(password));
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static string Identificacion;
    protected void btnIniciar_Click(object sender, EventArgs e)
    {
        string NomUsuario = string.Empty;
        try
        {
            string usuario = txtNombre.Text.Trim();
            string password = txtPassword.Text.Trim();

            // Login only runs when no admin session exists; if one is already present, the click
            // does nothing and no redirect happens.
            if (session_Adm == null)
            {
                if (!string.IsNullOrEmpty(usuario))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        gim_usuarios objUsuario = ValidarUsuario(usuario, password);

                        if (objUsuario != null)
                        {
                            session_Adm = new ObjSession();

                            // The session object is stored before the login is registered, so it
                            // stays in Session even if registraInicioSesion_Admin1 returns false.
                            Session["Admin"] = session_Adm;

                            RegistrarSesion objSesion = new RegistrarSesion();

                            if (objSesion.registraInicioSesion_Admin1(objUsuario))
                            {
                                // Passing false lets the request finish normally instead of
                                // aborting the thread, so the finally block and the remaining page
                                // events still run.
                                Response.Redirect(ResolveUrl("~/Admin/Principal.aspx"), false);
                            }
                            else
                            {
                                throw new System.Exception("No se pudo registrar la sesion");
                            }
                        }
                        else
                        {
                            throw new System.Exception("usuario o clave incorrectas");
                        }
                    }
                    else
                    {
                        throw new System.Exception("Por favor ingresa la contraseña");
                    }
                }
                else
                {
                    throw new System.Exception("Por favor ingresa usuario o correo electrónico valido");
                }
            }
        }
        catch (Exception ex)
        {
            // The message follows an "Error," prefix, for example "Error,usuario o clave
            // incorrectas".
            hdMensajeError.Value = "Error," + ex.Message;
        }
        finally
        {
        }
    }


    /// <summary>
    /// Looks up the branches for a gym and an employee identification. With two or more rows it
    /// registers a client script call and returns 0, with exactly one row it returns that row's
    /// suc_strCodigo as an int, and with none it returns 0.
    /// </summary>
    public int consultarSucursales(int cdgimnasio, string Identificacion)
    {
        try
        {
            DataTable rdResult = new DataTable();
            EmpleadosBll objEmpleado = new EmpleadosBll(cdgimnasio);
            rdResult = objEmpleado.consultarSucursales(cdgimnasio, Identificacion);

            int sucursal = 0;
            if (rdResult.Rows.Count > 1)
            {
                // The array starts with a [-1,"Sucursales"] entry; rows (5,"Norte") and (7,"Sur")
                // yield llenarSucursales([[-1,"Sucursales"],[5,"Norte"],[7,"Sur"]]);
                string NomSucursales = "[[-1,\"" + "Sucursales" + "\"]";
                foreach (DataRow dRow in rdResult.Rows)
                {
                    NomSucursales += ",[" + dRow["suc_intpkIdentificacion"].ToString() + ",\"" + dRow["suc_strNombre"].ToString() + "\"]";
                }
                NomSucursales += "]";
                NomSucursales = "llenarSucursales(" + NomSucursales + ");";

                // Registered under the type Page and key "Sucursales", so a second registration
                // with the same pair in one request is ignored; true wraps the code in script
                // tags.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(Page), "Sucursales", NomSucursales, true);
            }
            else
            {
                if (rdResult.Rows.Count > 0)
                {
                    sucursal = Convert.ToInt32(rdResult.Rows[0]["suc_strCodigo"]);

                }
            }
            return sucursal;
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }
    protected void btRegresar_Click(object sender, EventArgs e)
    {
        // Clearing the admin entry makes the next Page_Load leave session_Adm null, so the login
        // button works again.
        Session["Admin"] = null;
    }
}
