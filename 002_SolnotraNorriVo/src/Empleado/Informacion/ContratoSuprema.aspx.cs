/*
 * Runs an employee-facing contract-signing page, all scoped to the gym code held in the employee
 * session object under Session["Empleado"]. On first load it builds HTML option lists of employees
 * and contract types for the markup. Its static web methods are called from client script in a
 * rough order. ConsultaClienteV checks that the client can sign the selected contract types, then
 * DetalleContrato and Preguntas supply the contract text and questionnaire. GuardarActualizar
 * stores one signed record per plan row, saves the answers through DetallePreguntas and emails a
 * download link through EnvioCorreo. ConsultaPuertos and cargarHuellas supply the fingerprint
 * reader settings and fingerprint data.
 */
using System.Data;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Web.Services; // Para usar metodos estaticos

using System.Linq;

using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core;
using NorriVo.Core.Entidades;
using CKEditor.NET;
using NorriVo.Core.Helpers;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;
using System.Drawing.Imaging;
using System.Drawing.Imaging;
using Suprema;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_ContratoSuprema : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup the page markup writes out. It is filled only on the first request,
        /// so it stays empty on postbacks. Like ListTipoc and cdGym it is an instance field rebuilt
        /// for each request.
        /// </summary>
        public string ListEmpleado = "";
        public string ListTipoc = "";
        /// <summary>
        /// Gym code of the logged-in employee as text, set with the option lists so client script
        /// can send it back.
        /// </summary>
        public string cdGym = "";

        /// <summary>
        /// Returns without building anything when there is no user session; otherwise fills the
        /// three public fields on the first request only.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Verificamos que exista la sesión del usuario
            if (!RegistrarSesion.ValidarSiHaySesion()) return;

            // Obtenemos las propiedades que se capturaron en la sesión del usuario.
            ObjSession datoSsion = new ObjSession();
            // Reached only after ValidarSiHaySesion returned true. The freshly created ObjSession
            // is thrown away and replaced by the session object.
            datoSsion = (ObjSession)Session["Empleado"];

            #region Carga Inicial

            // On postbacks the option fields keep their empty defaults.
            if (!IsPostBack)
            {
                EmpleadosBll employ = new EmpleadosBll(datoSsion.cdgimnasio);
                List<gim_empleados> list = new List<gim_empleados>();
                list = employ.GetEmployeesList(datoSsion.cdgimnasio);
                // The placeholder option has value 0 and is preselected, so client code can read 0
                // as "nothing chosen"; real options use emp_identifi as their value.
                ListEmpleado = "<option value='0' selected='selected'>Seleccione</option>";
                foreach (var item in list)
                {
                    // Name parts are joined with single spaces, so a missing second surname leaves
                    // a trailing space.
                    string nombre = item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido;
                    ListEmpleado = ListEmpleado + "<option value='" + item.emp_identifi + "'>" + nombre + "</option>";
                }

                ContratoBll _contratoB = new ContratoBll(datoSsion.cdgimnasio);
                List<gim_tipo_contrato> listaContratos = new List<gim_tipo_contrato>();
                listaContratos = _contratoB.getTipoContratos(datoSsion.cdgimnasio);
                ListTipoc = "<option value='0' selected='selected'>Seleccione</option>";
                foreach (var item in listaContratos)
                {
                    // Descriptions are HTML-encoded before being put into the markup; the option
                    // value is the contract type code.
                    ListTipoc = ListTipoc + "<option value='" + item.gim_codigo_contrato + "'>" + System.Web.HttpUtility.HtmlEncode(item.gim_descripcion) + "</option>";
                }
                // Set last, inside the same first-load branch as the option lists.
                cdGym = datoSsion.cdgimnasio.ToString();
            }
            #endregion
        }

        /// <summary>
        /// Turns a base64 image string into raw bytes. It returns null instead of throwing when the
        /// text is shorter than the header (Remove throws), when it is null, or when the rest is
        /// not valid base64. GuardarActualizar stores the result as the client's signature image.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // Drops a fixed 22-character header before decoding. For example,
                // "data:image/png;base64," is exactly 22 characters, so
                // "data:image/png;base64,iVBOR..." becomes "iVBOR...".
                base64String = base64String.Remove(0, 22);
                // Convert base 64 string to byte[]
                byte[] imageBytes = Convert.FromBase64String(base64String);

                return imageBytes;
            }
            catch (Exception ex)
            {
                // Every failure ends up as null, so callers cannot tell a bad header from bad
                // base64.
                return null;
            }
        }

        /// <summary>
        /// guarda la encuesta de cada pregunta del contrato
        /// </summary>
        /// <param name="gymId"></param>
        /// <param name="cdcontrato"></param>
        /// <param name="Pregunta"></param>
        /// <param name="PreguntaResp"></param>
        /// <param name="intsucursal"></param>
        private static void DetallePreguntas(int gymId, int cdcontrato, string Pregunta, string PreguntaResp, int intsucursal)
        {
            // One manager serves every insert in the loop. Each answered question becomes its own
            // row, tied to the signed contract record.
            ContratoFirmaBll _bdmanager = new ContratoFirmaBll();

            // Se insertaran los datos de las preguntas y seleccion del cliente
            if (!String.IsNullOrEmpty(Pregunta))
            {
                // Pregunta and PreguntaResp are parallel pipe-separated lists, where answer a
                // belongs to question a. For example, "5|7|" with "true|false|" gives rows (5,
                // true) and (7, false), and the empty last entry is skipped. Fewer answers than
                // questions throws IndexOutOfRangeException, and answers other than true/false
                // (any case) throw FormatException.
                string[] preguntaMostrar = Pregunta.Split('|');
                // Split runs only when Pregunta has content, so a null PreguntaResp matters only
                // then.
                string[] preguntaRepuesta = PreguntaResp.Split('|');
                if (preguntaMostrar.Length > 0)
                {
                    // Almacenamos la pregunta    
                    for (int a = 0; a < preguntaMostrar.Length; a++)
                    {
                        // Blank question entries are skipped, but the answer index still moves
                        // with a, so positions stay aligned.
                        if (preguntaMostrar[a].ToString().Trim() == string.Empty) continue;
                        gim_detalle_preguntas detalle = new gim_detalle_preguntas();

                        detalle.cdgimnasio = gymId;
                        // Every answer row gets the same fixed replica flag string and is marked
                        // as modified.
                        detalle.bits_replica = "111111111111111111111111111111";
                        detalle.bool_modificado_replica = true;
                        // cdcontrato is the id that InsertarContratoDetalle returned for the
                        // signed record, which links each answer to that signature.
                        detalle.detpreg_Fkdetallecontrato = cdcontrato;
                        detalle.detpreg_Fkpregunta = Convert.ToInt32(preguntaMostrar[a].ToString());
                        detalle.detpreg_modificado = 1;
                        detalle.detpreg_sino = Convert.ToBoolean(preguntaRepuesta[a].ToString());
                        detalle.dtpreg_sucursalId = intsucursal;
                        // Each row is inserted on its own. If a later conversion throws, the rows
                        // already inserted stay stored.
                        _bdmanager.InsertarPreguntaDetalle(detalle);

                    }
                }
            }
        }

        /// <summary>
        /// envia correo al cliente para notificarle que tiene un contrato por firmar
        /// </summary>
        /// <param name="IdentificacionUsuario"></param>
        /// <param name="nombre"></param>
        /// <param name="correo"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdContrato"></param>
        /// <param name="TipoContrato"></param>
        /// <returns></returns>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string cdContrato, string TipoContrato)
        {
            // Stays false when IdentificacionUsuario is empty, in which case no mail is attempted.
            bool result = false;
            try
            {
                // Obtenemos las propiedades que se capturaron en la sesión del usuario.
                ObjSession datoSsion = new ObjSession();
                // The session is used only for the gym name in the subject. If it is missing, the
                // dereference throws into the catch and the method returns false.
                datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (IdentificacionUsuario != "")
                {
                    // Pasamos los datos para enviar el email
                    EnvioMail _envMail = new EnvioMail();

                    // El mensaje para enviar
                    string mensaje = "";
                    string linkCont = "";
                    string url = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath;
                    string route = url + "/Cliente/DescargaContratos/Contrato.aspx";
                    // "Contrato por Plan" is the name GuardarActualizar passes for type-4
                    // contracts without a configured description, and it switches to the plan
                    // contract page.
                    if (TipoContrato == "Contrato por Plan")
                    {
                        route = url + "/Cliente/DescargaContratos/ContratoPlan.aspx";
                    }
                    // Query string: id is the gym, cli is the client, idC is the signed record id
                    // and T is the type name with spaces turned into underscores. For example,
                    // "Contrato por Plan" becomes "Contrato_por_Plan". link is the same address
                    // without the anchor tag.
                    linkCont = "<a href='" + route + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_") + "'>Descargar</a>";
                    string link = route + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_");

                    // Template with ##...## placeholders, filled below: ##LinkCont## becomes an
                    // anchor and ##Link## the bare address.
                    mensaje = @"<h4>Hola!</h4> ##NombreCliente## !
                                <br/> Puedes ##LinkCont## tu ##TipoContrato##,
                               <br/>En el siguiente link: 
                                 ##Link##   
                                <br/>Es recomendable comenzar la descarga con Google Chrome  
                               <br/>Puedes imprimirlo o guardarlo como .PDF
                               <br/>Por favor no responder este email, es informativo.";
                    // Reemplazamos datos en el mensaje
                    mensaje = mensaje.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                    // Each placeholder is replaced in its written, lowercase and uppercase forms,
                    // each time with a trimmed value. The first replacement of ##NombreCliente##
                    // uses the untrimmed name.
                    mensaje = mensaje.Replace("##TipoContrato##", TipoContrato.Trim()).Replace("##TipoContrato##".ToLower(), TipoContrato.Trim()).Replace("##TipoContrato##".ToUpper(), TipoContrato.Trim());
                    mensaje = mensaje.Replace("##LinkCont##", linkCont.Trim()).Replace("##LinkCont##".ToLower(), linkCont.Trim()).Replace("##LinkCont##".ToUpper(), linkCont.Trim());
                    mensaje = mensaje.Replace("##Link##", link.Trim()).Replace("##Link##".ToLower(), link.Trim()).Replace("##Link##".ToUpper(), link.Trim());

                    // result becomes true only if the send call returns without throwing. Any
                    // exception is swallowed and reported to the caller as false.
                    _envMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, datoSsion.NombreGimnasio + " - ¡Descarga tu contrato!", mensaje);
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks, in order, whether a client may sign the comma-separated contract type codes in
        /// tipo: session, client exists, client has a current regular or special plan, and
        /// fingerprint registered unless the client is flagged cli_sin_huella. Then each code gets
        /// its own checks. Any failure throws with a Spanish message that the client script shows,
        /// and that discards the items already built. On success it returns one ClientesPlanV per
        /// code.
        /// </summary>
        [WebMethod]
        public static List<ClientesPlanV> ConsultaClienteV(string identificacion, string tipo)
        {
            ObjSession datoSsion = new ObjSession();
            datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // This session error text is "SesionMuerta", while the other web methods use
            // "DeadSession".
            if (datoSsion == null) { throw new Exception("SesionMuerta"); }
            ContratoFirmaBll contrB = new ContratoFirmaBll();
            List<ClientesPlanV> lista = new List<ClientesPlanV>();

            // These tables are replaced by the results of ConsultaSp inside the loop.
            DataTable dt = new DataTable("tblResultado");
            DataTable dtC = new DataTable("tblResultadoC");
            DataTable dtR = new DataTable("tblResultadoR");
            DataTable dtFirma = new DataTable("tblResultadoR");

            PlanesUsuarioBll _regPlanUsuario = new PlanesUsuarioBll(datoSsion.cdgimnasio);
            List<gim_planes_usuario> lstPlanesUsuario = new List<gim_planes_usuario>();

            PlanesUsuarioEspecialBll _planesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(datoSsion.cdgimnasio);
            List<gim_planes_usuario_especiales> listaPlanesEspeciales = new List<gim_planes_usuario_especiales>();

            ClientesBll _cliB = new ClientesBll(datoSsion.cdgimnasio);
            gim_clientes cli = new gim_clientes();
            cli = _cliB.GetClienteByIdentificacion(identificacion, datoSsion.cdgimnasio);
            bool val = false;
            if (cli != null)
            {
                // The client's "no fingerprint" flag; it also becomes bithuella on every returned
                // item.
                val = cli.cli_sin_huella;
            }
            else
            {
                throw new Exception("El cliente no existe");
            }

            lstPlanesUsuario = _regPlanUsuario.GetListaPlanesUsuariosVigentes(identificacion, datoSsion.cdgimnasio);
            listaPlanesEspeciales = _planesUsuarioEspecialBll.GetListaPlanesUsuariosEspecialesVigentes(identificacion, datoSsion.cdgimnasio);

            // Throws only when both the regular and the special plan lists are null or empty; one
            // current plan of either kind is enough.
            if ((lstPlanesUsuario == null || lstPlanesUsuario.Count == 0) &&
                (listaPlanesEspeciales == null || listaPlanesEspeciales.Count == 0))
            {
                throw new Exception("El cliente no tiene plan adquirido para firmar");
            }


            HuellaBll huellaBll = new HuellaBll(datoSsion.cdgimnasio);
            List<eHuellas> lstHuellas = new List<eHuellas>();
            lstHuellas = huellaBll.ClienteHuellaLista(identificacion, datoSsion.cdgimnasio);

            // A fingerprint is required only when the client is not flagged to sign without one.
            if (!val)
            {
                if (!(lstHuellas.Count > 0))
                {
                    throw new Exception("El cliente no tiene huella registrada");
                }
            }

            // For example, "1,3," splits into "1", "3" and "". The empty entry is skipped, and a
            // non-numeric code throws FormatException at the first Convert.ToInt32.
            string[] arryCont = tipo.Split(',');

            for (int i = 0; i < arryCont.Length; i++)
            {
                if (arryCont[i].Trim() == string.Empty) continue;
                // Display name used only in messages. Codes 1 to 4 have their own names, and any
                // other code gets the biometric consent name.
                string contratoName = arryCont[i].ToString() == "1" ? "Contrato General" :
                             arryCont[i].ToString() == "2" ? "Contrato de Entrenamiento Personalizado" :
                             arryCont[i].ToString() == "3" ? "Contrato Consentimiento Informado" :
                             arryCont[i].ToString() == "4" ? "Contrato de planes" : "Consentimiento de datos biométricos" ;

                // Valida si ya existe la firma con el tipo de contrato
                 dtFirma = contrB.ConsultaSp("VALIDARCONTRATOVIGENCIA", identificacion, Convert.ToInt32(arryCont[i].ToString()), datoSsion.cdgimnasio);
                // An empty VALIDARCONTRATOVIGENCIA result is reported as the contract already
                // being signed.
                if (dtFirma.Rows.Count == 0)
                {
                    throw new Exception("El contrato " + contratoName + " ya fue firmado, por lo tanto será quitada su selección");
                }


                // Valida si el plan del cliente está vencido
                dtR = contrB.ConsultaSp("VALIDARREQUIEREFIRMAVIGENCIA", identificacion, Convert.ToInt32(arryCont[i].ToString()), datoSsion.cdgimnasio);
                // An empty VALIDARREQUIEREFIRMAVIGENCIA result is reported as no current plan.
                if (dtR.Rows.Count == 0)
                {
                    throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                }


                // Traemos los datos del tipo de contrato.
                ContratoBll _regContrato = new ContratoBll(datoSsion.cdgimnasio);
                gim_contrato cont = new gim_contrato();
                // Type 4 (plan contracts) skips the configured-contract lookup and the signed
                // check. Other codes need a configured gim_contrato and no existing signature.
                if (arryCont[i].ToString() != "4")
                {
                    cont = _regContrato.ContratoTipo(datoSsion.cdgimnasio, Convert.ToInt32(arryCont[i].ToString()));
                    if (cont != null)
                    {
                        // Valida si ya existe la firma del vigente
                        dtC = contrB.ConsultaSp("VALIDARCONTRATOFIRMADO", identificacion, Convert.ToInt32(cont.int_fkTipoContrato), datoSsion.cdgimnasio);
                        // VALIDARCONTRATOFIRMADO is queried with the contract's
                        // int_fkTipoContrato, not the raw code, and any returned row means it is
                        // already signed.
                        if (dtC.Rows.Count > 0)
                        {
                            throw new Exception("El contrato " + contratoName + " ya fue firmado, por lo tanto será quitada su selección");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontro el tipo de contrato");
                    }
                }

                if (arryCont[i].ToString() != "")
                {
                    // Only the first VALIDARREQUIEREFIRMA row is used here, even when the client
                    // has several plans. GuardarActualizar later signs every row.
                    dt = contrB.ConsultaSp("VALIDARREQUIEREFIRMA", identificacion, Convert.ToInt32(arryCont[i].ToString()), datoSsion.cdgimnasio);
                    if (dt.Rows.Count > 0)
                    {
                        ClientesPlanV item = new ClientesPlanV();
                        item.CLIENTE = dt.Rows[0]["CLIENTE"].ToString();
                        item.cli_identifi = dt.Rows[0]["cli_identifi"].ToString();
                        item.plusu_numero_fact = dt.Rows[0]["plusu_numero_fact"].ToString();
                        item.tipo = dt.Rows[0]["tipo"].ToString();
                        // Huella is left unset; only the no-fingerprint flag is returned.
                        item.bithuella = val;

                        lista.Add(item);
                    }
                    else
                    {
                        throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Lista las facturas del cliente
        /// </summary>
        /// <param name="identificacion"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<FacturaList> FacturaListCliente(string identificacion)
        {
            ObjSession datoSsion = new ObjSession();
            datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (datoSsion == null) { throw new Exception("DeadSession"); }

            ContratoFirmaBll contrB = new ContratoFirmaBll();
            List<FacturaList> lstFacturas = new List<FacturaList>();
            DataTable dt = new DataTable("tblResultado");
            // The type argument is 0 here because this procedure lists purchases rather than
            // checking a contract type.
            dt = contrB.ConsultaSp("SELECCIONACLIENTEFACT", identificacion, 0, datoSsion.cdgimnasio);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FacturaList item = new FacturaList();

                    item.Dian = dt.Rows[i]["Dian"].ToString();
                    item.Factura = dt.Rows[i]["Factura"].ToString();
                    // The purchase date is parsed from its text and reformatted as a short date in
                    // the server culture. An empty or non-date value throws FormatException.
                    item.Fecha_Compra = Convert.ToDateTime(dt.Rows[i]["Fecha_Compra"].ToString()).ToShortDateString();
                    item.Producto = dt.Rows[i]["Producto"].ToString();
                    item.Cobro = dt.Rows[i]["Cobro"].ToString();
                    item.codcobro = dt.Rows[i]["codcobro"].ToString();
                    lstFacturas.Add(item);
                }
            }
            return lstFacturas;
        }

        /// <summary>
        /// Carga los contratos que dependen del codigo de contrato
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="identificacion"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<DatoContrato> DetalleContrato(int tipo, string identificacion)
        {
            // Builds the contract text to sign for one type code. It returns an empty list rather
            // than throwing when the contract or the client is not found.
            ObjSession datoSsion = new ObjSession();
            datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (datoSsion == null) { throw new Exception("DeadSession"); }

            List<DatoContrato> lista = new List<DatoContrato>();

            ContratoBll _regContrato = new ContratoBll(datoSsion.cdgimnasio); 
            gim_contrato cont = new gim_contrato();
            cont = _regContrato.ContratoTipo(datoSsion.cdgimnasio, tipo);
            if (cont != null)
            {

                ClientesBll _cliB = new ClientesBll(datoSsion.cdgimnasio);
                gim_clientes cli = new gim_clientes();
                cli = _cliB.GetClienteByIdentificacion(identificacion, datoSsion.cdgimnasio);
                if (cli != null)
                {
                    DatoContrato item = new DatoContrato();
                    item.cont_codigo = cont.cont_codigo;
                    string firmaResponsable = "";
                    if (cont.cont_firma_responsable != null)
                    {
                        byte[] bytes;
                        // The responsible party's stored signature is sent as base64 text so the
                        // page can show it; without one it is an empty string.
                        bytes = cont.cont_firma_responsable.ToArray();
                        firmaResponsable = Convert.ToBase64String(bytes);
                    }
                    item.cont_firma_responsable = firmaResponsable;
                    // Fills the <<...>> placeholders with the client's full name and id, the
                    // employee from the session and today's server date. Only exact-case matches
                    // are replaced.
                    item.cont_texto = cont.cont_texto
                        .Replace("<<NombreCliente>>", cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido)
                        .Replace("<<IdentificacionCliente>>", identificacion)
                        .Replace("<<NombreEmpleado>>", datoSsion.NombreUsuario + " " + datoSsion.ApellidoUsuario)
                        .Replace("<<IdentificacionEmpleado>>", datoSsion.IdentificacionUsuario)
                        .Replace("<<FechaFirma>>", DateTime.Now.ToShortDateString());
                    // A null contract type converts to 0 here.
                    item.int_fkTipoContrato = Convert.ToInt32(cont.int_fkTipoContrato);
                    lista.Add(item);
                }
            }
            return lista;
        }

        /// <summary>
        /// Guarda los datos del contrato firmado por el cliente
        /// </summary>
        /// <param name="jsonClase"></param>
        /// <returns></returns>
        [WebMethod]
        public static bool GuardarActualizar(gimdetalle_contrato jsonClase)
        {
            // Saves signatures for every comma-separated type code in jsonClase.tipo. For each
            // code, every VALIDARREQUIEREFIRMA row, one per current plan, becomes its own
            // gim_detalle_contrato with the same signature image. Each record then gets the
            // questionnaire answers and an email link. Nothing is rolled back, so an exception on
            // a later code or row leaves the earlier records, answers and mails in place.
            ObjSession datoSsion = new ObjSession();
            datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (datoSsion == null) { throw new Exception("DeadSession"); }

            // A null tipo throws NullReferenceException here. Blank entries are skipped in the
            // loop.
            string[] arrayCont = jsonClase.tipo.Split(',');

            if (arrayCont.Length > 0)
            {
                for (int i = 0; i < arrayCont.Length; i++)
                {
                    if (arrayCont[i].Trim() == string.Empty) continue;
                    // Valida si los datos se pueden guardar y si hay plan vigente
                    ContratoFirmaBll _contB = new ContratoFirmaBll();
                    DataTable dt = new DataTable("tblResultado");
                    // The client document travels as a double and is turned into text for every
                    // lookup in this method.
                    dt = _contB.ConsultaSp("VALIDARREQUIEREFIRMA", jsonClase.dtcont_doc_cliente.ToString(), Convert.ToInt32(arrayCont[i].ToString()), datoSsion.cdgimnasio);
                    if (dt.Rows.Count > 0)
                    {
                        for (int s = 0; s < dt.Rows.Count; s++)
                        {
                            gim_detalle_contrato item = new gim_detalle_contrato();
                            string plan = dt.Rows[s]["plusu_numero_fact"].ToString();
                            string tipPlan = dt.Rows[s]["Tipo_plan"].ToString();
                            string sucusal = dt.Rows[s]["plusu_sucursal"].ToString();
                            string fkdiaCod = dt.Rows[s]["plusu_fkdia_codigo"].ToString();
                            item.cdgimnasio = datoSsion.cdgimnasio;
                            // The check runs for each row before anything for that row is stored.
                            // A null signature passes it, and Base64ToImage then returns null.
                            if (jsonClase.dtcont_firma_cliente == "")
                            {
                                throw new Exception("Recuerda firmar el contrato");
                            }
                            // The signature drawn by the client is what gets stored in the huella
                            // field, decoded from its base64 image.
                            item.dtcont_huella_cliente = Base64ToImage(jsonClase.dtcont_firma_cliente);
                            item.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                            item.bits_replica = jsonClase.bits_replica;
                            item.bool_modificado_replica = jsonClase.bool_modificado_replica;
                            item.dtcont_doc_cliente = jsonClase.dtcont_doc_cliente;
                            item.dtcont_fecha_firma = DateTime.Now;
                            ClientesBll _cliB = new ClientesBll(datoSsion.cdgimnasio);
                            gim_clientes cli = new gim_clientes();
                            cli = _cliB.GetClienteByIdentificacion(jsonClase.dtcont_doc_cliente.ToString(), datoSsion.cdgimnasio);
                            if (cli != null)
                            {
                                // Guardian flag: a client with a non-blank cli_acudiente is marked
                                // as signed by a guardian, a blank one as not. A null guardian or
                                // a missing client falls back to the flag the browser sent.
                                if (cli.cli_acudiente != null)
                                {
                                    item.dtcont_firmado_acudiente = cli.cli_acudiente.ToString().Trim() != "" ? true : false;
                                }
                                else
                                {
                                    item.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                                }
                            }
                            else
                            {
                                item.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                            }

                         
                            int tipoContrato = Convert.ToInt32(arrayCont[i].ToString());
                            // Traemos los datos del tipo de contrato.
                            ContratoBll _regContrato = new ContratoBll(datoSsion.cdgimnasio);
                            gim_contrato cont = new gim_contrato();
                            PlanesUsuarioBll _regPlanUser = new PlanesUsuarioBll(datoSsion.cdgimnasio);
                            gim_planes_usuario planUser = new gim_planes_usuario();
                            // For configured types, the contract text and key come from the stored
                            // contract, overriding the text sent by the browser. The plan fields
                            // come from the current row.
                            if (tipoContrato != 4)
                            {
                                cont = _regContrato.ContratoTipo(datoSsion.cdgimnasio, tipoContrato);
                                if (cont != null)
                                {
                                    item.dtcont_FKcontrato = cont.int_fkTipoContrato.Value;
                                    item.dtcont_txtContrato = cont.cont_texto;
                                }
                                else
                                {
                                    throw new Exception("No se encontró el tipo de contrato configurado");
                                }
                                item.dtcont_fkdia_codigo = Convert.ToInt32(fkdiaCod);
                                item.dtcont_modificado = 1;
                                item.dtcont_numero_plan = Convert.ToInt32(plan);
                                item.dtcont_sucursal_plan = Convert.ToInt32(sucusal);
                                item.dtcont_tipo_plan = Convert.ToInt32(tipPlan);
                            }
                            else
                            {
                                // For type 4, the plan is looked up by the plan number the browser
                                // sent. If found, its fields are used with plan type 2; otherwise
                                // the current row's values are used. The text stays as sent.
                                planUser = _regPlanUser.PlanUsuarioNumIdent(jsonClase.dtcont_numero_plan, datoSsion.cdgimnasio, jsonClase.dtcont_doc_cliente.ToString());
                                item.dtcont_FKcontrato = 4;
                                item.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                                if (planUser != null)
                                {
                                    item.dtcont_fkdia_codigo = Convert.ToInt32(planUser.plusu_fkdia_codigo);
                                    item.dtcont_modificado = 1;
                                    item.dtcont_numero_plan = Convert.ToInt32(planUser.plusu_numero_fact);
                                    item.dtcont_sucursal_plan = Convert.ToInt32(planUser.plusu_sucursal);
                                    item.dtcont_tipo_plan = Convert.ToInt32(2);
                                }
                                else
                                {
                                    item.dtcont_fkdia_codigo = Convert.ToInt32(fkdiaCod);
                                    item.dtcont_modificado = 1;
                                    item.dtcont_numero_plan = Convert.ToInt32(plan);
                                    item.dtcont_sucursal_plan = Convert.ToInt32(sucusal);
                                    item.dtcont_tipo_plan = Convert.ToInt32(tipPlan);
                                }
                            }

                      
                            if (item != null)
                            {
                                // The returned id links the questionnaire rows and becomes idC in
                                // the emailed link.
                                int resultado = _contB.InsertarContratoDetalle(item);

                                // Almacena los detalles de las respuestas de las preguntas hechas
                                DetallePreguntas(datoSsion.cdgimnasio, resultado, jsonClase.cuestionario, jsonClase.cuestionarioRespuesta, datoSsion.IdSucursal);

                                if (cli != null)
                                {
                                    // Email is attempted only when the client has a mail address.
                                    if (cli.cli_mail != null)
                                    {
                                        // Preparamos datos de el email
                                        string nombre = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
                                        gim_tipo_contrato tipoContrato1 = new gim_tipo_contrato();
                                        // For type 4, cont is still the object created above, not
                                        // a configured contract.
                                        tipoContrato1 = _regContrato.getTipoContratosCod(datoSsion.cdgimnasio , Convert.ToInt32(cont.int_fkTipoContrato));
                                        string tipoContName = "";
                                        if (tipoContrato1 != null)
                                        {
                                            tipoContName = tipoContrato1.gim_descripcion.ToString();
                                        }
                                        else
                                        {
                                            // Type 4 falls back to "Contrato por Plan", which
                                            // makes EnvioCorreo link the plan contract page; other
                                            // types without a description get an empty name.
                                            tipoContName = tipoContrato.ToString() == "4" ? "Contrato por Plan" : "";
                                        }

                                        LogEmailSendingHelper _logMailHL = new LogEmailSendingHelper();
                                        // Enviamos el email
                                        bool emailSend = EnvioCorreo(jsonClase.dtcont_doc_cliente.ToString(), nombre, cli.cli_mail.Trim(), datoSsion.cdgimnasio, resultado.ToString(), tipoContName);

                                        // The send is logged only for type 4 contracts whose mail
                                        // went out.
                                        if (tipoContrato == 4 & emailSend)
                                        {
                                            // Logged only when a plan was found;
                                            // plusu_codigo_plan.Value throws if that plan has no
                                            // plan code.
                                            if (planUser != null) _logMailHL.InsertLogEmailSending(datoSsion.cdgimnasio, datoSsion.IdSucursal, planUser.plusu_numero_fact, jsonClase.dtcont_doc_cliente.ToString(), nombre, planUser.plusu_codigo_plan.Value, cli.cli_mail.Trim());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo cargar los datos para guardar la firma.");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                    }
                }
            }
            else
            {
                throw new Exception("No se encontraron contratos para firmar.");
            }

            return true;
        }
        /// <summary>
        /// Obtiene las preguntas de cada contrato
        /// </summary>
        /// <param name="cdcontrato"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<gim_preguntas> Preguntas(int cdcontrato)
        {

            ObjSession datoSsion = new ObjSession();
            datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (datoSsion == null) { throw new Exception("DeadSession"); }
            // Instanciamos la clase
            ContratoBll c = new ContratoBll();
            // Consultamos lo que queremos realizar
            List<gim_preguntas> lstpreg = new List<gim_preguntas>();
            // Returns the questions configured for the contract in the session's gym, whose
            // answers come back to GuardarActualizar as the cuestionario strings.
            lstpreg = c.getPreguntas(datoSsion.cdgimnasio, cdcontrato);
            return lstpreg;
        }

        [WebMethod]
        public static List<huellaCodigo> cargarHuellas(string identificacion)
        {
            ObjSession datoSsion = new ObjSession();
            datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (datoSsion == null) { throw new Exception("DeadSession"); }
            // Instanciamos la clase
            HuellaBll c = new HuellaBll();
            List<gim_huellas> lstHu = new List<gim_huellas>();
            List<huellaCodigo> lstCarga = new List<huellaCodigo>();
            // Each fingerprint row becomes a huellaCodigo with hue_identifi as text and the raw
            // hue_dato bytes. A row without data keeps a null huella.
            foreach (var item in lstHu)
            {
                huellaCodigo codigos = new huellaCodigo();
                codigos.codigo = item.hue_identifi.ToString();
                string firmaResponsable = "";
                if (item.hue_dato != null)
                {
                    byte[] bytes;
                    bytes = item.hue_dato.ToArray();
                    codigos.huella = bytes;
                    firmaResponsable = Convert.ToBase64String(bytes);
                }
                lstCarga.Add(codigos);
            }
            return lstCarga;
        }

        [WebMethod]
        public static List<Conexiones> ConsultaPuertos()
        {
            try
            {
                ObjSession datoSsion = new ObjSession();
                datoSsion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (datoSsion == null) { throw new Exception("DeadSession"); }

                List<Conexiones> lstCon = new List<Conexiones>();
                Conexiones cone = new Conexiones();
                cone.gym = datoSsion.cdgimnasio.ToString();
                // A missing IPSuprema or PuertoSuprema setting makes ToString throw. The catch
                // then rethrows with a reminder to add the settings.
                cone.ip = System.Configuration.ConfigurationSettings.AppSettings["IPSuprema"].ToString();
                cone.puerto = System.Configuration.ConfigurationSettings.AppSettings["PuertoSuprema"].ToString();
                lstCon.Add(cone);
                return lstCon;
            }
            catch (Exception ex)
            {
               // Every error, including the missing-session one, reaches the caller with this
               // prefix in front of its message.
               throw new Exception("Recuerda agregar los parametros de configuración " + ex.Message);
            }
        }

        #region Clases
        /// <summary>
        /// Result of ConsultaClienteV, serialized to JSON for client script, so the property names
        /// are the keys the page reads.
        /// </summary>
        public class ClientesPlanV
        {
            public string tipo { get; set; }
            public string plusu_numero_fact { get; set; }
            public string cli_identifi { get; set; }
            public string CLIENTE { get; set; }
            public bool bithuella { get; set; }
            public string Huella { get; set; }
        }

        /// <summary>
        /// One purchase row for FacturaListCliente, with every value, the date included, already
        /// turned into text.
        /// </summary>
        public class FacturaList
        {
            public string Factura { get; set; }
            public string Producto { get; set; }
            public string Fecha_Compra { get; set; }
            public string Dian { get; set; }
            public string Cobro { get; set; }
            public string codcobro { get; set; }
        }

        /// <summary>
        /// Result of DetalleContrato. Only cont_codigo, cont_texto, cont_firma_responsable and
        /// int_fkTipoContrato are filled there.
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
        /// Body posted to GuardarActualizar. tipo holds comma-separated type codes,
        /// dtcont_firma_cliente holds the base64 signature image, and cuestionario and
        /// cuestionarioRespuesta hold the pipe-separated questions and answers. dtcont_numero_plan
        /// is used only for type 4.
        /// </summary>
        public class gimdetalle_contrato
        {
            public int dtcont_FKcontrato { get; set; }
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
        /// Fingerprint entry returned by cargarHuellas: an identifier as text plus the raw template
        /// bytes.
        /// </summary>
        public class huellaCodigo
        {
            public string codigo { get; set; }
            public byte[] huella { get; set; }
        }

        /// <summary>
        /// Fingerprint reader settings returned by ConsultaPuertos: address and port from the app
        /// settings plus the session's gym code.
        /// </summary>
        public class Conexiones
        {
            public string ip { get; set; }
            public string puerto { get; set; }
            public string gym { get; set; }
        }
        #endregion
    }
}
