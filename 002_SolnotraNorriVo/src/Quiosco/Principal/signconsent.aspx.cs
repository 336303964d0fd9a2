/*
 * Code-behind for a kiosk page where a client signs a consent contract. On first load the page
 * redirects back to the kiosk's Default page unless the session is active. Client script calls the
 * two static web methods in order: ConsultarContrato returns the contract text with the client's
 * data filled in, and GuardarFirmacontrato saves the signature once for every plan the stored
 * procedure reports as needing a signature. After each insert, EnvioCorreo emails the client a
 * download link that points to the new record. The methods share no state; each call builds its
 * own business-layer objects from the gym code it receives.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Helpers;
using System.Data.Linq;
using ClosedXML.Excel;
using System.Security;
using System.Drawing.Imaging;
using Microsoft.Reporting.WebForms;

namespace Solnotra.NorriVo.Quiosco.Principal
{
    public class signconsent : System.Web.UI.Page
    {
        /// <summary>
        /// Public so the markup can read it; nothing in this class assigns it beyond the empty
        /// default.
        /// </summary>
        public string contrato = "";
        /// <summary>
        /// A kiosk link carries both id and Qc. Without the inactividad session value, the visitor
        /// is sent to Default.aspx with the same id. Passing false to Redirect leaves the response
        /// open, so the rest of the page lifecycle still runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["id"] != null && Request.QueryString["Qc"] != null)
                {
                    if (Session["inactividad"] == null)
                    {
                        Response.Redirect(ResolveUrl("~/Quiosco/Principal/Default.aspx?id=" + Request.QueryString["id"]), false);
                    }
                }
            }
        }

        public class huellaCodigo
        {
            public string codigo { get; set; }
            public byte[] huella { get; set; }
            public int calidad { get; set; }
        }
        public class Conexiones
        {
            public string ip { get; set; }
            public string puerto { get; set; }
            public string gym { get; set; }
        }

        /// <summary>
        /// Shape returned to the browser by ConsultarContrato; only cont_texto and
        /// cont_firma_responsable are filled there.
        /// </summary>
        public class DatoContrato
        {
            public int cont_codigo { get; set; }
            public string cont_texto { get; set; }
            public string cont_firma_responsable { get; set; }
            public bool updateSave { get; set; }
            public int int_fkTipoContrato { get; set; }
            public string cuestionario { get; set; }
        }

        /// <summary>
        /// JSON payload posted to GuardarFirmacontrato; the page-method serializer binds it by
        /// property name. Only some fields are read: the document number, gym, signature, text,
        /// replica fields and the guardian flag.
        /// </summary>
        public class gimdetalle_contrato
        {
            public int dtcont_FKcontrato { get; set; }
            /// <summary>
            /// The client document travels as a double and is turned back into text with ToString
            /// for every lookup and for the email link.
            /// </summary>
            public double dtcont_doc_cliente { get; set; }
            public string dtcont_huella_cliente { get; set; }
            public int dtcont_numero_plan { get; set; }
            public int dtcont_tipo_plan { get; set; }
            public int dtcont_sucursal_plan { get; set; }
            public int cdgimnasio { get; set; }
            public int dtcont_fkdia_codigo { get; set; }
            public bool bool_modificado_replica { get; set; }
            public string bits_replica { get; set; }
            public string dtcont_txtContrato { get; set; }
            public string dtcont_firma_cliente { get; set; }
            public bool dtcont_firmado_acudiente { get; set; }
            public int dtcont_modificado { get; set; }
            public int dtcont_numcontrato { get; set; }
            public string cuestionario { get; set; }
            public string cuestionarioRespuesta { get; set; }
            public string tipo { get; set; }
        }

        /// <summary>
        /// Decodes a signature posted from the browser into raw bytes. Any failure returns null
        /// instead of throwing, including null input, a string of 22 characters or fewer, or
        /// invalid Base64.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // Everything before the first 22 characters is dropped unread; only the remainder
                // is decoded.
                base64String = base64String.Remove(0, 22);
                // Convert Base64 String to byte[]
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the identification is non-empty and building and sending the mail
        /// raised no exception. Any exception, such as a null name or contract type, yields false.
        /// Callers get no other error detail.
        /// </summary>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string cdContrato, string TipoContrato)
        {
            bool estado = false;
            try
            {
                if (IdentificacionUsuario != "")
                {
                    EnvioMail envioCorreo = new EnvioMail();
                    string Cuerpo = "";
                    string link = "";
                    // Scheme, host and application path of the current request, so the link points
                    // back to the same site the kiosk is served from.
                    string rutaURL = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                  + HttpContext.Current.Request.ApplicationPath;
                    String LinkContrato = rutaURL + "/Cliente/DescargaContratos/Contrato.aspx";
                    // Only the exact text "Contrato por Plan" switches to the plan download page;
                    // every other type, including the fallback label, uses the general one.
                    if (TipoContrato == "Contrato por Plan")
                    {
                        LinkContrato = rutaURL + "/Cliente/DescargaContratos/ContratoPlan.aspx";
                    }
                    // Spaces in the type become underscores for the T parameter, so "Contrato por
                    // Plan" is sent as Contrato_por_Plan. The same URL is built twice: once
                    // wrapped in an anchor, once as plain text.
                    link = "<a href='" + LinkContrato + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_") + "'>Descargar</a>";
                    string linkM = LinkContrato + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_");
                    Cuerpo = "<h4>Hola!</h4> ##NombreCliente## !\r\n" +
                                "                                <br/> Puedes ##LinkCont## tu ##TipoContrato##,\r\n" +
                               "                               <br/>El el siguiente link: \r\n" +
                                 "                                 ##Link##   \r\n" +
                                "                                <br/>Es recomendable comenzar la descarga con Google Chrome  \r\n" +
                               "                               <br/>Puedes imprimirlo o guardarlo como .PDF\r\n" +
                               "                               <br/>Por favor no responder este email, es informativo.";

                    // Each token is replaced as written, then in all-lowercase and all-uppercase
                    // forms, such as ##nombrecliente## and ##NOMBRECLIENTE##. The exact-case form
                    // uses the untrimmed name, the other two the trimmed one.
                    Cuerpo = Cuerpo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                    Cuerpo = Cuerpo.Replace("##TipoContrato##", TipoContrato.Trim()).Replace("##TipoContrato##".ToLower(), TipoContrato.Trim()).Replace("##TipoContrato##".ToUpper(), TipoContrato.Trim());
                    // ##LinkCont## is replaced before ##Link##. The longer token begins with
                    // ##Link, but the shorter one needs its closing ## right after Link, so
                    // neither replacement eats the other.
                    Cuerpo = Cuerpo.Replace("##LinkCont##", link.Trim()).Replace("##LinkCont##".ToLower(), link.Trim()).Replace("##LinkCont##".ToUpper(), link.Trim());
                    Cuerpo = Cuerpo.Replace("##Link##", linkM.Trim()).Replace("##Link##".ToLower(), linkM.Trim()).Replace("##Link##".ToUpper(), linkM.Trim());

                    string titulo_gym = "";
                    // The gym name prefixes the subject; if the gym or its name is missing, the
                    // subject starts with " - ".
                    GimnasioBll m_Gimnasio = new GimnasioBll(cdgimnasio);
                    gim_gimnasio parametrogimnasio = m_Gimnasio.GetGymById(cdgimnasio);
                    if (parametrogimnasio != null)
                        if (parametrogimnasio.gim_nombre_gimnasio != null)
                            titulo_gym = parametrogimnasio.gim_nombre_gimnasio.Trim();

                    envioCorreo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, titulo_gym + " - ¡Descarga tu contrato!", Cuerpo);

                    estado = true;
                }
                return estado;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an empty list when the gym has no type-5 contract template or the identification
        /// matches no client; otherwise it returns one entry. Any exception is rethrown with a
        /// configuration reminder prefixed to its message.
        /// </summary>
        [WebMethod]
        public static List<DatoContrato> ConsultarContrato(int cdgimnasio, string identificacion)
        {
            try
            {
                ContratoBll m_ContratoBll = new ContratoBll(cdgimnasio);
                List<DatoContrato> listContrato = new List<DatoContrato>();
                gim_contrato buscaContrato = new gim_contrato();
                buscaContrato = m_ContratoBll.ContratoTipo(cdgimnasio, 5);
                if (buscaContrato != null)
                {
                    ClientesBll m_ClientesBll = new ClientesBll(cdgimnasio);
                    gim_clientes _Cliente = new gim_clientes();
                    _Cliente = m_ClientesBll.GetClienteByIdentificacion(identificacion, cdgimnasio);
                    if (_Cliente != null)
                    {
                        LogEmailSendingHelper EnvioCorreo = new LogEmailSendingHelper();
                        DatoContrato datosContrato = new DatoContrato();
                        string FirmaEmpleado = "";
                        datosContrato.cont_firma_responsable = FirmaEmpleado;
                        // The full name joins given names and both surnames with spaces; a null
                        // surname becomes empty, leaving a doubled or trailing space.
                        datosContrato.cont_texto = buscaContrato.cont_texto.Replace("\n", "</br>").Replace("<<NombreCliente>>", _Cliente.cli_nombres + " " + _Cliente.cli_primer_apellido + " " + _Cliente.cli_segundo_apellido).
                           Replace("<<IdentificacionCliente>>", identificacion);
                        // Employee placeholders become empty, since no employee signs at the
                        // kiosk. The signing date uses the server culture's short date format.
                        datosContrato.cont_texto = buscaContrato.cont_texto.Replace("<<NombreCliente>>", _Cliente.cli_nombres + " " + _Cliente.cli_primer_apellido + " " + _Cliente.cli_segundo_apellido).
                           Replace("<<IdentificacionCliente>>", identificacion).Replace("<<NombreEmpleado>>", "").
                           Replace("<<IdentificacionEmpleado>>", "").Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString());

                        listContrato.Add(datosContrato);
                    }
                }
                return listContrato;

            }
            catch (Exception e)
            {
                throw new Exception("Recuerda agregar los parametros de configuración " + e.Message);
            }
        }

        /// <summary>
        /// For each row returned by VALIDARREQUIEREFIRMA, one detail record is inserted with the
        /// same signature and text, then the client may be emailed. Zero rows throws. A failed
        /// email is ignored, so true means every row was inserted.
        /// </summary>
        [WebMethod]
        public static bool GuardarFirmacontrato(gimdetalle_contrato jsonClase, string tipofirma)
        {
            if (jsonClase == null)
                throw new Exception("No se encontraron datos para guardar");

            ContratoFirmaBll m_ContratoFirmaBll = new ContratoFirmaBll();
            DataTable resultadoSP = new DataTable("tblResultado");
            // Each row describes a plan of this client whose contract of type 5 still needs a
            // signature; its columns feed the detail record below.
            resultadoSP = m_ContratoFirmaBll.ConsultaSp("VALIDARREQUIEREFIRMA", jsonClase.dtcont_doc_cliente.ToString(), 5, jsonClase.cdgimnasio);
            if (resultadoSP.Rows.Count > 0)
            {
                for (int i = 0; i < resultadoSP.Rows.Count; i++)
                {
                    gim_detalle_contrato contratoNew = new gim_detalle_contrato();
                    // Column values are read as text and later passed to Convert.ToInt32, so an
                    // empty or non-numeric value throws FormatException and stops the remaining
                    // rows.
                    string plusu_numero_fact = resultadoSP.Rows[i]["plusu_numero_fact"].ToString();
                    string Tipo_plan = resultadoSP.Rows[i]["Tipo_plan"].ToString();
                    string plusu_sucursal = resultadoSP.Rows[i]["plusu_sucursal"].ToString();
                    string plusu_fkdia_codigo = resultadoSP.Rows[i]["plusu_fkdia_codigo"].ToString();
                    contratoNew.cdgimnasio = jsonClase.cdgimnasio;
                    // Only an exact empty string clears the signature. A null signature goes to
                    // the else branch, where Base64ToImage also yields null.
                    if (jsonClase.dtcont_firma_cliente == "")
                    {
                        contratoNew.dtcont_huella_cliente = null;
                        contratoNew.dtcont_firma_cliente = null;
                    }
                    else
                    {
                        contratoNew.dtcont_firma_cliente = Base64ToImage(jsonClase.dtcont_firma_cliente);
                    }
                    contratoNew.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                    contratoNew.bits_replica = jsonClase.bits_replica;
                    contratoNew.bool_modificado_replica = jsonClase.bool_modificado_replica;
                    contratoNew.dtcont_doc_cliente = jsonClase.dtcont_doc_cliente;
                    // The server clock, not the browser, stamps the signing time.
                    contratoNew.dtcont_fecha_firma = System.DateTime.Now;

                    ClientesBll m_ClientesBll = new ClientesBll(jsonClase.cdgimnasio);
                    gim_clientes _Cliente = new gim_clientes();
                    _Cliente = m_ClientesBll.GetClienteByIdentificacion(jsonClase.dtcont_doc_cliente.ToString(), jsonClase.cdgimnasio);
                    if (_Cliente != null)
                    {
                        // A non-null guardian field on the client record decides the flag:
                        // non-blank means signed by a guardian. Only when the client or the field
                        // is missing is the flag from the browser used.
                        if (_Cliente.cli_acudiente != null)
                        {
                            contratoNew.dtcont_firmado_acudiente = _Cliente.cli_acudiente.ToString().Trim() != "" ? true : false;
                        }
                        else
                        {
                            contratoNew.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                        }
                    }
                    else
                    {
                        contratoNew.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                    }

                    // The contract type is fixed at 5, the same type ConsultarContrato shows, so
                    // the first branch below is the one that runs.
                    int filtrocontrato = 5;
                    ContratoBll m_ContratoBll = new ContratoBll(jsonClase.cdgimnasio);
                    gim_contrato buscaContrato = new gim_contrato();
                    PlanesUsuarioBll m_PlanesUsuarioBll = new PlanesUsuarioBll(jsonClase.cdgimnasio);
                    gim_planes_usuario PlanUsuario = new gim_planes_usuario();

                    if (filtrocontrato != 4)
                    {
                        buscaContrato = m_ContratoBll.ContratoTipo(jsonClase.cdgimnasio, filtrocontrato);
                        if (buscaContrato != null)
                        {
                            // A template without a type key throws InvalidOperationException on
                            // .Value.
                            contratoNew.dtcont_FKcontrato = buscaContrato.int_fkTipoContrato.Value;
                        }
                        else
                            throw new Exception("No se encontro el tipo de contrato configurado");

                        // Plan number, branch, type and day code come from the current
                        // stored-procedure row, so each inserted record ties the signature to a
                        // different plan.
                        contratoNew.dtcont_fkdia_codigo = Convert.ToInt32(plusu_fkdia_codigo);
                        contratoNew.dtcont_modificado = 1;
                        contratoNew.dtcont_numero_plan = Convert.ToInt32(plusu_numero_fact);
                        contratoNew.dtcont_sucursal_plan = Convert.ToInt32(plusu_sucursal);
                        contratoNew.dtcont_tipo_plan = Convert.ToInt32(Tipo_plan);
                    }
                    else
                    {
                        PlanUsuario = m_PlanesUsuarioBll.PlanUsuarioNumIdent(jsonClase.dtcont_numero_plan, jsonClase.cdgimnasio, jsonClase.dtcont_doc_cliente.ToString());

                        contratoNew.dtcont_FKcontrato = 5;
                        contratoNew.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                        if (PlanUsuario != null)
                        {
                            contratoNew.dtcont_fkdia_codigo = Convert.ToInt32(PlanUsuario.plusu_fkdia_codigo);
                            contratoNew.dtcont_modificado = 1;
                            contratoNew.dtcont_numero_plan = Convert.ToInt32(PlanUsuario.plusu_numero_fact);
                            contratoNew.dtcont_sucursal_plan = Convert.ToInt32(PlanUsuario.plusu_sucursal);
                            contratoNew.dtcont_tipo_plan = Convert.ToInt32(2);
                        }
                        else
                        {
                            contratoNew.dtcont_fkdia_codigo = Convert.ToInt32(plusu_fkdia_codigo);
                            contratoNew.dtcont_modificado = 1;
                            contratoNew.dtcont_numero_plan = Convert.ToInt32(plusu_numero_fact);
                            contratoNew.dtcont_sucursal_plan = Convert.ToInt32(plusu_sucursal);
                            contratoNew.dtcont_tipo_plan = Convert.ToInt32(Tipo_plan);
                        }
                    }
                   

                    if (contratoNew != null)
                    {
                        // The key returned by the insert becomes the idC value in the emailed
                        // link.
                        var pk_detallecontrato = m_ContratoFirmaBll.InsertarContratoDetalle(contratoNew);
                        if (_Cliente != null)
                        {
                            // A client without email gets the record but no mail.
                            if (_Cliente.cli_mail != null)
                            {
                                string NombreCliente = _Cliente.cli_nombres + " " + _Cliente.cli_primer_apellido + " " + _Cliente.cli_segundo_apellido;
                                global::NorriVo.Core.DAL.gim_tipo_contrato buscarnombreTipoContrato = new global::NorriVo.Core.DAL.gim_tipo_contrato();
                                // Looks up the display name of the contract's type for the subject
                                // and body; if the lookup finds nothing, the label on the fallback
                                // line is used.
                                buscarnombreTipoContrato = m_ContratoBll.getTipoContratosCod(jsonClase.cdgimnasio, Convert.ToInt32(buscaContrato.int_fkTipoContrato));
                                string TipoContratoCorreo = "";
                                if (buscarnombreTipoContrato != null)
                                {
                                    TipoContratoCorreo = buscarnombreTipoContrato.gim_descripcion.ToString();
                                }
                                else
                                {
                                    TipoContratoCorreo = filtrocontrato.ToString() == "5" ? "Consentimiento de datos biometricos" : "";
                                }
                                LogEmailSendingHelper m_envioCorreo = new LogEmailSendingHelper();
                                // The result is not checked, so a failed send still lets the loop
                                // and the method carry on.
                                var enviado = EnvioCorreo(jsonClase.dtcont_doc_cliente.ToString(), NombreCliente, _Cliente.cli_mail.Trim(), jsonClase.cdgimnasio, pk_detallecontrato.ToString(), TipoContratoCorreo);
                            }
                        }

                    }
                    else
                        throw new Exception("No se pudo cargar los datos para guardar la firma.");
                }
            }
            else
            {
                // Raised when the procedure returns no rows, so a client with no plan needing a
                // signature gets an error instead of false.
                throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
            }

            return true;
        }

    }
}
