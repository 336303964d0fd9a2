// using Solnotra.NorriVo.Clases;  (namespace not in the project; nothing here uses it)
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using static Solnotra.NorriVo.master_pages.Empleado_GymSoft2;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
using System.Data.SqlTypes;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado_GymSoftmodulo : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Filled in Page_PreRender with a complete &lt;style&gt; element, either gym-specific or
        /// the fixed default palette. It stays empty until then.
        /// </summary>
        public string StyleMenu = "";
        /// <summary>
        /// Set on the first, non-postback load from the NumeroCelularParaSoporte app setting. It
        /// stays empty when that setting is missing or blank, and on postbacks.
        /// </summary>
        public string numeroSoporte = "";
        /// <summary>
        /// These three hold the gym's replacement texts for system terms 1, 2 and 3 (IDTermino).
        /// Each stays empty when the term table has no matching row.
        /// </summary>
        public string pbStrgnNit = "";
        public string pbStrgnCortesia = "";
        public string pbStrgnSexo = "";

        /// <summary>
        /// Copied from the session's bitVersionLite only on a first load with a session. On
        /// postbacks it keeps its false default.
        /// </summary>
        public Boolean vgbitVersionLite = false;
        /// <summary>
        /// Client counts kept as strings. They keep "0" on postbacks or when the license block in
        /// Page_Load is not reached.
        /// </summary>
        public string MELLETIA_CantidadClientesActivos = "0";
        public string MELLETIA_CantidadClientesPermitidos = "0";
        /// <summary>
        /// End date formatted "yyyy/MM/dd". The '/' in that custom format is replaced by the
        /// current culture's date separator.
        /// </summary>
        public string MELLETIA_FECHA_FIN = "";
        /// <summary>
        /// Percentage taken from the app setting on first load. It becomes "0" when the setting is
        /// missing or empty.
        /// </summary>
        public string MELLETIA_PorcentajeVencimiento = "";
        /// <summary>
        /// Rebuilt on every request as "&lt;1-8&gt;.&lt;10000-99998&gt;", for example "3.48215".
        /// </summary>
        public string Vrs = "";
        
        /// <summary>
        /// Runs after Page_Load, so the query string is read again here rather than taken from
        /// session. With an id, the gym's stored design is loaded and each color is inserted into
        /// CSS classes and :root variables. Without one, a fixed palette is used.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Only the text before the first '?' of the id query value is parsed, so "12?x=1"
            // yields gym 12. A value that is not numeric makes Convert.ToInt32 throw before any
            // style is built.
            if (Request.QueryString["id"] != null)
            {
                DiseñoGimnasio disenoGym = new DiseñoGimnasio();
                // cargarDiseño redirects when the gym is not found. The redirect ends the request,
                // so the design is used only when a gym record exists.
                disenoGym = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));

                StringBuilder strEstilo = new StringBuilder();

                string strEstilos;

                // Every stored color is written after a literal '#', so design values must be bare
                // hex digits. For example, colorLetra "333333" becomes ".colorLetra{ color:#333333
                // !important;}". ddlTipoLetra is inserted verbatim into the font-family of the
                // .desingSwal rules, while .fontFamily and --font-family stay fixed at Roboto. The
                // :root custom properties map the gym's colors onto the shared --base-* variables.
                strEstilos = "<style type=\"text/css\" rel=\"stylesheet\">" +
                       ".colorLetra{ color:#" + disenoGym.colorLetra + " !important;}" +
                       ".backgroundColorBarraSuperior{ background-color:#" + disenoGym.colorBarraSup + " !important; }" +
                       ".colorBarraSuperior{color:#" + disenoGym.colorBarraSup + " !important;}" +
                       ".colorTextoBarraSuperior{color:#" + disenoGym.colorTextoBarraSup + " !important;}" +

                        ".backgroundColorBarraInferior{ background-color:#" + disenoGym.colorBarraInf + " !important; }" +
                       ".colorBarraInferior{color:#" + disenoGym.colorBarraInf + " !important;}" +
                       ".colorTextoBarraInferior{color:#" + disenoGym.colorTextoBarraInf + " !important;}" +

                       ".backgroundColorMenu{background-color: #" + disenoGym.colorMenu + " !important;}" +
                       ".colorTextoMenu{color:#" + disenoGym.colorTextoMenu + " !important;}" +

                       ".backgroundcolorColorBotones{background-color: #" + disenoGym.colorBotones + " !important;}" +
                       ".backgroundColorBotones{" +
                       "background: #" + disenoGym.colorBotones + " !important;" +
                       "}" +
                       ".colorColorBotones{color: #" + disenoGym.colorBotones + " !important;}" +
                       ".colorTextoBotones{ color:#" + disenoGym.colorTextoBotones + " !important; } " +
                        ".fontFamily" +
                       "{" +
                       "font-family:'Roboto' !important;" +
                       "} " +

                       ".inputAux:-webkit-autofill:focus { " +
                       "-webkit-box-shadow: 0 0 0 30px white inset;" +
                       " -webkit-text-fill-color:#" + disenoGym.colorLetra + " !important;" +
                       " } " +

                       ".inputAux:-webkit-autofill" +
                       " {" +
                       " -webkit-box-shadow: 0 0 0 30px white inset;" +
                       " -webkit-text-fill-color: #" + disenoGym.colorLetra + " !important;" +
                       " }" +
                       ".desingSwal .confirm" +
                       "{" +
                       " background-color: #" + disenoGym.colorBotones + " !important;" +
                       " background: #" + disenoGym.colorBotones + " !important;" +
                       " font-family:" + disenoGym.ddlTipoLetra + "!important;" +
                       "}" +
                       ".desingSwal"+
                       " {" +
                       " font-size:20px !important;" +
                       " font-family:" + disenoGym.ddlTipoLetra + " !important;" +
                       "}" +
                       ".desingSwal h2" +
                       " {" +
                       " font-size:20px !important;" +
                       "}" +
                    "div .dataTables_info{ color:#" + disenoGym.colorLetra + " !important;}" +
                    "a.paginate_button  { color:#" + disenoGym.colorLetra + " !important;}"+
                    "a.buttons-excel{background: #" + disenoGym.colorBotones + " !important; color:#" + disenoGym.colorTextoBotones + " !important; }" +
                    ".div-input-filter:before{color:#" + disenoGym.colorLetra + " !important;}" +
                    ":root {--base-color:#" + disenoGym.colorLetra + " !important;"+
                            "--base-blend-mode:multiply !important;"+
                            "--base-color-text-tittle:#" + disenoGym.colorTextoBarraSup + " !important;"+
                            "--base-color-text-grid:#" + disenoGym.colorLetra + " !important;"+
                            "--base-color-text-input:#" + disenoGym.colorLetra + " !important;"+ "/*#001b4a*/"+
                            "--base-color-label:#" + disenoGym.colorLetra + " !important;"+
                            "--base-color-button:#" + disenoGym.colorBotones + " !important;"+
                            "--base-color-grid:#" + disenoGym.colorBotones + " !important;"+
                            "--base-color-grid-texto:#" + disenoGym.colorTextoBotones + " !important;"+
                            "--base-color-tabs:#" + disenoGym.colorLetra + " !important;"+
                            "--base-color-modal:#" + disenoGym.colorLetra + " !important;"+
                            "--base-color-obligatory:#f35e5e !important;"+
                            "--base-color-error:red !important;"+

                            "--base-login:#" + disenoGym.colorBotones + "!important;"+

                            "--base-bgmenu-texto:#" + disenoGym.colorTextoMenu + "!important;"+
                            "--base-bgmenu-texto-sup:#" + disenoGym.colorTextoBarraSup + "!important;"+
                            "--base-bgmenu-superior:#" + disenoGym.colorBarraSup + "!important;"+
                            "--base-bgmenu:#" + disenoGym.colorMenu + "!important;"+
                            "--base-bgmenu-gyminfo:#" + disenoGym.colorBarraInf + "!important;"+
                            "--base-bgmenu-gyminfo-color:#" + disenoGym.colorTextoBarraInf + " !important;"+
                            "--base-bgmenu-hamburg:#" + disenoGym.colorTextoBarraSup + "!important;"+
                            "--base-bgmenu-items:#" + disenoGym.colorMenu + " !important;"+
                            "--base-bgmenu-items-icon:#" + disenoGym.colorIconosMenu + " !important;"+
                            "--base-bgmenu-items-text:#" + disenoGym.colorTextoMenu + " !important;"+
                            "--base-bgmenu-items-selected:#" + disenoGym.colorBarraInf + " !important;"+
                            "--base-bgmenu-items-selected-color:#" + disenoGym.colorLetra + " !important;"+

                            "--base-bgmenu-subitems:#F7F7F7 !important;"+
                            "--base-bgmenu-subitems-text:#" + disenoGym.colorLetra + " !important;"+
                            "--base-bgmenu-subitems-selected:#" + disenoGym.colorMenu + " !important;"+
                            "--base-bgmenu-subitems-selected-text:#FFFFFF !important;"+
                            

                            "--font-family:'Roboto' !important;}</style>";

                // Only this string is kept; the markup reads it through the public field.
                this.StyleMenu = strEstilos;
            }
            else
            {
                string strEstilos;

                // The fallback palette depends on no session or database value, so pages opened
                // without an id still get every --base-* variable defined.
                strEstilos = "<style type=\"text/css\" rel=\"stylesheet\">" +
                        ":root { " +
                            "--base-color:#105088 !important;" +
                            "--base-blend-mode:multiply;" +
                            "--base-color-text-tittle:#105088;" +
                            "--base-color-text-grid:#001b4a;" +
                            "--base-color-text-input:#001b4a;" + "/*#001b4a*/" +
                            "--base-color-label:#105088;" +
                            "--base-color-button:#105088;" +
                            "--base-color-grid:#105088;" +
                            "--base-color-tabs:#105088;" +
                            "--base-color-modal:#105088;" +
                            "--base-color-obligatory:#f35e5e;" +
                            "--base-color-error:red;" +

                            "--base-login:#105088;" +

                            "--base-bgmenu-texto:#105088 !important;" +
                            "--base-bgmenu-texto-sup:#black!important;" +
                            "--base-bgmenu-superior:#105088 !important;" +
                            "--base-bgmenu:#105088;" +
                            "--base-bgmenu-gyminfo:#105088;" +
                            "--base-bgmenu-gyminfo-color:white;" +
                            "--base-bgmenu-hamburg:#105088;" +
                            "--base-bgmenu-items:#105088;" +
                            "--base-bgmenu-items-icon:white;" +
                            "--base-bgmenu-items-text:white;" +
                            "--base-bgmenu-items-selected:#083e6f;" +
                            "--base-bgmenu-subitems:#f7f7f7;" +
                            "--base-bgmenu-subitems-text:black;" +
                            "--base-bgmenu-subitems-selected:#dddddd;" +
                            "--base-bgmenu-subitems-selected-text:#083e6f;" +
                            "--font-family:'Roboto'!important;}</style>";

                this.StyleMenu = strEstilos;
            }
        }

        /// <summary>
        /// The order of work is: a fresh Vrs value, then the logout check, then the initial session
        /// and license load, which runs only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Random.Next excludes the upper bound, so the first part ranges 1 to 8 and the second
            // 10000 to 99998.
            Random rnd = new Random();
            int month = rnd.Next(1, 9);
            Vrs = month.ToString();
            rnd = new Random();
            month = rnd.Next(10000, 99999);
            Vrs = Vrs+"."+month.ToString();
        
            #region Cerrar sesion

            // Asking for a postback reference makes ASP.NET emit the client __doPostBack function.
            // Client script can then post back with __EVENTTARGET "CerrarSession".
            string eventArg = Page.ClientScript.GetPostBackEventReference(this,
               string.Empty);
            // This check runs on every request, postbacks included. CerrarSession redirects
            // without ending the response, so the rest of Page_Load still runs afterwards. On a
            // postback the Inicio block is skipped.
            if (Request.Params["__EVENTTARGET"] == "CerrarSession")
            {
                CerrarSession();
            }

            #endregion Cerrar sesion

            #region Inicio

            if (!IsPostBack)
            {
                // Convert.ToInt32 of a null string returns 0, so a missing id sends the redirect
                // below with id=0.
                int idAuxiliado = Convert.ToInt32(Request.QueryString["id"]);

                //si no hay el objetoSession del usuario, envio a la pagina inicial
                ObjSession vlobjSession = new ObjSession();
                vlobjSession = (ObjSession)Session["Empleado"];
                // Without an employee session the user goes back to the employee start page for
                // the same id. Passing false keeps the request alive, and the return stops the
                // rest of the setup.
                if (vlobjSession == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx?id=" + idAuxiliado), false);

                    return;
                }

                if (vlobjSession != null)
                {
                    //getTerminoSistema
                    TerminosSistemaBll objTermino = new TerminosSistemaBll(vlobjSession.cdgimnasio);
                    DataTable dt = new DataTable("XD");
                    // Setting DefaultView.RowFilter replaces the previous filter, so each of the
                    // three lookups sees only its own IDTermino. When a term has several rows,
                    // only the first row's Descripcion is used.
                    dt = objTermino.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", vlobjSession.cdgimnasio, 0, "");

                    if (dt != null)
                    {

                        dt.DefaultView.RowFilter = "IDTermino = 1";
                        if (dt.DefaultView.Count > 0)
                        {
                            pbStrgnNit = dt.DefaultView[0]["Descripcion"].ToString();
                        }
                        dt.DefaultView.RowFilter = "IDTermino = 2";
                        if (dt.DefaultView.Count > 0)
                        {
                            pbStrgnCortesia = dt.DefaultView[0]["Descripcion"].ToString();
                        }

                        dt.DefaultView.RowFilter = "IDTermino = 3";
                        if (dt.DefaultView.Count > 0)
                        {
                            pbStrgnSexo = dt.DefaultView[0]["Descripcion"].ToString();
                        }
                    }

                    // A missing or empty setting gives 0. Any other value goes through
                    // Convert.ToInt32, which throws on non-numeric text.
                    int intPorcentajeClientesDisponiblesAumentoLicencia = ConfigurationSettings.AppSettings["intPorcentaje_de_Clientes_Vigentes_disponibles_para_Aumento_de_licencia"] == null ? 0 : (ConfigurationSettings.AppSettings["intPorcentaje_de_Clientes_Vigentes_disponibles_para_Aumento_de_licencia"].ToString()==""? 0 : Convert.ToInt32(ConfigurationSettings.AppSettings["intPorcentaje_de_Clientes_Vigentes_disponibles_para_Aumento_de_licencia"].ToString()));
                    numeroSoporte = ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"] == null ? "" : (ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"].ToString() == "" ? "" : ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"].ToString());

                    vgbitVersionLite = vlobjSession.bitVersionLite;

                    #region PlanMembresiaEmpresaSucursal Front

                    // These two numbers are the allowed and currently active client counts for the
                    // session's branch. Each falls back to 0.
                    int intVlr_CantLicenciasPermitido = 0;
                    int intVlr_CantLicenciasActivosPantalla = 0;
                    DataTable dt2 = new DataTable("XD");


                    // The plan service returns the company's current plan rows. The loop looks for
                    // the row whose intCodigo_S equals the session's IdSucursal and takes its
                    // intMaximoClientesActivos_S. For example, rows (1, 50) and (2, 80) with
                    // IdSucursal 2 give 0 after the first row and 80 at the second, then the loop
                    // breaks. When no row matches, the result is 0.
                    using (wsMelleTia.wsMelleTiaSoapClient wsSiboar = new wsMelleTia.wsMelleTiaSoapClient())
                    {
                        // The using disposes the returned table when the block ends. Only the
                        // extracted integers are used after that.
                        using (dt2 = wsSiboar.PlanEmpresaVigente("", vlobjSession.MELLETIA_EMPRESA))
                        {
                            if (dt2.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt2.Rows.Count; i++)
                                {
                                    if (Convert.ToInt32(dt2.Rows[i]["intCodigo_S"].ToString()) == vlobjSession.IdSucursal)
                                    {
                                        intVlr_CantLicenciasPermitido = Convert.ToInt32(dt2.Rows[i]["intMaximoClientesActivos_S"].ToString());
                                        break;
                                    }
                                    else
                                    {
                                        intVlr_CantLicenciasPermitido = 00;
                                    }
                                }
                            }
                            else
                            {
                                intVlr_CantLicenciasPermitido = 00;
                            }

                            DataTable dt3 = new DataTable("X");
                            // Each row from the stored procedure counts as one active client. Zero
                            // rows gives 0.
                            dt3 = ConsultaClienteVigentes(vlobjSession.cdgimnasio, vlobjSession.IdSucursal);
                            if (dt3.Rows.Count > 0)
                            {
                                intVlr_CantLicenciasActivosPantalla = dt3.Rows.Count;
                            }
                            else
                            {
                                intVlr_CantLicenciasActivosPantalla = 00;
                            }
                        }
                    }

                    // Published as strings in the public fields, together with the session's plan
                    // end date and the configured percentage.
                    MELLETIA_CantidadClientesActivos = intVlr_CantLicenciasActivosPantalla.ToString();
                    MELLETIA_CantidadClientesPermitidos = intVlr_CantLicenciasPermitido.ToString() ;
                    MELLETIA_FECHA_FIN = vlobjSession.MELLETIA_FECHA_FIN.ToString("yyyy/MM/dd");
                    MELLETIA_PorcentajeVencimiento = intPorcentajeClientesDisponiblesAumentoLicencia.ToString();

                    #endregion PlanMembresiaEmpresaSucursal Front

                }
            }

            #endregion Inicio
        }

       //--- metodo que me consulta los clientes vigentes de gymfront
        public DataTable ConsultaClienteVigentes(int cdgimnasio,int intsucursal)
        {
            // The gym's connection string comes from a data context built for cdgimnasio. The
            // query itself runs on a separate SqlConnection against spClientesconPlanesActivos,
            // with the gym and branch as parameters. CommandTimeout 0 lets the procedure run
            // without a time limit.
            using (AbstractEntityDataContext vldtEmpresa = new AbstractEntityDataContext(cdgimnasio))
            {
                string strCnnGimnasio = vldtEmpresa.Connection.ConnectionString;

                using (SqlConnection Consulta = new SqlConnection(strCnnGimnasio))
                {
                    using (SqlCommand vlocmdSelectCommand = new SqlCommand("[spClientesconPlanesActivos]", Consulta))
                    {
                        vlocmdSelectCommand.CommandType = CommandType.StoredProcedure;
                        vlocmdSelectCommand.CommandTimeout = 0;
                        vlocmdSelectCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        vlocmdSelectCommand.Parameters.AddWithValue("@intsucursal", intsucursal);

                        DataTable dtbl = new DataTable("XD");
                        
                            // SqlDataAdapter.Fill opens the closed connection itself and closes it
                            // again afterwards. The table is therefore filled without an explicit
                            // Open.
                            SqlDataAdapter vlsdaSelectAdapter = new SqlDataAdapter(vlocmdSelectCommand);
                            vlsdaSelectAdapter.Fill(dtbl);

                            Consulta.Close();
                            vlocmdSelectCommand.Dispose();
                            Consulta.Dispose();
                          if (dtbl != null)
                        { return dtbl; }
                          else
                        { return new DataTable(); }
                    }
                }
            }

        }

        /// <summary>
        /// The gym id and the query id are read before the session is cleared, because the session
        /// values are gone afterwards. The user is then sent to the employee start page for the
        /// same gym.
        /// </summary>
        public void CerrarSession()
        {
            ObjSession vlobjSession = new ObjSession();
            string pagina2 = "";
            // pagina2 is the raw id query value, or "0" when there is none.
            pagina2 = Request.QueryString["id"] == null ? "0" : Request.QueryString["id"].ToString();

            try
            {
                // A failed cast is swallowed. vlobjSession then keeps the new empty ObjSession,
                // and vlintIDGimnasio takes its cdgimnasio.
                vlobjSession = (ObjSession)Session["Empleado"];
            }
            catch { }
            int vlintIDGimnasio = 0;
            if (vlobjSession != null)
            {
                vlintIDGimnasio = vlobjSession.cdgimnasio;
            }

            #region accion para cerrar sesion

            // Each known key is cleared before Abandon. Abandon ends the session only after this
            // request, whereas these assignments and Clear take effect at once for the rest of the
            // request.
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Channel"] = null;
            Session["Plan_Seleccionado"] = null;

            Session.Abandon();
            Session.Clear();

            string pagina = ResolveUrl("~/Empleado/Principal/Default.aspx");

            // For a request with ?id=15 the target is ".../Default.aspx?id=15"; with no id it is
            // "?id=0".
            pagina = pagina + "?id=" + (pagina2==null? vlintIDGimnasio.ToString() : pagina2);

            // Passing false does not end the response. Control returns to Page_Load, which
            // continues past the logout check.
            Response.Redirect(pagina, false);
            #endregion accion para cerrar sesion
        }

        /// <summary>
        /// The gym record is loaded through GimnasioBll. When none is found, the user is
        /// redirected. Otherwise each stored design value is copied, with a fixed fallback wherever
        /// the column is null.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {

            GimnasioBll objEmpleadoBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio vlobjUsuario = new gim_gimnasio();
            vlobjUsuario = objEmpleadoBll.GetGymById(cdgimnasio);

            List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();
            DiseñoGimnasio disenoGym = new DiseñoGimnasio();

            if (vlobjUsuario == null)
            {
                string path = System.Web.HttpContext.Current.Request.Url.AbsolutePath;

                // Matching is case-insensitive on the request path. On the employee start page the
                // redirect goes back to that page with err=1; on any other page it goes to the
                // client login page.
                if (!(path.ToLower().IndexOf("empleado/principal/default.aspx") < 0))
                {
                    // With true, Response.Redirect ends the current request, so the null return
                    // below is not normally reached by callers such as Page_PreRender.
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"), true);

                }
                else
                {
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                }

                return null;
            }
            else
            {
                disenoGym.cdgimnasio = cdgimnasio;

                if (vlobjUsuario.gim_imagen_fondo != null)
                {
                    // When no background image is stored, url_fondo is left unset (null) rather
                    // than given a fallback.
                    disenoGym.url_fondo = "/images/Gimnasios/" + vlobjUsuario.gim_imagen_fondo;
                }

                if (vlobjUsuario.gim_posicion_imagen_fondo != null)
                {
                    disenoGym.posicion_url_fondo = vlobjUsuario.gim_posicion_imagen_fondo;
                }
                else
                {
                    disenoGym.posicion_url_fondo = "mosaico";
                }

                if (vlobjUsuario.gim_colorbarrasup != null)
                {
                    // The comparison is an exact string match. Only the stored value "000000" is
                    // swapped for "191919"; other spellings pass through unchanged.
                    if (vlobjUsuario.gim_colorbarrasup == "000000")
                    {
                        disenoGym.colorBarraSup = "191919";
                    }
                    else
                    {
                        disenoGym.colorBarraSup = vlobjUsuario.gim_colorbarrasup;
                    }
                }
                else
                {
                    disenoGym.colorBarraSup = "2196F3";
                }
                if (vlobjUsuario.gim_colortextobarrasup != null)
                {
                    disenoGym.colorTextoBarraSup = vlobjUsuario.gim_colortextobarrasup;
                }
                else
                {
                    // Fallbacks may be three-digit hex such as "fff". The CSS still accepts them
                    // because '#' is prepended later.
                    disenoGym.colorTextoBarraSup = "fff";
                }
                if (vlobjUsuario.gim_colorbarrainf != null)
                {
                    disenoGym.colorBarraInf = vlobjUsuario.gim_colorbarrainf;
                }
                else
                {
                    disenoGym.colorBarraInf = "f5f5f5";
                }
                if (vlobjUsuario.gim_colortextobarrainf != null)
                {
                    disenoGym.colorTextoBarraInf = vlobjUsuario.gim_colortextobarrainf;
                }
                else
                {
                    disenoGym.colorTextoBarraInf = "000000";
                }
                if (vlobjUsuario.gim_colormenu != null)
                {
                    disenoGym.colorMenu = vlobjUsuario.gim_colormenu;
                }
                else
                {
                    disenoGym.colorMenu = "ddd";
                }
                if (vlobjUsuario.gim_colortextomenu != null)
                {
                    disenoGym.colorTextoMenu = vlobjUsuario.gim_colortextomenu;
                }
                else
                {
                    disenoGym.colorTextoMenu = "444";
                }
                if (vlobjUsuario.gim_colorboton != null)
                {
                    disenoGym.colorBotones = vlobjUsuario.gim_colorboton;

                }
                else
                {
                    disenoGym.colorBotones = "43A047";

                }
                if (vlobjUsuario.gim_colortextoboton != null)
                {
                    disenoGym.colorTextoBotones = vlobjUsuario.gim_colortextoboton;

                }
                else
                {
                    disenoGym.colorTextoBotones = "FFF";
                }
                if (vlobjUsuario.gim_tipoletra != null)
                {
                    disenoGym.ddlTipoLetra = vlobjUsuario.gim_tipoletra;
                }
                else
                {
                    // A null font setting becomes "0". This value ends up verbatim in the
                    // .desingSwal font-family declarations.
                    disenoGym.ddlTipoLetra = "0";
                }
                if (vlobjUsuario.gim_colorletra != null)
                {
                    disenoGym.colorLetra = vlobjUsuario.gim_colorletra;
                }
                else
                {
                    disenoGym.colorLetra = "000000";
                }

                if (vlobjUsuario.gim_coloriconomenu != null)
                {
                    disenoGym.colorIconosMenu = vlobjUsuario.gim_coloriconomenu;
                }
                else
                {
                    disenoGym.colorIconosMenu = "000000";
                }

                if (vlobjUsuario.url_imagen != null)
                {
                    // Stored image names are relative to /images/Gimnasios/. A gym without a logo
                    // gets the shared noPhoto image.
                    disenoGym.urlLogo = "/images/Gimnasios/" + vlobjUsuario.url_imagen;
                }
                else
                {
                    disenoGym.urlLogo = "/images/Maquinas/noPhoto.jpg";
                }


                lstDisenoGym.Add(disenoGym);
                return disenoGym;
            }

        }

        /// <summary>
        /// Carries one gym's design from cargarDiseño to Page_PreRender. Color and font properties
        /// hold bare values without '#', and cargarDiseño never leaves them null. url_fondo may be
        /// null, and url_imagen is not filled by cargarDiseño.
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
            public string colorIconosMenu { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
            public string urlLogo { get; set; }
        }
    }
}
