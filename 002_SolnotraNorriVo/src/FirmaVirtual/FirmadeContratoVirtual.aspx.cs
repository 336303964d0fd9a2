/*
 * Serves a virtual contract-signing page. Page_Load builds a CSS block from a gym's stored
 * colours, or uses a fixed default palette when no id is given, and keeps it in the static
 * inputStyle. consultarContratosPendientesCliente looks up the client, decides by age whether a
 * guardian is involved, and collects every active contract type still unsigned, each filled in by
 * DetalleContrato. The client posts that same object back with base64 signatures to
 * GuardarFirmaContrato, which decodes them through Base64ToImage and inserts one signed-contract
 * row per contract and plan. The two calls share no server state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using global::NorriVo.Core.BLL;
using System.Web.Security;
using System.Data;

namespace Solnotra.NorriVo.FirmaVirtual
{
    public partial class FirmadeContratoVirtual : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so a single value is shared by every instance of the page; each Page_Load
        /// overwrites it at its end with either the themed or the default style block.
        /// </summary>
        public static string inputStyle = "";
        /// <summary>
        /// Design values for one gym as filled by cargarDiseño; colour properties hold hex digits
        /// without a leading '#', because Page_Load writes '#' in front of each one when building
        /// the stylesheet.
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

            /// <summary>
            /// Either a path under /images/Gimnasios/ or the fixed placeholder image, so it is
            /// never null once cargarDiseño has filled it.
            /// </summary>
            public string urlLogo { get; set; }
        }

        /// <summary>
        /// Round-trip object of the signing flow: consultarContratosPendientesCliente returns it
        /// and GuardarFirmaContrato receives it back, so every value the save needs, including both
        /// signatures, must be present in what is posted.
        /// </summary>
        public class consultarContratosCliente
        {
            public string identificacionCliente { get; set; }
            public string nombreCliente { get; set; }
            public string numeroContratoCliente { get; set; }
            public string numeroPlanCliente { get; set; }
            /// <summary>
            /// Expected to hold base64 image text with a 22-character prefix that Base64ToImage
            /// strips before decoding; a value too short to strip or not valid base64 is saved as
            /// null.
            /// </summary>
            public string firmaCliente { get; set; } = "";
            public string firmaAcudiente { get; set; } = "";
            public string nombreAcudiente { get; set; } = "";
            public string identificacionAcudiente { get; set; } = "";
            /// <summary>
            /// Age threshold read from the gym configuration; it is 0 when the configuration leaves
            /// it unset, and then every client counts as of age.
            /// </summary>
            public int aniosMayoriaEdad { get; set; }
            public bool esMayorEdad { get; set; }
            /// <summary>
            /// Gym setting; guardian signature, name and identification are saved only when this is
            /// true and esMayorEdad is false.
            /// </summary>
            public bool necesitaFirmaAcudiente { get; set; }

            public int cdgimnasio { get; set; }
            /// <summary>
            /// Holds only contracts with non-blank text, in the order of the gym's active contract
            /// types.
            /// </summary>
            public List<listaContratos> lstContratos { get; set; }
        }
        /// <summary>
        /// One contract awaiting signature as built by DetalleContrato; an instance whose
        /// cont_texto is still null marks a contract that was skipped.
        /// </summary>
        public class listaContratos
        {
            public int cont_codigo { get; set; }
            public string cont_texto { get; set; }
            /// <summary>
            /// Base64 text of the stored responsible-party signature bytes, or an empty string when
            /// the contract has no stored signature.
            /// </summary>
            public string cont_firma_responsable { get; set; }
            public bool updateSave { get; set; }

            public int int_fkTipoContrato { get; set; }

            public string cuestionario { get; set; }

            /// <summary>
            /// The gym contract code passed to DetalleContrato; GuardarFirmaContrato uses it again
            /// both to query the plans needing a signature and to load the contract configuration.
            /// </summary>
            public int tipocontrato { get; set; }
        }
        /// <summary>
        /// Chooses the themed stylesheet when the id query value is present and non-empty, and the
        /// fixed default otherwise, then stores the chosen markup in inputStyle.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string input = "";
            if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
            {
                DiseñoGimnasio lstDiseño = new DiseñoGimnasio();
                // Only the text before the first '?' is parsed as the gym code, so an id of 12?x
                // still reads gym 12; a non-numeric value makes Convert.ToInt32 throw. An unknown
                // gym makes cargarDiseño redirect and end the response before the result is used.
                lstDiseño = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));
                StringBuilder jsonFilter = new StringBuilder();
                // Each rule concatenates '#' with a stored value, so a top bar stored as 000000
                // becomes background-color:#191919 after cargarDiseño's substitution; ddlTipoLetra
                // goes into font-family as it is, without '#'.
                input = "<style type=\"text/css\" rel=\"stylesheet\">" +
                    ".colorLetra{ color:#" + lstDiseño.colorLetra + " !important;}" +
                    ".backgroundColorBarraSuperior{ background-color:#" + lstDiseño.colorBarraSup + " !important; }" +
                    ".colorBarraSuperior{color:#" + lstDiseño.colorBarraSup + " !important;}" +
                    ".colorTextoBarraSuperior{color:#" + lstDiseño.colorTextoBarraSup + " !important;}" +
                    ".backgroundColorBarraInferior{ background-color:#" + lstDiseño.colorBarraInf + " !important; }" +
                    ".colorBarraInferior{color:#" + lstDiseño.colorBarraInf + " !important;}" +
                    ".colorTextoBarraInferior{color:#" + lstDiseño.colorTextoBarraInf + " !important;}" +
                    ".backgroundColorMenu{background-color: #" + lstDiseño.colorMenu + " !important;}" +
                    ".colorTextoMenu{color:#" + lstDiseño.colorTextoMenu + " !important;}" +
                    ".backgroundcolorColorBotones{background-color: #" + lstDiseño.colorBotones + " !important;}" +
                    ".backgroundColorBotones{background: #" + lstDiseño.colorBotones + " !important;}" +
                    ".colorColorBotones{color: #" + lstDiseño.colorBotones + " !important;}" +
                    ".colorTextoBotones{ color:#" + lstDiseño.colorTextoBotones + " !important; } " +
                    ".fontFamily{font-family:" + lstDiseño.ddlTipoLetra + "!important;} " +
                ".inputAux:-webkit-autofill:focus { -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color:#" + lstDiseño.colorLetra + " !important; } " +
                ".inputAux:-webkit-autofill { -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color: #" + lstDiseño.colorLetra + " !important; }" +
                ".desingSwal .confirm{ background-color: #" + lstDiseño.colorBotones + " !important; background: #" + lstDiseño.colorBotones + " !important; font-family:" + lstDiseño.ddlTipoLetra + "!important;}" +
                ".desingSwal { font-size:20px !important; font-family:" + lstDiseño.ddlTipoLetra + " !important;}" +
                ".desingSwal h2 { font-size:20px !important;}" +
                "div .dataTables_info{ color:#" + lstDiseño.colorLetra + " !important;}" +
                "a.paginate_button  { color:#" + lstDiseño.colorLetra + " !important;}" +
                "a.buttons-excel{background: #" + lstDiseño.colorBotones + " !important; color:#" + lstDiseño.colorTextoBotones + " !important; }" +
                ".div-input-filter:before{color:#" + lstDiseño.colorLetra + " !important;}" +
                #region Custom css
                ":root {" +
                    "--base-color:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-blend-mode:multiply !important;" +
                    "--base-color-text-tittle:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-color-text-grid:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-color-text-input:#" + lstDiseño.colorLetra + " !important;/*#001b4a*/" +
                    "--base-color-label:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-color-button:#" + lstDiseño.colorBotones + " !important;" +
                    "--base-color-grid:#" + lstDiseño.colorBarraSup + " !important;" +
                    "--base-color-tabs:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-color-modal:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-color-obligatory:#f35e5e !important;" +
                    "--base-color-error:red !important;" +
                    "--base-login:#" + lstDiseño.colorBotones + "!important;" +

                    "--base-bgmenu:#" + lstDiseño.colorBarraSup + "!important;" +

                    "--base-bgmenu-gyminfo:#" + lstDiseño.colorBarraInf + "!important;" +
                    "--base-bgmenu-gyminfo-color:#" + lstDiseño.colorMenu + " !important;" +
                    "--base-bgmenu-hamburg:#" + lstDiseño.colorBarraSup + "!important;" +
                    "--base-bgmenu-items:#" + lstDiseño.colorMenu + " !important;" +
                    "--base-bgmenu-items-icon:#" + lstDiseño.colorIconosMenu + " !important;" +
                    "--base-bgmenu-items-text:#" + lstDiseño.colorBarraInf + " !important;" +
                    "--base-bgmenu-items-selected:#" + lstDiseño.colorBarraInf + " !important;" +
                    "--base-bgmenu-items-selected-color:#" + lstDiseño.colorLetra + " !important;" +
                    "--base-bgmenu-subitems:#" + lstDiseño.colorMenu + " !important;" +
                    "--base-bgmenu-subitems-text:#" + lstDiseño.colorBarraInf + " !important;" +
                    "--base-bgmenu-subitems-selected:#" + lstDiseño.colorBarraInf + " !important;" +
                    "--base-bgmenu-subitems-selected-text:#" + lstDiseño.colorLetra + " !important;" +
                    "--font-family:'Roboto' !important;" +
                "}" +
            #endregion
                "</style>";
                System.Web.UI.LiteralControl ctrlItem = new System.Web.UI.LiteralControl();
                ctrlItem.Text = input;

                

            }
            else
            {
                // Fallback palette with literal colours, used when no gym id is supplied; it
                // defines only the :root variables and none of the utility classes written in the
                // themed branch.
                input = "<style type=\"text/css\" rel=\"stylesheet\">" +
                    ":root { --base-color:#105088 !important;" +
                    "--base-blend-mode:multiply;" +
                    "--base-color-text-tittle:#105088;" +
                    "--base-color-text-grid:#001b4a;" +
                    "--base-color-text-input:#001b4a;/*#001b4a*/" +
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
                    "--font-family:'Roboto'!important;" +
                "}" +
                "</style>";

                System.Web.UI.LiteralControl ctrlItem = new System.Web.UI.LiteralControl();
                ctrlItem.Text = input;

            }
            // Reached in both branches, so inputStyle always ends the request holding one complete
            // style element.
            inputStyle = input;
        }
        /// <summary>
        /// Maps each design column of the gym record to DiseñoGimnasio and substitutes a fixed
        /// default for every null column, so Page_Load never concatenates a null colour into the
        /// CSS.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {

            global::NorriVo.Core.BLL.GimnasioBll gimnasioBLL = new global::NorriVo.Core.BLL.GimnasioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio gim = new global::NorriVo.Core.DAL.gim_gimnasio();
            gim = gimnasioBLL.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> lstDiseño = new List<DiseñoGimnasio>();
            DiseñoGimnasio objInfo = new DiseñoGimnasio();
            if (gim is null)
            {
                // An unknown gym sends the employee default page back to itself with err=1 and any
                // other page to the client login page; Response.Redirect with true ends the
                // response, so the return below is not reached in a normal request.
                string str1 = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                if (str1.ToLower().IndexOf("empleado/principal/default.aspx") >= 0)
                    Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"), true);
                else
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                return null;
            }
            else
            {
                objInfo.cdgimnasio = cdgimnasio;
                // A null background image leaves url_fondo null, while the position still falls
                // back to mosaico.
                if (!(gim.gim_imagen_fondo is null))
                    objInfo.url_fondo = "/images/Gimnasios/" + gim.gim_imagen_fondo;
                if (!(gim.gim_posicion_imagen_fondo is null))
                    objInfo.posicion_url_fondo = gim.gim_posicion_imagen_fondo;
                else
                    objInfo.posicion_url_fondo = "mosaico";

                if (!(gim.gim_colorbarrasup is null))
                {
                    // Only the exact string 000000 is swapped for 191919; other spellings of
                    // black, such as 000, pass through unchanged.
                    if (gim.gim_colorbarrasup == "000000")
                    {
                        objInfo.colorBarraSup = "191919";
                    }
                    else
                    {
                        objInfo.colorBarraSup = gim.gim_colorbarrasup;
                    }
                }
                else
                    objInfo.colorBarraSup = "2196F3";

                if (!(gim.gim_colortextobarrasup is null))
                    objInfo.colorTextoBarraSup = gim.gim_colortextobarrasup;
                else
                    objInfo.colorTextoBarraSup = "fff";

                if (!(gim.gim_colorbarrainf is null))
                    objInfo.colorBarraInf = gim.gim_colorbarrainf;
                else
                    objInfo.colorBarraInf = "f5f5f5";

                if (!(gim.gim_colortextobarrainf is null))
                    objInfo.colorTextoBarraInf = gim.gim_colortextobarrainf;
                else
                    objInfo.colorTextoBarraInf = "000000";

                if (!(gim.gim_colormenu is null))
                    objInfo.colorMenu = gim.gim_colormenu;
                else
                    objInfo.colorMenu = "ddd";

                if (!(gim.gim_colortextomenu is null))
                    objInfo.colorTextoMenu = gim.gim_colortextomenu;
                else
                    objInfo.colorTextoMenu = "444";

                if (!(gim.gim_colorboton is null))
                    objInfo.colorBotones = gim.gim_colorboton;
                else
                    objInfo.colorBotones = "43A047";

                if (!(gim.gim_colortextoboton is null))
                    objInfo.colorTextoBotones = gim.gim_colortextoboton;
                else
                    objInfo.colorTextoBotones = "FFF";

                // The default 0 is written straight into the CSS, giving font-family:0.
                if (!(gim.gim_tipoletra is null))
                    objInfo.ddlTipoLetra = gim.gim_tipoletra;
                else
                    objInfo.ddlTipoLetra = "0";

                if (!(gim.gim_colorletra is null))
                    objInfo.colorLetra = gim.gim_colorletra;
                else
                    objInfo.colorLetra = "000000";

                if (!(gim.gim_coloriconomenu is null))
                    objInfo.colorIconosMenu = gim.gim_coloriconomenu;
                else
                    objInfo.colorIconosMenu = "000000";

                if (!(gim.url_imagen is null))
                    objInfo.urlLogo = "/images/Gimnasios/" + gim.url_imagen;
                else
                    objInfo.urlLogo = "/images/Maquinas/noPhoto.jpg";


                lstDiseño.Add(objInfo);
                return objInfo;
            }
        }

        /// <summary>
        /// Static page method: returns null when no client matches the identification in idgym, and
        /// throws when the gym has no active contract types. The client's own gym code from the
        /// lookup, not idgym, is used for the plan, configuration and contract-detail queries,
        /// while the active contract types are read with idgym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static consultarContratosCliente consultarContratosPendientesCliente(string identificacionCliente, int idgym)
        {
            try
            {
                FirmadeContratoVirtualBLL firmadeContratoVirtualBLL = new FirmadeContratoVirtualBLL();

                consultarContratosCliente objContratos = new consultarContratosCliente();
                var configBll = new ConfiguracionBll();
                DataTable dtclient = new DataTable();
                dtclient = firmadeContratoVirtualBLL.consultarInformacionClientePorIdentificacion(identificacionCliente, idgym);
                if (dtclient.Rows.Count > 0)
                {
                    objContratos.identificacionCliente = dtclient.Rows[0]["cli_identifi"].ToString();
                    // Name parts are joined with single spaces and then trimmed, so a missing
                    // second surname leaves no trailing space.
                    objContratos.nombreCliente = (dtclient.Rows[0]["cli_nombres"].ToString() + " " + dtclient.Rows[0]["cli_primer_apellido"].ToString() + " " + dtclient.Rows[0]["cli_segundo_apellido"].ToString()).Trim();
                    objContratos.cdgimnasio = Convert.ToInt32(dtclient.Rows[0]["cdgimnasio"]);
                    global::NorriVo.Core.BLL.ContratoFirmaBll bLLContratoFirma = new global::NorriVo.Core.BLL.ContratoFirmaBll();
                    DataTable dtContratofirmado = new DataTable("tblResultado");
                    // Contract type 0 is passed here; only the first returned row's plan number is
                    // kept, and no row leaves the plan number empty.
                    dtContratofirmado = bLLContratoFirma.ConsultaSp("VALIDARREQUIEREFIRMA", identificacionCliente, 0, objContratos.cdgimnasio);
                    if (dtContratofirmado.Rows.Count > 0)
                    {
                        objContratos.numeroPlanCliente = dtContratofirmado.Rows[0]["plusu_numero_fact"].ToString();
                    }
                    else
                    {
                        objContratos.numeroPlanCliente = "";
                    }

                    DateTime fechanace = Convert.ToDateTime(dtclient.Rows[0]["cli_fecha_nacimien"]);
                    // Subtracting the birth ticks from today gives a span as a date counted from
                    // year 1, so a span of 23 years and some months lands in year 24 and minus 1
                    // gives 23 completed years. A birth date after today makes the tick count
                    // negative and AddTicks throws.
                    int edad = DateTime.Today.AddTicks(-fechanace.Ticks).Year - 1;

                    var objManagerBll = configBll.GetConfiguration(Convert.ToInt32(dtclient.Rows[0]["cdgimnasio"]));

                    // Null configuration values default to 0 years and false.
                    objContratos.aniosMayoriaEdad = objManagerBll.intAnosMayoriaEdad ?? 0;
                    objContratos.necesitaFirmaAcudiente = objManagerBll.bitfirmaContratosAcudienteMenor ?? false;

                    // An age equal to the threshold counts as of age, and the guardian fields are
                    // then set to null rather than left at their empty defaults.
                    if (edad >= objContratos.aniosMayoriaEdad)
                    {
                        objContratos.esMayorEdad = true;
                        objContratos.identificacionAcudiente = null;
                        objContratos.nombreAcudiente = null;
                        objContratos.firmaAcudiente = null;
                    }
                    else
                    {
                        objContratos.esMayorEdad = false;
                        string acudiente = dtclient.Rows[0]["cli_acudiente"].ToString();
                        objContratos.identificacionAcudiente = acudiente;
                        // Empty, a single space and 0 all count as no guardian: the name then
                        // stays at its empty default while identificacionAcudiente keeps the raw
                        // value, such as 0.
                        if (!(acudiente is null) && acudiente != "" && acudiente != " " && acudiente != "0")
                        {
                            DataTable dtcAcudiente = new DataTable();
                            dtcAcudiente = firmadeContratoVirtualBLL.consultarInformacionClientePorIdentificacion(acudiente, idgym);
                            // A guardian identification with no client in idgym leaves the
                            // guardian name empty.
                            if (dtcAcudiente.Rows.Count > 0)
                            objContratos.nombreAcudiente = (dtcAcudiente.Rows[0]["cli_nombres"].ToString() +
                                " " + dtcAcudiente.Rows[0]["cli_primer_apellido"].ToString() +
                                " " + dtcAcudiente.Rows[0]["cli_segundo_apellido"].ToString()).Trim();
                        }
                    }

                    // Both are reset here so that the first contract code is appended without a
                    // leading separator.
                    objContratos.lstContratos = new List<listaContratos>();
                    objContratos.numeroContratoCliente = "";
                    var contratoBLL = new global::NorriVo.Core.BLL.ContratoBll(idgym);
                    var listContratos = new List<global::NorriVo.Core.Entidades.eContratos>();
                    listContratos = contratoBLL.getTipoContratosActivo(idgym);
                    if (!(listContratos is null) && listContratos.Count > 0)
                    {
                        foreach (var item in listContratos)
                        {
                            int tipo = 0;
                            tipo = item.gim_codigo_contrato;
                            // DetalleContrato returns null text when the contract type is not
                            // configured, is already signed by the client, or the client is not
                            // found, and the text check below drops those entries.
                            listaContratos listContratoDetalle = DetalleContrato(tipo, identificacionCliente, Convert.ToInt32(dtclient.Rows[0]["cdgimnasio"]));
                            if (!(listContratoDetalle.cont_texto is null) && listContratoDetalle.cont_texto != "" && listContratoDetalle.cont_texto != " ")
                            {
                                objContratos.lstContratos.Add(listContratoDetalle);
                                // Codes are joined with a comma and space: contracts coded 5 and
                                // then 8 give 5, 8.
                                if (objContratos.numeroContratoCliente == "")
                                    objContratos.numeroContratoCliente += listContratoDetalle.cont_codigo;
                                else
                                    objContratos.numeroContratoCliente += ", " + listContratoDetalle.cont_codigo;
                            }
                        }
                    }
                    else
                    {
                        // Thrown inside the try and rethrown by the catch, so the caller receives
                        // this message.
                        throw new Exception("No se encontraron contrato configurados para firmar.");
                    }

                    return objContratos;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Builds the signable version of one contract type for one client. It fills the result
        /// only when the gym has that contract configured, VALIDARCONTRATOFIRMADO returns no row
        /// for the client and type, and the client exists; otherwise it returns an instance with
        /// every field at its default.
        /// </summary>
        private static listaContratos DetalleContrato(int tipo, string identificacion, int cdgimnasio)
        {
            listaContratos lstContratos = new listaContratos();

            var contratoBLL = new global::NorriVo.Core.BLL.ContratoBll();
            var contratoFirmaBLL = new global::NorriVo.Core.BLL.ContratoFirmaBll();

            global::NorriVo.Core.DAL.gim_contrato contratoDATAL = new global::NorriVo.Core.DAL.gim_contrato();
            contratoDATAL = contratoBLL.ContratoTipo(cdgimnasio, tipo);
            DataTable dtContratofirmado = new DataTable("tblResultadoR");
            dtContratofirmado = contratoFirmaBLL.ConsultaSp("VALIDARCONTRATOFIRMADO", identificacion, tipo, cdgimnasio);
            if (!(contratoDATAL is null) && !(dtContratofirmado.Rows.Count > 0))
            {
                var clientesBLL = new global::NorriVo.Core.BLL.ClientesBll();
                global::NorriVo.Core.DAL.gim_clientes clienteDAL = new global::NorriVo.Core.DAL.gim_clientes();
                // This lookup takes only the identification, whereas GuardarFirmaContrato also
                // passes the gym code.
                clienteDAL = clientesBLL.GetClienteByIdentificacion(identificacion);
                if (!(clienteDAL is null))
                {
                    lstContratos.cont_codigo = contratoDATAL.cont_codigo;
                    string strimgDataR = "";
                    if (contratoDATAL.cont_firma_responsable != null)
                    {
                        // The stored signature bytes are turned into base64 so they can travel in
                        // the page method's JSON result.
                        byte[] bytImages = contratoDATAL.cont_firma_responsable.ToArray();
                        strimgDataR = Convert.ToBase64String(bytImages);
                    }
                    lstContratos.cont_firma_responsable = strimgDataR;

                    // Placeholders get the client's full name, the identification and today's date
                    // in the server culture's short format; both employee placeholders are
                    // replaced by a single space.
                    lstContratos.cont_texto = contratoDATAL.cont_texto.Replace("<<NombreCliente>>", clienteDAL.cli_nombres + " " + clienteDAL.cli_primer_apellido + " " + clienteDAL.cli_segundo_apellido).
                        Replace("<<IdentificacionCliente>>", identificacion).Replace("<<NombreEmpleado>>", " ").Replace("<<IdentificacionEmpleado>>", " ").
                        Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString());

                    // Convert.ToInt32 turns a null foreign key into 0 instead of throwing.
                    lstContratos.int_fkTipoContrato = Convert.ToInt32(contratoDATAL.int_fkTipoContrato);
                    lstContratos.tipocontrato = tipo;
                }
            }
            return lstContratos;
        }

        /// <summary>
        /// For each posted contract, VALIDARREQUIEREFIRMA with that contract's type returns the
        /// plans still needing a signature, and one detail row is inserted per plan: two contracts
        /// each matching three plans insert six rows, while a contract with no plan inserts none.
        /// It returns true when it finishes; a missing contract configuration or a failed
        /// conversion throws, leaving any rows already inserted in place.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarFirmaContrato(consultarContratosCliente objContratosCliente)
        {
            List<global::NorriVo.Core.Entidades.eDataToFillContractReports> listadoReportes = new List<global::NorriVo.Core.Entidades.eDataToFillContractReports>();
            var gimnasioBll = new GimnasioBll();
            foreach (var item in objContratosCliente.lstContratos)
            {
                global::NorriVo.Core.BLL.ContratoFirmaBll contratoBLL = new global::NorriVo.Core.BLL.ContratoFirmaBll();
                DataTable dtResultado = new DataTable("tblResultado");
                dtResultado = contratoBLL.ConsultaSp("VALIDARREQUIEREFIRMA", objContratosCliente.identificacionCliente, Convert.ToInt32(item.tipocontrato), objContratosCliente.cdgimnasio);
                for (int i = 0; i < dtResultado.Rows.Count; i++)
                {
                    global::NorriVo.Core.DAL.gim_detalle_contrato detalleContratoDATA = new global::NorriVo.Core.DAL.gim_detalle_contrato();
                    string plusu_numero_fact = dtResultado.Rows[i]["plusu_numero_fact"].ToString();
                    string plusu_tipoplan_cod = dtResultado.Rows[i]["Tipo_plan"].ToString();
                    string plusu_sucursal = dtResultado.Rows[i]["plusu_sucursal"].ToString();
                    string plusu_fkdia_codigo = dtResultado.Rows[i]["plusu_fkdia_codigo"].ToString();
                    string plusu_Id = dtResultado.Rows[i]["IDPlan"].ToString();

                    detalleContratoDATA.cdgimnasio = objContratosCliente.cdgimnasio;
                    // Base64ToImage returns null for text it cannot decode, so a missing or
                    // malformed signature is stored as null instead of stopping the save.
                    detalleContratoDATA.dtcont_firma_cliente = (System.Data.Linq.Binary)Base64ToImage(objContratosCliente.firmaCliente);
                    // Guardian data is kept only for a minor in a gym that requires a guardian
                    // signature; in every other case all three guardian columns are set to null.
                    if (objContratosCliente.necesitaFirmaAcudiente && !objContratosCliente.esMayorEdad)
                    {
                        detalleContratoDATA.dtcont_firma_acudiente = (System.Data.Linq.Binary)Base64ToImage(objContratosCliente.firmaAcudiente);
                        detalleContratoDATA.dtcont_Id_Acudiente = objContratosCliente.identificacionAcudiente;
                        detalleContratoDATA.dtcont_Nombre_Acudiente = objContratosCliente.nombreAcudiente;
                    }
                    else
                    {
                        detalleContratoDATA.dtcont_firma_acudiente = null;
                        detalleContratoDATA.dtcont_Id_Acudiente = null;
                        detalleContratoDATA.dtcont_Nombre_Acudiente = null;
                    }
                    detalleContratoDATA.dtcont_txtContrato = item.cont_texto;
                    detalleContratoDATA.bits_replica = "111111111111111111111111111111";
                    detalleContratoDATA.bool_modificado_replica = true;
                    detalleContratoDATA.dtcont_doc_cliente = Convert.ToDouble(objContratosCliente.identificacionCliente);
                    detalleContratoDATA.dtcont_fecha_firma = DateTime.Now;
                    var clienteBLL = new global::NorriVo.Core.BLL.ClientesBll(objContratosCliente.cdgimnasio);
                    global::NorriVo.Core.DAL.gim_clientes clienteDAL = new global::NorriVo.Core.DAL.gim_clientes();
                    clienteDAL = clienteBLL.GetClienteByIdentificacion(objContratosCliente.identificacionCliente, objContratosCliente.cdgimnasio);
                    if (!(clienteDAL is null))
                    {
                        // True when the client has a non-blank guardian on record; null when
                        // either the client or that field is missing.
                        if (!(clienteDAL.cli_acudiente is null))
                            detalleContratoDATA.dtcont_firmado_acudiente = clienteDAL.cli_acudiente.ToString().Trim() != ""; 
                        else
                            detalleContratoDATA.dtcont_firmado_acudiente = null;
                    }
                    else
                        detalleContratoDATA.dtcont_firmado_acudiente = null;

                    var contratoBLLPlan = new global::NorriVo.Core.BLL.ContratoBll();
                    global::NorriVo.Core.DAL.gim_contrato contratoDATAL = new global::NorriVo.Core.DAL.gim_contrato();
                    var planUserBLL = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                    global::NorriVo.Core.DAL.gim_planes_usuario objplanuser = new global::NorriVo.Core.DAL.gim_planes_usuario();
                    objplanuser = planUserBLL.PlanUsuarioNumIdent(Convert.ToInt32(plusu_numero_fact), objContratosCliente.cdgimnasio, objContratosCliente.identificacionCliente);
                    contratoDATAL = contratoBLLPlan.ContratoTipo(objContratosCliente.cdgimnasio, item.tipocontrato);
                    if (!(contratoDATAL is null))
                    {
                        detalleContratoDATA.dtcont_FKcontrato = contratoDATAL.int_fkTipoContrato.Value;
                        // Replaces the text taken from the posted item, so the saved text is the
                        // contract's configured text with its placeholders, not the filled-in
                        // version shown to the client.
                        detalleContratoDATA.dtcont_txtContrato = contratoDATAL.cont_texto;
                    }
                    else
                    {
                        throw new Exception("No se encontro el tipo de contrato configurado");
                    }

                    // Plan columns arrive from the query row as strings; an empty or non-numeric
                    // value makes these conversions throw.
                    detalleContratoDATA.dtcont_fkdia_codigo = Convert.ToInt32(plusu_fkdia_codigo);
                    detalleContratoDATA.dtcont_modificado = 1;
                    detalleContratoDATA.dtcont_numero_plan = Convert.ToInt32(plusu_numero_fact);
                    detalleContratoDATA.dtcont_sucursal_plan = Convert.ToInt32(plusu_sucursal);
                    detalleContratoDATA.dtcont_tipo_plan = Convert.ToInt32(plusu_tipoplan_cod);
                    if (!(detalleContratoDATA is null))
                    {
                        int insert = contratoBLL.InsertarContratoDetalle(detalleContratoDATA);
                    }
                    else
                    {
                        throw new Exception("No se pudo cargar los datos para guardar la firma.");
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Drops the first 22 characters and decodes the rest as base64; a null string, a string
        /// shorter than 22 characters or invalid base64 all end in the catch and give null.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {

                return null;
            }
        }
    }
}
