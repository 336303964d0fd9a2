/*
 * Exposes static page methods that the browser calls for the trainer's client-routine screen.
 * These methods look up clients, list exercises, get each client's recommended and contraindicated
 * exercises, delete or enable routines, email a routine PDF and fill a branch dropdown. Every
 * method reads the employee session stored under "Empleado" and uses its cdgimnasio to scope each
 * BLL call to one gym. No state is shared between calls except that session. Some methods throw
 * "DeadSession" when it is missing, while others catch exceptions and return the message as data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Web.UI;

using System.Web;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Starts as an empty string; because it is public and per page instance, the page markup
        /// can read it.
        /// </summary>
        public string ListEmpresa = ""; 

        /// <summary>
        /// Checks for a dead session and then passes the session's gym code and the requested
        /// muscle group to ListarEjercicios, returning its list unchanged.
        /// </summary>
        [WebMethod]
        public static List<object> CargarEjercicios(int grupo)
        {
            var rutinaBLL = new global::NorriVo.Core.BLL.RutinasBll();
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            // Throwing here, before cdgimnasio is read, gives the caller the "DeadSession" message
            // instead of a null reference error.
            if (objSession == null) throw new Exception("DeadSession");
            return ListarEjercicios(objSession.cdgimnasio, grupo);
        }

        /// <summary>
        /// Returns every client of the session's gym as {id, nombre} pairs; there is no session
        /// check, so an expired session fails with a null reference error.
        /// </summary>
        [WebMethod]
        public static List<object> ConsultarClientes()
        {
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            var clientesBLL = new global::NorriVo.Core.BLL.ClientesBll(objSession.cdgimnasio);
            var tabla = clientesBLL.consularPacientesGetOnlyIdentificationAndName(objSession.cdgimnasio);
            List<object> data = new List<object>();
            foreach (DataRow fila in tabla.Rows)
            {
                // The left operand is a string, so each ' ' is concatenated as a space.
                // DBNull.ToString() gives "", so given name "Ana", first surname "Ruiz" and a null
                // second surname produce "Ana Ruiz " with a trailing space.
                data.Add(
                    new { id = fila["cli_identifi"].ToString(), nombre = fila["cli_nombres"].ToString() + ' ' + fila["cli_primer_apellido"].ToString() + ' ' + fila["cli_segundo_apellido"].ToString() });
            }

            return data;
        }

        /// <summary>
        /// Runs two separate queries for the same client and maps each row through EjercicioAJson
        /// with the note from its own contraindication or recommendation. The anonymous result
        /// serializes as {contraindicados: [...], recomendados: [...]}, each list in the order the
        /// BLL returned it.
        /// </summary>
        [WebMethod]
        public static dynamic ConsultarEjerciciosCYR(string cliente)
        {
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            var BLLEjerciciosContraindicados = new global::NorriVo.Core.BLL.EjerciciosContraindicadosBll(objSession.cdgimnasio);
            var BLLEjerciciosRecomendados = new global::NorriVo.Core.BLL.EjerciciosRecomendadosBll(objSession.cdgimnasio);

            List<global::NorriVo.Core.BLL.EjerciciosContraindicadosBll.ResultadoEjerciciosContraindicados> contraindicados = BLLEjerciciosContraindicados.ConsultarEjerciciosContraindicadosCliente(objSession.cdgimnasio, cliente);
            List<global::NorriVo.Core.BLL.EjerciciosRecomendadosBll.ResultadoEjerciciosRecomendados> recomendados = BLLEjerciciosRecomendados.ConsultarEjerciciosRecomendadosCliente(objSession.cdgimnasio, cliente);

            List<object> dataContraindicados = new List<object>();
            List<object> dataRecomendados = new List<object>();

            foreach (global::NorriVo.Core.BLL.EjerciciosContraindicadosBll.ResultadoEjerciciosContraindicados fila in contraindicados)
            {
                dataContraindicados.Add(
                    EjercicioAJson(
                        fila.ejercicio,
                        fila.grupoMuscular,
                        fila.contraindicacion.strNota
                    )
                );
            }

            foreach (global::NorriVo.Core.BLL.EjerciciosRecomendadosBll.ResultadoEjerciciosRecomendados fila in recomendados)
            {
                dataRecomendados.Add(
                    EjercicioAJson(
                        fila.ejercicio,
                        fila.grupoMuscular,
                        fila.recomendacion.strNota
                    )
                );
            }

            return new
            {
                contraindicados = dataContraindicados, recomendados = dataRecomendados
            };
        }

        /// <summary>
        /// Checks run in order and the first failure throws, so a routine with neither client nor
        /// name reports only the missing client. A null routine is rejected as badly sent data.
        /// </summary>
        private static void ValidateData(global::NorriVo.Core.DAL.tblRutinasClientes rutina)
        {
            if (rutina != null)
            {
                if (string.IsNullOrEmpty(rutina.strIdentificacionCliente))
                {
                    throw new Exception("Debe seleccionar un cliente para asignar esta rutina");
                }

                if (string.IsNullOrEmpty(rutina.strDescripcion))
                {
                    throw new Exception("Debe escribir un nombre para esta rutina");
                }

                // For a Nullable<DateTime> with no value, ToString() returns "", which is the case
                // this comparison catches.
                if (rutina.datVigencia.ToString() == "")
                {
                    throw new Exception("Debe seleccionar la fecha de vigencia");
                }

            }
            else
            {
                throw new Exception("Los datos de la rutina no fueron enviados de forma correcta.");
            }
        }

        /// <summary>
        /// Returns "" on success and otherwise the exception text, including the null reference
        /// raised when the session is gone.
        /// </summary>
        [WebMethod]
        public static string EliminarRutina(int idRutina)
        {
            try
            {
                var objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                global::NorriVo.Core.BLL.RutinasClientesBll bllRutinasClientes = new global::NorriVo.Core.BLL.RutinasClientesBll(objSession.cdgimnasio);
                var bllRutinaEjercicioCliente = new global::NorriVo.Core.BLL.RutinaEjercicioClienteBll(objSession.cdgimnasio);
                // The objective links and exercise rows go first and the routine row last, so no
                // child row is left pointing at a removed routine. The steps are separate calls
                // with no transaction here, so a failure partway leaves earlier deletions in
                // place.
                var bllRutinaObjetivoCliente = new global::NorriVo.Core.BLL.RutinaXObjetivoClienteBll(objSession.cdgimnasio);

                //se eliminan los registros de la tabla rutinaxobjetivocliente
                bllRutinaObjetivoCliente.Eliminar(idRutina);

                //se eliminan los registros de la tabla rutinaejerciciocliente
                bllRutinaEjercicioCliente.EliminarPorRutina(idRutina);

                //se elimina el registro de la tabla rutinasclientes
                bllRutinasClientes.Eliminar(objSession.cdgimnasio, idRutina);

                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// The reply string starts with "Exitoso," or "Error," before the text, so the caller can
        /// split on the first comma. Exceptions return the bare message without that prefix.
        /// </summary>
        [WebMethod]
        public static string EnviarCorreoCliente(string Id, string fileContent)
        {
            try
            {
                var ultimoidmail = 0;
                // Decoding comes first, so malformed base64 raises FormatException and the catch
                // returns its message before any log row is written.
                var decodeFile = Convert.FromBase64String(fileContent); //decodificarPDF

                //Guardamos el registro de envio de email
                var objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

                var envioEmail = new global::NorriVo.Core.BLL.EnviomailBll(objSession.cdgimnasio);

                var _idcliente = Id.ToString();

                // This is the id the log row is expected to receive, and it is embedded in the
                // mail body; for example, a last id of 41 gives 42.
                ultimoidmail = envioEmail.GetLastId() + 1;

                global::NorriVo.Core.DAL.gim_envio_mail objEmailSend = new global::NorriVo.Core.DAL.gim_envio_mail();
                objEmailSend.fecha_envio = DateTime.Now;
                objEmailSend.tipo_envio = "Rutina Cliente";
                objEmailSend.cdgimnasio = objSession.cdgimnasio;
                objEmailSend.cdcliente = Id.ToString();
                objEmailSend.activo = true;

                string sHtmlMail = "";
                Solnotra.NorriVo.AppCode.EnvioMail objEnvioMail = new Solnotra.NorriVo.AppCode.EnvioMail();
                var BLLcliente = new global::NorriVo.Core.BLL.ClientesBll();
                // The row's columns are read by position: [1] is the recipient address, and [0]
                // and [2] are passed into the body builder.
                var emailCliente = BLLcliente.GetClientePorIdentificacionyGimnasio(_idcliente, objSession.cdgimnasio);

                if (emailCliente.Rows.Count > 0)
                {
                    global::NorriVo.Core.BLL.FormatoCorreoBll objFormatoBLL = new global::NorriVo.Core.BLL.FormatoCorreoBll(objSession.cdgimnasio);
                    string body = objFormatoBLL.GetCuerpoFormato("Rutina Cliente", objSession.cdgimnasio);
                    sHtmlMail = objEnvioMail.Body_Mail_EnvioRutinaCliente(body, emailCliente.Rows[0][2].ToString(), emailCliente.Rows[0][0].ToString(), ultimoidmail, objSession.cdgimnasio);
                    // The log row is inserted once the client is found and before sending, so a
                    // failed send still leaves a record.
                    envioEmail.Insert(objEmailSend);
                    // Year, month and day are joined without padding, so single-digit months and
                    // days appear with no leading zero.
                    string attachmentPDFName = "Mi_plan_de_entrenamiemto_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".pdf";

                    SendMail objSendEmail = new SendMail();

                    // The PDF is attached only when the gym's template contains the
                    // "##DescargarRutina##" marker; otherwise the mail is sent with a null
                    // attachment and an empty file name.
                    if (body.Contains("##DescargarRutina##"))
                    {

                        if (objSendEmail.SendMailFromGym(objSession.cdgimnasio, emailCliente.Rows[0][1].ToString(), objSession.NombreGimnasio + " - Descarga tu Rutina de Entrenamiento\u200F", sHtmlMail, decodeFile, attachmentPDFName))
                        {
                            return "Exitoso,Hemos enviado un e-mail a la cuenta del cliente: " + emailCliente.Rows[0][1].ToString() + " donde podra descargar su Rutina";
                        }
                        else
                        {
                            return "Error,No se pudo enviar el correo";
                        }
                    }
                    else
                    {
                        if (objSendEmail.SendMailFromGym(objSession.cdgimnasio, emailCliente.Rows[0][1].ToString(), objSession.NombreGimnasio + " - Descarga tu Rutina de Entrenamiento\u200F", sHtmlMail, null, ""))
                        {
                            return "Exitoso,Hemos enviado un e-mail a la cuenta del cliente: " + emailCliente.Rows[0][1].ToString() + " donde podra descargar su Rutina";
                        }
                        else
                        {
                            return "Error,No se pudo enviar el correo";
                        }
                    }
                }
                else
                {
                    return "Error,No se encontró el correo del cliente";

                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Passes the BLL's message list through. On any exception it returns a one-item list
        /// starting with "Error: ", so callers must check the first entry.
        /// </summary>
        [WebMethod]
        public static List<string> HabilitarRutina(int idRutina, bool habilitado)
        {
            try
            {
                var objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                global::NorriVo.Core.BLL.RutinasClientesBll bllRutinasClientes = new global::NorriVo.Core.BLL.RutinasClientesBll(objSession.cdgimnasio);
                return bllRutinasClientes.HabilitarRutina(idRutina, habilitado);
            }
            catch (Exception e)
            {
                var lista = new List<string>();
                lista.Add("Error: " + e.Message);
                return lista;
            }
        }
        /// <summary>
        /// Converts an app-relative or virtual image URL into a physical server path via
        /// Server.MapPath. It has no WebMethod attribute, so only server code can call it.
        /// </summary>
        public static string URLImagenARutaAbsoluta(string urlImagen)
        {
            return HttpContext.Current.Server.MapPath(urlImagen);
        }

        /// <summary>
        /// Builds the same {id, nombre} shape as ConsultarClientes, but only for the rows the BLL's
        /// filter returns for strCedNombre.
        /// </summary>
        [WebMethod]
        public static List<object> BuscarClienteFiltrado(string strCedNombre)
        {
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            var clientesBLL = new global::NorriVo.Core.BLL.ClientesBll(objSession.cdgimnasio);
            var tabla = clientesBLL.consultarClientePorFiltro(objSession.cdgimnasio, strCedNombre);
            List<object> data = new List<object>();
            foreach (DataRow fila in tabla.Rows)
            {
                data.Add(
                    new
                    {
                        id = fila["cli_identifi"].ToString(),
                        nombre = fila["cli_nombres"].ToString() + ' ' + fila["cli_primer_apellido"].ToString() + ' ' + fila["cli_segundo_apellido"].ToString()
                    }
                );
            }

            return data;
        }

        /// <summary>
        /// The body is empty; a call still arrives with the session cookie, so the session's idle
        /// timeout is renewed.
        /// </summary>
        [WebMethod]
        public static void refrescarSession()
        {
        }

        /// <summary>
        /// Checks the session first, then loads the gym's branches for the given nit.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");

            List<DropDownInfoEntityString> combo = new List<DropDownInfoEntityString>();

            var BLLsucursales = new global::NorriVo.Core.BLL.SucursalesBll();

            combo = BLLsucursales.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
            // OrderBy sorts by Description with the default string comparer and is stable, so
            // entries with equal descriptions keep the BLL's order.
            List<DropDownInfoEntityString> DropDownOrder = combo.OrderBy(o => o.Description).ToList();

            return DropDownOrder;
        }
    }
}
