/*
 * Runs the shared frame of the employee pages. Page_Load first dispatches the CerrarSession and
 * CambiarSede postbacks, then either fills the logo, user, branch and version controls from the
 * ObjSession under Session["Empleado"] or redirects to Default.aspx carrying the company id.
 * CerrarSession clears the session keys, asks the wsMelleTia service to drop the remote session,
 * abandons the local session and redirects with hdEmpresa.Value as the query string. cargarDiseño
 * is independent of the page life cycle: it reads one gym record through GimnasioBll and returns
 * its theme, with defaults for any null column.
 */
using Solnotra.NorriVo.Clases;
// using Solnotra.NorriVo.AuxiliaresCliente;  (namespace not in the project; nothing here uses it)
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.wsMelleTia;
using System.Configuration;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado_GymSoft2 : System.Web.UI.MasterPage
    {
        #region propiedades

        public string menuDinamico { get; set; }

        /// <summary>
        /// Set only on a first load with an employee in session. The master page object is created
        /// anew for each request, so on postbacks this stays null.
        /// </summary>
        public string path { get; set; }

        #endregion propiedades

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                #region Cerrar sesion

                // The result is not used; the call makes ASP.NET emit the __doPostBack script,
                // which client code needs in order to post the "CerrarSession" and "CambiarSede"
                // event targets read below.
                string eventArg = Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                // Both checks run before the session is read, so after a logout the session is
                // already cleared and the redirect branch below runs as well.
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    CerrarSession();
                }

                // CambiarSede only queues a redirect; the code below still runs and fills the
                // header for this request.
                if (Request.Params["__EVENTTARGET"] == "CambiarSede")
                {
                    CambiarSede();
                }

                #endregion Cerrar sesion

                ObjSession vlobjSession = new ObjSession();
                // Session["Empleado"] is the signed-in staff marker; a missing entry (expired or
                // never set) sends the request to the branch login page below.
                vlobjSession = (ObjSession)Session["Empleado"];

                // The header controls are filled on every request, postback or not, so they always
                // reflect the current session.
                if (vlobjSession != null)
                {
                    var path = vlobjSession.URLImagen;

                    // The URL is scheme and host, then the application path, "/images/Gimnasios/",
                    // and the stored file name; with the application at "/app" and a stored
                    // "logo.png", it ends in "/app/images/Gimnasios/logo.png".
                    imgLogoEmpresa.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + vlobjSession.URLImagen;
                    lblUsuario.Text = "USUARIO: " + vlobjSession.NombreUsuario;
                    lblSede.Text = vlobjSession.NombreSucursal;
                    // The version text is fixed in code, not read from the assembly.
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";
                }
                else
                {
                    string eid = "";
                    if (Request.QueryString["id"] != null)
                    {
                        string id = Request.QueryString["id"].ToString();
                        // Anything after a second '?' is dropped. For example, "id=7?x=1" yields
                        // "7".
                        id = id.Split('?')[0];
                        eid = "?id=" + id;
                    }
                    else
                    {
                        // With no id in the query, the hidden field is used as is. It must already
                        // carry its own "?id=..." prefix, because it is appended directly to the
                        // page URL.
                        eid = hdEmpresa.Value;
                    }

                    // Passing false does not end the response, so the code below still runs for
                    // this request; the IsPostBack block returns early because the session is
                    // null.
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx" + eid), false);
                }

                // On postbacks the HyperLink text comes back from view state, so setting it once
                // on the first load is enough.
                if (!IsPostBack)
                {
                    if (vlobjSession == null)
                    {
                        return;
                    }

                    // Reading the indexer throws if the "UrlMelleTiaAdministrativo" key is
                    // missing; the outer catch then writes the message to hdMensajeError.
                    path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

                    lnkNombreUsuario.Text = vlobjSession.NombreUsuario;
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown; they are passed to the page through the hidden field as
                // "Error," followed by the message.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #endregion Eventos

        #region Metodos

        /// <summary>
        /// Clears the local session keys and then asks the remote session service to delete this
        /// user's session. The user id and code come from the session or, failing that, from the
        /// "RecordarUsr" cookie.
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                ObjSession vlobjSession = new ObjSession();
                try
                {
                    // The cast is wrapped because a non-ObjSession value under this key would
                    // otherwise abort the logout.
                    vlobjSession = (ObjSession)Session["Empleado"];
                }
                catch
                { }
                int vlintIDGimnasio = 0;
                if (vlobjSession != null)
                {
                    vlintIDGimnasio = vlobjSession.cdgimnasio;
                }                

                string pagina = "";

                //Accion para cerrar sesion
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;

                // The single '&' evaluates both null checks. The result is the same as '&&' here,
                // because neither side has side effects.
                if (Session["IdUsuario"] != null & Session["Codigo"] != null)
                {
                    wsMelleTiaSoapClient wsSiboar = new wsMelleTiaSoapClient();
                    // This throws if IdUsuario is not numeric. The outer catch then skips the
                    // abandon and the redirect below, leaving only the error message.
                    int vlintIdUsuario = int.Parse(Session["IdUsuario"].ToString());
                    // Together with the id, this code tells the service which stored session
                    // record to delete.
                    string vlstrCodigo = Session["Codigo"].ToString();

                    try
                    {
                        // A failure of the remote call only clears the local session; logout still
                        // carries on to the redirect.
                        wsSiboar.MetodosSession(
                                            "EliminarPorIdUsuarioconCodigo",
                                            vlintIdUsuario,
                                            (int)TiposUsuarios.Gym,
                                            0,
                                            DateTime.Now,
                                            vlstrCodigo,
                                            ""
                                            );
                    }
                    catch (Exception)
                    {
                        Session.Clear();
                        Session.Abandon();
                    }
                }
                else
                {
                    try
                    {
                        if (Request.Cookies["RecordarUsr"] != null)
                        {
                            wsMelleTiaSoapClient wsSiboar = new wsMelleTiaSoapClient();
                            // This throws if the cookie has no "idusuario" value or it is not
                            // numeric; the inner catch clears the session.
                            int vlintIdUsuario = int.Parse(Request.Cookies["RecordarUsr"]["idusuario"].Trim());
                            // A missing "codigo" value makes Trim throw on null; the catch around
                            // this block then clears and abandons the session.
                            string vlstrCodigo = Request.Cookies["RecordarUsr"]["codigo"].Trim();

                            try
                            {
                                wsSiboar.MetodosSession(
                                                    "EliminarPorIdUsuarioconCodigo",
                                                    vlintIdUsuario,
                                                    (int)TiposUsuarios.Gym,
                                                    0,
                                                    DateTime.Now,
                                                    vlstrCodigo,
                                                    ""
                                                    );
                            }
                            catch (Exception)
                            {
                                Session.Clear();
                                Session.Abandon();
                            }
                        }
                        else
                        {
                            Session.Clear();
                            Session.Abandon();
                        }
                    }
                    catch (Exception)
                    {
                        Session.Clear();
                        Session.Abandon();
                    }
                }

                // The session is always abandoned here, whatever path was taken above, so the next
                // request gets a new session.
                Session.Abandon();
                // Clear empties the collection at once, so the rest of Page_Load in this request
                // finds no employee and redirects. Abandon only takes effect when the request
                // completes.
                Session.Clear();

                pagina = ResolveUrl("~/Empleado/Principal/Default.aspx");
                // hdEmpresa.Value is appended directly, so it must hold the whole query string,
                // such as "?id=5".
                pagina += hdEmpresa.Value;
                Response.Redirect(pagina, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Sends the employee back to the branch selection page for the same gym.
        /// </summary>
        public void CambiarSede()
        {
            try
            {
                ObjSession vlobjSession = new ObjSession();
                vlobjSession = (ObjSession)Session["Empleado"];
                // If no employee is in session, this throws a NullReferenceException that the
                // catch turns into an error message.
                string consulta = "?id=" + vlobjSession.cdgimnasio;
                string pagina = "";

                pagina = ResolveUrl("~/Empleado/Principal/Default.aspx");
                // For gym 5 the redirect target is the resolved Default.aspx path followed by
                // "?id=5".
                pagina += consulta;

                Response.Redirect(pagina, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Public fields that are never filled by this class; cargarDiseño returns a new local
        /// object instead.
        /// </summary>
        public DiseñoGimnasio disenoGym = new DiseñoGimnasio();
        public List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();

        /// <summary>
        /// Theme values for one gym. The Serializable attribute lets instances go through binary
        /// serialization, as ViewState and out-of-process session storage require.
        /// </summary>
        [Serializable]
        public class DiseñoGimnasio
        {
            public int cdgimnasio { get; set; }
            public string url_imagen { get; set; }
            public string colorBarraSup { get; set; }
            public string colorTextoBarraSup { get; set; }
            public string colorBarraInf { get; set; }
            public string colorTextoBarraInf { get; set; }
            public string colorMenu { get; set; }
            public string colorTextoMenu { get; set; }
            public string colorBotones { get; set; }
            public string colorTextoBotones { get; set; }
            public string ddlTipoLetra { get; set; }
            public string colorLetra { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
        }

        /// <summary>
        /// Builds the theme from the gym record, filling each null column with a default. Here the
        /// defaults carry a leading '#', unlike the other master page's version. If GetGymById
        /// returns null, this throws.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {

            // The same gym id is passed both to the GimnasioBll constructor and to GetGymById.
            GimnasioBll objEmpleadoBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio vlobjUsuario = new gim_gimnasio();
            vlobjUsuario = objEmpleadoBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();
            DiseñoGimnasio disenoGym = new DiseñoGimnasio();

            disenoGym.cdgimnasio = cdgimnasio;

            // The background image has no default; without a stored value url_fondo stays null.
            if (vlobjUsuario.gim_imagen_fondo != null)
            {
                disenoGym.url_fondo = vlobjUsuario.gim_imagen_fondo;
            }

            if (vlobjUsuario.gim_posicion_imagen_fondo != null)
            {
                disenoGym.posicion_url_fondo = vlobjUsuario.gim_posicion_imagen_fondo;
            }
            else
            {
                // "mosaico" is the background position used when the gym has none stored.
                disenoGym.posicion_url_fondo = "mosaico";
            }

            // Each color falls back to a fixed hex value only when the column is null; an empty
            // string passes through unchanged.
            if (vlobjUsuario.gim_colorbarrasup != null)
            {
                disenoGym.colorBarraSup = vlobjUsuario.gim_colorbarrasup;
            }
            else
            {
                disenoGym.colorBarraSup = "#2196F3";
            }
            if (vlobjUsuario.gim_colortextobarrasup != null)
            {
                disenoGym.colorTextoBarraSup = vlobjUsuario.gim_colortextobarrasup;
            }
            else
            {
                disenoGym.colorTextoBarraSup = "#fff";
            }
            if (vlobjUsuario.gim_colorbarrainf != null)
            {
                disenoGym.colorBarraInf = vlobjUsuario.gim_colorbarrainf;
            }
            else
            {
                disenoGym.colorBarraInf = "#f5f5f5";
            }
            if (vlobjUsuario.gim_colortextobarrainf != null)
            {
                disenoGym.colorTextoBarraInf = vlobjUsuario.gim_colortextobarrainf;
            }
            else
            {
                disenoGym.colorTextoBarraInf = "#000000";
            }
            if (vlobjUsuario.gim_colormenu != null)
            {
                disenoGym.colorMenu = vlobjUsuario.gim_colormenu;
            }
            else
            {
                disenoGym.colorMenu = "#ddd";
            }
            if (vlobjUsuario.gim_colortextomenu != null)
            {
                disenoGym.colorTextoMenu = vlobjUsuario.gim_colortextomenu;
            }
            else
            {
                disenoGym.colorTextoMenu = "#444";
            }
            if (vlobjUsuario.gim_colorboton != null)
            {
                disenoGym.colorBotones = vlobjUsuario.gim_colorboton;

            }
            else
            {
                disenoGym.colorBotones = "#43A047";

            }
            if (vlobjUsuario.gim_colortextoboton != null)
            {
                disenoGym.colorTextoBotones = vlobjUsuario.gim_colortextoboton;

            }
            else
            {
                disenoGym.colorTextoBotones = "#FFF";
            }
            if (vlobjUsuario.gim_tipoletra != null)
            {
                disenoGym.ddlTipoLetra = vlobjUsuario.gim_tipoletra;
            }
            else
            {
                // The font choice is kept as a string; "0" is used when the gym has none stored.
                disenoGym.ddlTipoLetra = "0";
            }
            if (vlobjUsuario.gim_colorletra != null)
            {
                disenoGym.colorLetra = vlobjUsuario.gim_colorletra;
            }
            else
            {
                disenoGym.colorLetra = "#000000";
            }

            // The list is local and discarded; only the returned object is used.
            lstDisenoGym.Add(disenoGym);

            return disenoGym;
        }

        #endregion Metodos
    }
}
