/*
 * Backs a gym self-registration page: it validates and saves a client's form data, sends a
 * contract-signing email, stores and reads profile photos, works out plan start and end dates, and
 * loads promotional plan prices. GuardarDatosClienteAutoregistro is the saving entry point. It
 * loads the gym and then takes one of two paths: the full validation chain plus an update of an
 * existing client, or the courtesy validation chain plus creation through
 * SaveRegisterClient_SesionDatosCliente. Every validation or save failure is raised as an
 * Exception whose Spanish message reaches the web method's caller. Static web methods that need
 * instance members create a new Autoregistro_Shop just to call them.
 */
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Net;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using barcodescsharp;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Http;
using Openpay.Entities;
using Microsoft.Reporting.WebForms;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region metodos para Fecha Plan Especial
        /// <summary>
        /// Works out the start and end of a new period for plan getidplan. The base is the later
        /// expiry of the client's last regular plan and last special plan, or today when neither
        /// exists. If that expiry is already past, the period starts today instead. An id of 0 or
        /// less skips the plan lookup and returns today for both dates with dias 0. A missing plan
        /// or an empty pla_tipo throws "El plan no existe". Convert.ToInt32 maps a null id to 0 and
        /// throws FormatException on non-numeric text.
        /// </summary>
        private static DatosFechas ListaFechaFinIni_Esp(int cdgimnasio, string getidentificacion, string getidplan)
        {
            // Holds the candidate start date. It only changes when at least one previous plan
            // exists, and only the branches that check for previous plans read it.
            var startDate = System.DateTime.Now;
            // ultimo plan vigente
            var dateExp = System.DateTime.Now;
            string cc = System.Convert.ToString(getidentificacion);
            int idplan = System.Convert.ToInt32(getidplan);
            int semanaspoliticaspromocion = 0;
            var tipo = string.Empty;
            var tipoMensualidad = string.Empty;
            var cantidad = 0;
            var vigencia = 0;
            var boolpuntos = false;
            var Intpuntos = 0;
            var Numtiquetes = 0;
            var valor = 0;
            var totalpago = 0;
            int dias = 0;
            // The plan id itself is what the positive check below uses to decide whether any plan
            // lookup happens.
            semanaspoliticaspromocion = idplan;
            var Lista = new List<DatosFechas>();
            PlanesBll _plan = new PlanesBll(cdgimnasio);
            gim_planes _planes = new gim_planes();
            PlanesUsuarioBll _bllPlanUs = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario _gim_plus = new gim_planes_usuario();
            // Both the last regular plan and the last special plan are fetched, so a renewal
            // continues after whichever one ends later.
            _gim_plus = _bllPlanUs.GetUltimoPlanDelCliente(cc, cdgimnasio);
            PlanesUsuarioEspecialBll _bllPlanUsE = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales _gim_plusE = new gim_planes_usuario_especiales();
            _gim_plusE = _bllPlanUsE.GetUltimoPlanDelCliente(cc, cdgimnasio);
            // With both plans present, the later expiry wins. When the dates are equal, both ifs
            // assign the same date, so the result is unchanged.
            if (_gim_plus != null && _gim_plusE != null)
            {
                var fechavcplan = System.Convert.ToDateTime(_gim_plus.plusu_fecha_vcto);
                var fechavcplanespecial = System.Convert.ToDateTime(_gim_plusE.plusu_fecha_vcto);
                if (fechavcplan.Date >= fechavcplanespecial.Date)
                {
                    startDate = fechavcplan.Date;
                }
                if (fechavcplanespecial.Date >= fechavcplan.Date)
                {
                    startDate = fechavcplanespecial.Date;
                }
            }
            if (_gim_plus != null && _gim_plusE == null)
            {
                var fechavcplan = System.Convert.ToDateTime(_gim_plus.plusu_fecha_vcto);
                startDate = fechavcplan.Date;
            }
            if (_gim_plus == null && _gim_plusE != null)
            {
                var fechavcplanespecial = System.Convert.ToDateTime(_gim_plusE.plusu_fecha_vcto);
                startDate = fechavcplanespecial.Date;
            }
            dateExp = DateTime.Now;
            // dateUtilesRenovar becomes the returned start date. It keeps today's date and time
            // unless a still-running plan moves it to that plan's expiry.
            var dateUtilesRenovar = System.DateTime.Now;
            var cuotaCalc = System.DateTime.Now;
            var RenovFecha = System.DateTime.Now;
            var PlusInsc = System.DateTime.Now;
            if (semanaspoliticaspromocion > 0)
            {
                _planes = _plan.GetPlanByIdPlan(semanaspoliticaspromocion, cdgimnasio);
                if (_planes != null)
                {
                    tipo = _planes.pla_tipo;
                    tipoMensualidad = _planes.pla_tipoMensualidad;
                    // Each plan number is read through its text form. A value whose text is empty
                    // becomes 0 (false for the points flag) instead of reaching Convert, which
                    // would throw on "".
                    cantidad = _planes.pla_cantidad.ToString() == null ? 0 : (_planes.pla_cantidad.ToString() == "" ? 0 : System.Convert.ToInt32(_planes.pla_cantidad.ToString()));
                    vigencia = _planes.pla_vigencia.ToString() == null ? 0 : (_planes.pla_vigencia.ToString() == "" ? 0 : System.Convert.ToInt32(_planes.pla_vigencia.ToString()));
                    boolpuntos = _planes.pla_boolesquemapuntos.ToString() == null ? false : (_planes.pla_boolesquemapuntos.ToString() == "" ? false : System.Convert.ToBoolean(_planes.pla_boolesquemapuntos.ToString()));
                    Intpuntos = _planes.pla_intpuntos.ToString() == null ? 0 : (_planes.pla_intpuntos.ToString() == "" ? 0 : System.Convert.ToInt32(_planes.pla_intpuntos.ToString()));
                    Numtiquetes = _planes.pla_can_tiq_spi.ToString() == null ? 0 : (_planes.pla_can_tiq_spi.ToString() == "" ? 0 : System.Convert.ToInt32(_planes.pla_can_tiq_spi.ToString()));

                    if (tipo != string.Empty)
                    {
                        // dias defaults to cantidad. Under type M it means days or months
                        // depending on pla_tipoMensualidad. A tipo other than M or T, or an M plan
                        // whose monthly type is neither D nor M, leaves the end date as now and
                        // returns dias as cantidad.
                        dias = cantidad;
                        if (tipo.Trim() == "M")
                        {
                            if (tipoMensualidad.Trim() == "D")
                            {
                                // With no previous plan, the period starts today and counts today
                                // as day one. For example, cantidad 30 gives an end date 29 days
                                // after today.
                                if (_gim_plus == null && _gim_plusE == null)
                                {
                                    dateExp = dateUtilesRenovar.AddDays(dias - 1);
                                    var fechaFin = dateExp - dateUtilesRenovar;
                                }
                                else
                                {
                                    // A plan expiring today or later makes the new period start on
                                    // that expiry day itself, not the day after. An expired plan
                                    // falls through to a start of today.
                                    if (startDate.Date >= System.DateTime.Now.Date)
                                    {
                                        var startDateAux = startDate;
                                        dateExp = startDateAux.AddDays(dias - 1);
                                        dateUtilesRenovar = startDateAux;

                                    }
                                    else
                                    {
                                        dateExp = dateUtilesRenovar.AddDays(dias - 1);
                                    }
                                }
                            }
                            // Month-based plans add whole months and then recompute dias as the
                            // real day count. Unlike the day branches, there is no minus one. For
                            // example, one month from the 10th of a 30-day month ends on the 10th
                            // of the next month with dias 30.
                            if (tipoMensualidad.Trim() == "M")
                            {
                                if (_gim_plus == null && _gim_plusE == null)
                                {
                                    // AddMonths clamps to the last valid day of the month. A
                                    // one-month plan starting on a 31st can therefore end on the
                                    // 28th to 30th, and dias shrinks to match.
                                    dateExp = dateUtilesRenovar.AddMonths(dias);
                                    dias = (dateExp - dateUtilesRenovar).Days;
                                }
                                else
                                {
                                    if (startDate.Date >= System.DateTime.Now.Date)
                                    {
                                        var startDateAux = startDate;
                                        dateExp = startDateAux.AddMonths(dias);
                                        dias = (dateExp - startDateAux).Days;
                                        dateUtilesRenovar = startDateAux;
                                    }
                                    else
                                    {
                                        // cantidad still equals dias at this point, so this
                                        // matches the other month branches.
                                        dateExp = dateUtilesRenovar.AddMonths(cantidad);
                                        dias = (dateExp - dateUtilesRenovar).Days;
                                    }
                                }

                            }
                        }
                        // Ticket-type plans take their length in days from pla_vigencia rather
                        // than pla_cantidad, with the same inclusive-first-day rule as the
                        // day-based monthly plans.
                        if (tipo.Trim() == "T")
                        {
                            dias = vigencia;
                            if (_gim_plus == null && _gim_plusE == null)
                            {
                                dateExp = dateUtilesRenovar.AddDays(dias - 1);
                                var fechaFin = dateExp - dateUtilesRenovar;
                            }
                            else
                            {
                                if (startDate.Date >= System.DateTime.Now.Date)
                                {
                                    var startDateAux = startDate;
                                    dateExp = startDateAux.AddDays(dias - 1);
                                    dateUtilesRenovar = startDateAux;

                                }
                                else
                                {
                                    dateExp = dateUtilesRenovar.AddDays(dias - 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("El plan no existe");
                    }
                }
                else
                {
                    throw new Exception("El plan no existe");
                }
            }
            // Only this single DatosFechas is returned; cliente is left blank for the caller to
            // fill.
            var date = new DatosFechas();
            date.cc = cc;
            date.cliente = "";
            date.fechafin = dateExp.ToString("dd/MM/yyyy");
            date.fechainicio = dateUtilesRenovar.ToString("dd/MM/yyyy");
            // diasvence uses TimeSpan.Days, which truncates toward zero, and DateTime.Now here is
            // read slightly later than the base date. For example, an end exactly 29 days after
            // the earlier reading comes out as 28 remaining days.
            System.TimeSpan diff12 = dateExp - System.DateTime.Now;
            double days12 = (double)diff12.Days;
            date.diasVigencia = dias;
            date.diasvence = days12.ToString();
            Lista.Add(date);
            return date;
        }
        #endregion
        #region validar datos para registro cortesia
        /// <summary>
        /// Runs the courtesy-registration checks in a fixed order and throws on the first failure,
        /// so the user sees one message at a time. Address, email, cellphone and phone are required
        /// only when the gym's tblConfiguracion flags say so. Identification, names, birth date and
        /// gender are always required.
        /// </summary>
        private static void ValidateDataRegisterCortesia(eDatosRegistro datos, int cdgimnasio, bool dataCommerce)
        {
            //metodo para consultar si en este gimnasio se esta implementando el control de campos con la tabla de 'tblConfiguracion'
            ConfiguracionBll _confg = new ConfiguracionBll(datos.cdgimnasio);
            tblConfiguracion configuracion = new tblConfiguracion();
            configuracion = _confg.GetConfiguration(cdgimnasio);
            Funciones fn = new Funciones();
            /*aqui disparamos las validaciones con los datos que llegan del post*/
            if (!ValidateBranch(datos.idBranch, cdgimnasio))
            {
                throw new Exception("La sucursal enviada no es valida.");
            }
            if (!ValidatePlan(datos.idBranch, cdgimnasio, datos.idPlan))
            {
                throw new Exception("El plan enviado no es valido.");
            }
            if (!ValidateTypeIdentificacion(datos.typeIdentifiClient, cdgimnasio))
            {
                throw new Exception("El tipo de identificación enviado no es valido.");
            }
            if (!ValidateNoEmpty(datos.identifiClient))
            {
                throw new Exception("Por favor ingrese identificación del cliente");
            }
            // The literal "Mayor" marks an adult. Any other value is treated as a guardian
            // identification and must be non-blank after trimming.
            if (datos.acudientId != "Mayor")
            {
                if (string.IsNullOrEmpty(datos.acudientId.Trim()))
                {
                    throw new Exception("Usted es menor de edad, por favor ingrese la identificación de su acudiente.");
                }
            }
            // Nothing returned by this call is checked, so it can only stop registration by
            // throwing.
            ValidateEquiIdentificacion(datos.identifiClient, datos.typeIdentifiClient, cdgimnasio);
            if (!ValidateNoEmpty(datos.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }
            // Names and last names go through the same character check as the address, so they
            // share its allowed-character rule.
            if (!ValidateValidAddres(datos.nameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
            }
            if (!ValidateNoEmpty(datos.lastName))
            {
                throw new Exception("Por favor ingrese el apellido.");
            }
            if (!ValidateValidAddres(datos.lastName))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            }
            // Convert.ToBoolean turns a null configuration flag into false, which makes the field
            // optional.
            if (System.Convert.ToBoolean(configuracion.bitDireccionOBG))
            {
                if (!ValidateNoEmpty(datos.addres))
                {
                    throw new Exception("Por favor ingrese la dirección.");
                }
                if (!ValidateValidAddres(datos.addres))
                {
                    throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
                }
            }
            if (System.Convert.ToBoolean(configuracion.bitEmailOBG))
            {
                if (!ValidateNoEmpty(datos.mail))
                {
                    throw new Exception("Por favor ingrese el correo electrónico.");
                }
                // The email check also receives the identification and gym, so its outcome can
                // depend on more than the format, despite the message.
                if (!ValidateValidEmail(datos.mail, datos.identifiClient, datos.cdgimnasio))
                {
                    throw new Exception("Formato de correo electrónico inválido.");
                }
            }
            if (System.Convert.ToBoolean(configuracion.bitCelularOBG))
            {
                if (!ValidateNoEmpty(datos.cellPhone))
                {
                    throw new Exception("Por favor ingrese el numero de celular.");
                }
                if (!ValidateValidCellPhone(datos.cellPhone))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo celular");
                }
            }
            if (System.Convert.ToBoolean(configuracion.bitTelefonoOBG))
            {
                if (!ValidateNoEmpty(datos.phone))
                {
                    throw new Exception("Por favor ingrese el numero de teléfono.");
                }
                if (!ValidateValidCellPhone(datos.phone))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
                }
            }
            // The birth date must be present, then parse, then pass ValidateValidBirthDate, in
            // that order, so each message matches the first step that fails.
            if (!ValidateNoEmpty(datos.birthDate))
            {
                throw new Exception("Por favor ingrese el su fecha de nacimiento.");
            }
            if (!ValidateBirthDate(datos.birthDate))
            {
                throw new Exception("Formato de fecha de nacimiento invalido");
            }
            if (!ValidateValidBirthDate(datos.birthDate))
            {
                throw new Exception("La fecha de nacimiento debe ser mayor a hoy");
            }
            if (!ValidateNoEmpty(datos.genero))
            {
                throw new Exception("Por favor ingrese el género.");
            }
        }

        #endregion

        #region guardar,eliminar, editar


        /// <summary>
        /// Static web method wrapper: it builds a page instance to reach the instance method. It
        /// returns 1 when the email was sent and 0 otherwise.
        /// </summary>
        [WebMethod]
        public static int sendMailFirmaVirtual(int gymId, string mail, string clientName, string cc)
        {
            Autoregistro_Shop consult = new Autoregistro_Shop();
            var result = consult.sendMailFirma(gymId, mail, clientName, cc);
            return result;
        }

        /// <summary>
        /// Looks up the gym to put its name in the email body, then sends the signing message from
        /// the gym's own mail settings to the given address. The result is 1 or 0 depending on
        /// Enviar_Correo_Desde_Gimnasio.
        /// </summary>
        private int sendMailFirma(int gymId, string mail, string clientName, string cc)
        {
            GimnasioBll _gym = new GimnasioBll(gymId);
            gim_gimnasio datagym = _gym.GetGymById(gymId);
            EnvioMail _env = new EnvioMail();
            string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + "/FirmaVirtual/FirmadeContratoVirtual.aspx?id="+ gymId + "&cc="+ cc;
            string subject = "Firma de contratos y formatos de Gymsoft";
            if (_env.Enviar_Correo_Desde_Gimnasio(gymId, mail, subject, _env.Body_Mail_FirmaCliente(clientName, datagym.gim_nombre_gimnasio, gymId, mail, cc)))
            {
                return 1;
            }
            else
                return 0;
        }
        #endregion

        #region config block

        /// <summary>
        /// Loads the campaign plan values and records a percentage discount as a fraction, so 15
        /// becomes 0.15. A null list from the BLL is returned as is, without a discount.
        /// </summary>
        private static eListaValoresPlan eloadPlansCampanaPorcentajeDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dctoPorCod, int idplan)
        {
            PlanesBll planesBLL = new PlanesBll(cdgimnasio);
            eListaValoresPlan lista = new eListaValoresPlan();
            // A renewal request stays a renewal only if cobrarInscripcion agrees for this client.
            // A false renueve is passed through unchanged.
            if (renueve) { renueve = cobrarInscripcion(identifi, System.Convert.ToInt32(cdgimnasio)); }
            lista = planesBLL.eGetPlansCampanasCodePromo(cdgimnasio, idBranch, renueve, idplan);
            if (lista != null)
            {
                lista.porcentajeDesc_Promo = dctoPorCod / 100;
            }
            return lista;
        }
        /// <summary>
        /// Same as the percentage variant, but the discount is stored as an absolute amount,
        /// unscaled.
        /// </summary>
        private static eListaValoresPlan eloadPlansCampanaValorDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double ValordctoPorCod, int idplan)
        {
            PlanesBll planesBLL = new PlanesBll(cdgimnasio);
            eListaValoresPlan lista = new eListaValoresPlan();
            if (renueve) { renueve = cobrarInscripcion(identifi, System.Convert.ToInt32(cdgimnasio)); }
            lista = planesBLL.eGetPlansCampanasCodePromo(cdgimnasio, idBranch, renueve, idplan);
            if (lista != null)
            {
                lista.valorDesc_Promo = ValordctoPorCod;
            }
            return lista;
        }

        #endregion
        #region metodos para foto 

        /// <summary>
        /// Drops the first 22 characters as the data-URL header and decodes the rest. A null
        /// string, one shorter than 22 characters or invalid Base64 throws inside the try, so the
        /// method returns null.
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
        /// <summary>
        /// Writes the decoded photo to images/FotosUsuarios/&lt;gym&gt;/&lt;cc&gt;.jpg under the
        /// application root, overwriting any earlier file, and then calls
        /// eliminarRegistroFotoReplicada. Returns false for an empty image string, for a target
        /// outside the gym folder, or when any step throws.
        /// </summary>
        public bool GuardarFotoperfil(string getimg_Logo, string cc, int cdgimnasio)
        {
            string strModifiedImageLocation;
            strModifiedImageLocation = string.Empty;

            try
            {
                if (getimg_Logo != "")
                {
                    // From here on cc carries the ".jpg" suffix, including in the
                    // eliminarRegistroFotoReplicada call below.
                    cc = cc.Trim() + ".jpg";
                    getimg_Logo = getimg_Logo.Remove(0, 22); //22 es el numero exacto donde viene el dato de imagen sin la cabecera *data:image/jpeg;base64,*
                    byte[] imageBytes = Convert.FromBase64String(getimg_Logo);
                    strModifiedImageLocation = Server.MapPath("~/images/FotosUsuarios/");
                    strModifiedImageLocation += "\\" + cdgimnasio + "\\";
                    // Path.GetDirectoryName on a path ending in a separator returns the folder
                    // itself, so this creates the per-gym folder when it is missing.
                    if (!Directory.Exists(Path.GetDirectoryName(strModifiedImageLocation)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(strModifiedImageLocation));
                    }
                    // The gym folder's full path is captured before the file name is appended, so
                    // it can serve as the boundary for the check below.
                    string carpetaFotos = Path.GetFullPath(strModifiedImageLocation);
                    strModifiedImageLocation += cc;
                    // Resolving the full path collapses any ".." segments in cc. A name that would
                    // land outside the gym folder is refused before anything is written.
                    if (!Path.GetFullPath(strModifiedImageLocation).StartsWith(carpetaFotos, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }

                    File.WriteAllBytes(strModifiedImageLocation, imageBytes);

                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                    clientesBll.eliminarRegistroFotoReplicada(cdgimnasio, cc);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {

                return false;
            }

        }
        /// <summary>
        /// Returns the client's photo as Base64. It first fetches the stored file over HTTP from
        /// this same application, then falls back to the cli_foto column. It returns "" when the
        /// client is not found or neither source has an image.
        /// </summary>
        public string FotoCliente(string id, int cdgimnasio)
        {
            ClientesBll _cliente = new ClientesBll(cdgimnasio);
            gim_clientes cliente = _cliente.GetClienteByIdentificacionYGym(id, cdgimnasio);
            string imageBase64 = "";
            if (cliente != null)
            {
                var newDirectory = "images//FotosUsuarios//" + cdgimnasio + "//" + cliente.cli_identifi + ".jpg";
                var directory = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "//" + newDirectory;
                var sb = new StringBuilder();
                byte[] imagenNewOld = GetImage(directory);
                if (imagenNewOld != null)
                {
                    sb.Append(Convert.ToBase64String(imagenNewOld, 0, imagenNewOld.Length));
                    // A zero-length download encodes to "", which routes to the database photo
                    // instead of returning an empty image.
                    if (sb.ToString() != "")
                    {
                        imageBase64 = sb.ToString();
                    }
                    else
                    {
                        if (cliente.cli_foto != null)
                        {

                            byte[] imagenDB = cliente.cli_foto.ToArray();
                            imageBase64 = Convert.ToBase64String(imagenDB);
                        }
                    }
                }
                else
                {
                    if (cliente.cli_foto != null)
                    {

                        byte[] imagenDB = cliente.cli_foto.ToArray();
                        imageBase64 = Convert.ToBase64String(imagenDB);
                    }
                }
            }

            return imageBase64;
        }
        /// <summary>
        /// Downloads url with a plain GET and reads exactly ContentLength bytes. Any exception,
        /// including an HTTP error status, returns null. When the server sends no Content-Length,
        /// ContentLength is -1, ReadBytes throws, and the result is null.
        /// </summary>
        private byte[] GetImage(string url)
        {
            Stream stream = null;
            byte[] buffer;
            try
            {
                WebProxy myProxy = new WebProxy();
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                stream = response.GetResponseStream();

                using (BinaryReader br = new BinaryReader(stream))
                {
                    int len = (int)(response.ContentLength);
                    buffer = br.ReadBytes(len);
                    br.Close();
                }

                stream.Close();
                response.Close();
            }
            catch (Exception)
            {

                return buffer = null;
            }
            return buffer;
        }
        #endregion

        #region guardar clientes
        /// <summary>
        /// Saving entry point. rn true means an existing client: run the full validation, call
        /// CreateUserForActiveClient, then update contact data on the stored client. rn false means
        /// a courtesy registration that creates the client. The gym comes from the cdgimnasio
        /// argument, but validation and saving use datosRegistro.cdgimnasio, so both should carry
        /// the same gym. Returns the gym's registration page URL on success.
        /// </summary>
        [WebMethod]
        public static string GuardarDatosClienteAutoregistro(int cdgimnasio, bool rn, int sucursal, eDatosRegistro datosRegistro)
        {
            bool resp = false;
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll _gymbll = new GimnasioBll(System.Convert.ToInt32(cdgimnasio));
            gim = _gymbll.GetGymById(System.Convert.ToInt32(cdgimnasio));

            if (gim != null)
            {
                Funciones fn = new Funciones();
                // getDataCommerce is computed once, passed into validation, and decides whether a
                // user is also saved for a new client.
                bool dataCommerce = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                if (rn == true)
                {
                    ValidateDataRegisterCliente(datosRegistro, datosRegistro.cdgimnasio, dataCommerce);
                    bool validacionCc;
                    // IsNumeric3 decides the flag passed to CreateUserForActiveClient for this
                    // identification.
                    validacionCc = fn.IsNumeric3(datosRegistro.identifiClient);

                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, validacionCc);
                    ClientesBll clienteBLL = new ClientesBll(datosRegistro.cdgimnasio);
                    gim_clientes data = new gim_clientes();
                    data = clienteBLL.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    // If the client is not found, nothing is updated, resp stays false and the
                    // method returns null instead of throwing.
                    if (data != null)
                    {
                        data.cli_celular = datosRegistro.cellPhone;
                        data.RUC = datosRegistro.RUC;
                        data.cli_comercial = System.Convert.ToDouble(datosRegistro.commercialAdviser);
                        // A country is overwritten only when one was actually chosen; 0 keeps the
                        // stored country.
                        if (datosRegistro.idPais != null && datosRegistro.idPais != 0)
                        {
                            data.cli_intPais = datosRegistro.idPais;
                        }
                        // The photo is kept twice: as bytes in cli_foto and as a file on disk. The
                        // file step's result is ignored, so the update goes ahead even if writing
                        // the file fails.
                        if (datosRegistro.foto != "")
                        {
                            data.cli_foto = Base64ToImage(datosRegistro.foto);
                            Autoregistro_Shop dd = new Autoregistro_Shop();
                            dd.GuardarFotoperfil(datosRegistro.foto, data.cli_identifi, data.cdgimnasio);
                        }

                        if (clienteBLL.UpdateCliente(data) == true)
                        {
                            resp = true;
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al Actualizar los datos del cliente: " + datosRegistro.identifiClient.ToString() + ". Por favor comuníquese con el administrador del sistema.");
                        }
                    }
                }
                else
                {
                    int cdgim = datosRegistro.cdgimnasio;
                    ValidateDataRegisterCortesia(datosRegistro, cdgim, dataCommerce);


                    if (SaveRegisterClient_SesionDatosCliente(datosRegistro, dataCommerce) == true)
                    {
                        resp = true;
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al registrar los datos del cliente: " + datosRegistro.identifiClient.ToString() + ". Por favor comuníquese con el administrador del sistema.");
                    }
                }
            }
            else
            {
                throw new Exception("Error, No se Encuentra Gimnasio");
            }
            if (resp == true)
            {
                string url2 = "";
                // Builds the absolute URL of the gym's registration page from the current
                // request's scheme, host and application path, with the gym id as the Id query
                // value.
                url2 = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_urlRegistro + "?Id=" + gim.cdgimnasio;
                return url2;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same check order as the courtesy chain, except address, email, cellphone and phone are
        /// always mandatory here, whatever tblConfiguracion says.
        /// </summary>
        private static void ValidateDataRegisterCliente(eDatosRegistro datos, int cdgimnasio, bool dataCommerce)
        {
            Funciones fn = new Funciones();
            ConfiguracionBll _confg = new ConfiguracionBll(datos.cdgimnasio);
            tblConfiguracion configuracion = new tblConfiguracion();
            configuracion = _confg.GetConfiguration(datos.cdgimnasio);
            /*aqui disparamos las validaciones con los datos que llegan del post*/
            if (!ValidateBranch(datos.idBranch, cdgimnasio))
            {
                throw new Exception("La sucursal enviada no es valida.");
            }
            if (!ValidatePlan(datos.idBranch, cdgimnasio, datos.idPlan))
            {
                throw new Exception("El plan enviado no es valido.");
            }
            if (!ValidateTypeIdentificacion(datos.typeIdentifiClient, cdgimnasio))
            {
                throw new Exception("El tipo de identificación enviado no es valido.");
            }
            if (!ValidateNoEmpty(datos.identifiClient))
            {
                throw new Exception("Por favor ingrese identificación del cliente");
            }
            if (datos.acudientId != "Mayor")
            {
                if (string.IsNullOrEmpty(datos.acudientId.Trim()))
                {
                    throw new Exception("Usted es menor de edad, por favor ingrese la identificación de su acudiente.");
                }
            }
            ValidateEquiIdentificacion(datos.identifiClient, datos.typeIdentifiClient, cdgimnasio);
            if (!ValidateNoEmpty(datos.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }
            if (!ValidateValidAddres(datos.nameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
            }
            if (!ValidateNoEmpty(datos.lastName))
            {
                throw new Exception("Por favor ingrese el apellido.");
            }
            if (!ValidateValidAddres(datos.lastName))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            }
            if (!ValidateNoEmpty(datos.addres))
            {
                throw new Exception("Por favor ingrese la dirección.");
            }
            if (!ValidateValidAddres(datos.addres))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
            }
            if (!ValidateNoEmpty(datos.mail))
            {
                throw new Exception("Por favor ingrese el correo electrónico.");
            }
            if (!ValidateValidEmail(datos.mail, datos.identifiClient, datos.cdgimnasio))
            {
                throw new Exception("Formato de correo electrónico inválido.");
            }
            if (!ValidateNoEmpty(datos.cellPhone))
            {
                throw new Exception("Por favor ingrese el numero de celular.");
            }
            if (!ValidateValidCellPhone(datos.cellPhone))
            {
                throw new Exception("Solo se permiten números sin espacios en el campo celular");
            }
            if (!ValidateNoEmpty(datos.phone))
            {
                throw new Exception("Por favor ingrese el numero de teléfono.");
            }
            if (!ValidateValidCellPhone(datos.phone))
            {
                throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
            }
            if (!ValidateNoEmpty(datos.birthDate))
            {
                throw new Exception("Por favor ingrese el su fecha de nacimiento.");
            }
            if (!ValidateBirthDate(datos.birthDate))
            {
                throw new Exception("Formato de fecha de nacimiento invalido");
            }
            if (!ValidateValidBirthDate(datos.birthDate))
            {
                throw new Exception("La fecha de nacimiento debe ser mayor a hoy");
            }
            if (!ValidateNoEmpty(datos.genero))
            {
                throw new Exception("Por favor ingrese el género.");
            }
        }
        /// <summary>
        /// Creates a new client under two identifiers: finalIdentifi, which keeps the typed value,
        /// and finalIdentifiPRIVOTEC, which may be a consecutive or a number without leading zeros.
        /// After the client is saved, PRIVOTEC mode also records it through SaveClientNotSavedWS.
        /// When dataCommerce is set, a user is saved too. Every failure throws.
        /// </summary>
        public static bool SaveRegisterClient_SesionDatosCliente(eDatosRegistro datosRegistro, bool dataCommerce)
        {
            int diasGraciaClientes_Configuracion = 0;
            //traemos la configuracion del usuario para luego verificar en base a esta configuracion el tipo de proceso que se debe ejecutar
            ConfiguracionIngresoBll _ConfiguracionIngreso = new ConfiguracionIngresoBll(datosRegistro.cdgimnasio);
            gim_configuracion_ingreso datosConfiguracion = _ConfiguracionIngreso.GetConfiguracion(datosRegistro.cdgimnasio);
            tblConfiguracion configMGHTVigile = new tblConfiguracion();
            ConfiguracionBll _Configuraciontabla = new ConfiguracionBll(datosRegistro.cdgimnasio);
            EnvioMail EnvioMailWS = new EnvioMail();
            NotSavedClientsBll notSavedBll = new NotSavedClientsBll();
            bool identificacionString = false;
            bool validacionCustom = false;
            bool newClient = true,
                clientSavedPRIVOTEC = false;
            string finalIdentifi = "", finalIdentifiPRIVOTEC = "";
            Funciones fn = new Funciones();
            AppCode.ModuloClientes.ClasesGenericas.clsSynchronizationClientWS WS_CLIENTE = new AppCode.ModuloClientes.ClasesGenericas.clsSynchronizationClientWS();
            identificacionString = _Configuraciontabla.ValidarIdentificacionString(datosRegistro.cdgimnasio);
            configMGHTVigile = _Configuraciontabla.GetConfiguration(datosRegistro.cdgimnasio);
            ClientesConsecutivoBll consecutivo = new ClientesConsecutivoBll();
            if (configMGHTVigile != null)
            {
                // Convert.ToBoolean treats a null bitModoPRIVOTEC as false. The leading-zeros
                // option defaults to false when unset or when no configuration exists.
                validacionCustom = System.Convert.ToBoolean(configMGHTVigile.bitModoPRIVOTEC);
                clientSavedPRIVOTEC = configMGHTVigile.chkSaveAdiliadoSinCerosIzquierda != null ? (bool)configMGHTVigile.chkSaveAdiliadoSinCerosIzquierda : false;
            }
            else { validacionCustom = false; }

            // Forces text-identification handling for ids that start with "0". Indexing [0] relies
            // on earlier validation having rejected an empty identification, which would otherwise
            // throw.
            if (datosRegistro.identifiClient[0].ToString() == "0" && identificacionString == false) { identificacionString = true; }

            if (identificacionString == true)
            {
                // In text mode newClient really records whether the id is numeric, and that flag
                // is passed on to the save calls. Outside text mode it stays true.
                newClient = fn.IsNumeric3(datosRegistro.identifiClient);
                if (newClient == true)
                {
                    finalIdentifi = datosRegistro.identifiClient;
                    finalIdentifiPRIVOTEC = datosRegistro.identifiClient;
                }
                else
                {
                    // A non-numeric id gets a gym consecutive as its secondary identifier. For
                    // example, "AB123" with consecutive 57 is saved as "AB123" and "57". A
                    // consecutive of 0 stops the registration.
                    int xc = fn.TraerConsecutivo(datosRegistro.cdgimnasio);
                    if (xc != 0)
                    {
                        finalIdentifi = datosRegistro.identifiClient;
                        finalIdentifiPRIVOTEC = xc.ToString();
                    }
                    else
                    {
                        throw new Exception("No se puede crear el cliente, por favor notifique al gimnasio error consecutivoIdentifi.");
                    }
                }
            }
            else
            {
                finalIdentifi = datosRegistro.identifiClient;
                finalIdentifiPRIVOTEC = datosRegistro.identifiClient;
            }
            //ultimo cambio a saber si los dias gracia en configuracion es igual a 0
            if (datosConfiguracion != null)
            {
                // Convert.ToInt32 maps a null grace-day setting to 0, and a missing configuration
                // also leaves 0.
                diasGraciaClientes_Configuracion = Convert.ToInt32(datosConfiguracion.intDiasGraciaClientes);
            }

            if (identificacionString == true)
            {
                if (clientSavedPRIVOTEC)
                {
                    // With the leading-zeros option on, a numeric id such as "00123" becomes 123,
                    // so the secondary identifier is "123" while finalIdentifi keeps "00123". Text
                    // that does not parse, or that parses to 0, leaves both identifiers unchanged.
                    string cedula = finalIdentifi;
                    double validar = 0;
                    try
                    {
                        validar = System.Convert.ToDouble(cedula);
                    }
                    catch (Exception)
                    {
                        validar = 0;
                    }
                    if (validar > 0)
                    {
                        finalIdentifi = cedula;
                        finalIdentifiPRIVOTEC = validar.ToString();
                    }
                }
            }
            // The grace days and both identifiers go to the actual insert. A false result throws
            // "No se pudo insertar el cliente." and skips the later steps.
            if (SaveClient_SesionDatosCliente(datosRegistro, diasGraciaClientes_Configuracion, finalIdentifiPRIVOTEC, finalIdentifi, newClient))
            {
               
                if (validacionCustom)
                {
                    // In PRIVOTEC mode, the new client is also handed to SaveClientNotSavedWS
                    // under its secondary identifier.
                    notSavedBll.SaveClientNotSavedWS(datosRegistro, finalIdentifiPRIVOTEC);
                }
                if (dataCommerce)
                {
                    // The user account is keyed by the secondary identifier, not the typed one. A
                    // failure here throws after the client insert has already returned true.
                    if (SaveUser(datosRegistro, finalIdentifiPRIVOTEC, newClient) == true)
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("No se pudo insertar el usuario.");
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                throw new Exception("No se pudo insertar el cliente.");
            }
        }
        #endregion
    }
}
