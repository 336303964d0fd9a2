/*
 * Backs a questionnaire page through AJAX web methods that list questions, check and show a
 * client's past surveys, list the gym's clients and save new answers. Most web methods load the
 * ObjSession stored under "Empleado" and throw when it is absent. They then create a page instance
 * and call a private helper, which wraps one business-layer call scoped to the session's gym code
 * and, where needed, its branch id. Saving writes a header row first, then one answer row per
 * question linked to the header's id. Any yes answer to an alert question marks the client high
 * risk and emails the branch.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
namespace Solnotra.NorriVo.Medisoft.Anamnesis
{
    public class RealizarEncuesta : System.Web.UI.Page
    {
        /// <summary>
        /// The gym code is passed both to the business object's constructor and to the query, so
        /// the list holds only that gym's clients.
        /// </summary>
        private List<eCliente> ConsultarClientesByGym(int cdgimnasio)
        {
            var clientsbll = new ClientesBll(cdgimnasio);
            var listaclientes = clientsbll.getClientsByGym(cdgimnasio);
            return listaclientes;
        }

        /// <summary>
        /// Returns the business layer's yes/no on whether this client completed the latest survey,
        /// checked within the given gym and branch.
        /// </summary>
        private Boolean ConsultarSiRealizoUltimaEncuesta(int cdgimansio, int idSucursal, string idCliente)
        {
            var encuestabll = new EncuestaInicialBll(cdgimansio);
            var realizoencuena = encuestabll.ConsultarSiRealizoUltimaEncuesta(cdgimansio, idSucursal, idCliente);
            return realizoencuena;
        }

        /// <summary>
        /// Copies each stored question into an eSurvey carrying its id, text and alert flag,
        /// keeping the source order; no questions give an empty list.
        /// </summary>
        private List<eSurvey> ConsultarPreguntasEncuesta(int cdgimansio)
        {
            var anabll = new AnamnesisBll(cdgimansio);
            var listaretorno = new List<eSurvey>();
            var lista = anabll.listarPreguntas(cdgimansio);
            foreach (var item in lista)
            {
                listaretorno.Add(new eSurvey
                {
                    intIdAnamnesis = item.intPkAnamnesis,
                    strDescription = item.strDescripcion,
                    bitAlert = item.bitGeneraAlerta
                });
            }
            return listaretorno;
        }

        /// <summary>
        /// Fetches the client's answers for the gym and branch without narrowing them to one
        /// survey.
        /// </summary>
        private List<eAnswerQuestions> ConsultarPreguntasyRespuestas(int cdgimansio, int idSucursal, string idCliente)
        {
            var encuestabll = new EncuestaInicialBll(cdgimansio);
            var respuestas = encuestabll.consultarRespuestas(cdgimansio, idSucursal, idCliente);
            return respuestas;
        }

        /// <summary>
        /// Same lookup as above but limited to the answers of a single survey id.
        /// </summary>
        private List<eAnswerQuestions> ConsultarPreguntasyRespuestasPorEncuesta(int cdgimansio, int idSucursal, string idCliente, int idEncuesta)
        {
            var encuestabll = new EncuestaInicialBll(cdgimansio);
            var respuestas = encuestabll.consultarRespuestasPorEncuesta(cdgimansio, idSucursal, idCliente, idEncuesta);
            return respuestas;
        }

        /// <summary>
        /// Returns the client's past surveys in the gym and branch as key/value pairs.
        /// </summary>
        private List<EKeyValue> ConsultarHistorialEncuestas(int cdgimansio, int idSucursal, string idCliente)
        {
            var encuestabll = new EncuestaInicialBll(cdgimansio);
            var respuestas = encuestabll.ConsultarHistorialEncuestas(cdgimansio, idSucursal, idCliente);
            return respuestas;
        }

        /// <summary>
        /// Builds an active header row stamped with the current time, gym, branch, client and
        /// creating user, and returns the id produced by the insert; any exception yields 0, which
        /// callers treat as failure.
        /// </summary>
        private int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int idsucursal, string usuario)
        {
            var retornoencuesta = 0;
            try
            {
                var encbll = new EncuestaInicialBll(cdgimnasio);
                var tblen = new tblEncuestaInicial();
                tblen.bitActivo = true;
                tblen.datFechaCreacion = DateTime.Now;
                tblen.intEmpresa = Convert.ToInt32(cdgimnasio);
                tblen.strIdCliente = identificacioncliente;
                tblen.strUsuarioCreacion = usuario;
                tblen.intIdSucursal = Convert.ToInt32(idsucursal);
                retornoencuesta = encbll.insertarEncuestaInicial(tblen);
                return retornoencuesta;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Inserts one answer row per posted item, each linked to the header id in encuestainicial.
        /// The result is the value from the final insert, so an empty list returns false.
        /// </summary>
        private bool guardarDetalleEncuesta(List<eListaEncuestaPost> lista, int encuestainicial, int cdgimnasio, string usuario, string identificacion, int idsucursal)
        {
            var retorno = false;
            try
            {
                var respuestabll = new RespuestaAnamnesisBll(cdgimnasio); var respuestapregunta = new tblRespuestaAnamnesis();
                bool alturiesgo = false;
                foreach (var item in lista)
                {
                    // Both values go through Convert.ToBoolean; an item flags high risk only when
                    // the answer is yes and the question carries the alert flag. For example, with
                    // three items where only the second is a yes on an alert question, alturiesgo
                    // ends up true.
                    if (Convert.ToBoolean(item.respuesta) && Convert.ToBoolean(item.bitAlerta))
                    {
                        alturiesgo = true;
                    }
                    // A new entity is created on each pass so every insert gets its own row
                    // object.
                    respuestapregunta = new tblRespuestaAnamnesis();
                    respuestapregunta.bitRespuesta = Convert.ToBoolean(item.respuesta);
                    respuestapregunta.datFechaCreacion = DateTime.Now;
                    respuestapregunta.intEmpresa = cdgimnasio;
                    respuestapregunta.intFkAnamnesis = Convert.ToInt32(item.codigopregunta);
                    respuestapregunta.intFkEncuestaInicial = encuestainicial;
                    respuestapregunta.strUsuarioCreacion = usuario;
                    retorno = respuestabll.insertarRespuestaPregunta(respuestapregunta);
                }
                // The client update and email run once, after every answer is stored. If either
                // throws, the catch returns false although the answers are already saved.
                if (alturiesgo)
                {
                    var clientbll = new ClientesBll(cdgimnasio);
                    clientbll.UpdateAltoRiesgoCliente(identificacion, cdgimnasio, alturiesgo);
                    enviarCorreoAltoRiesgo(cdgimnasio, identificacion, idsucursal);
                }

                return retorno;
            }
            catch (System.Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// The creating user is recorded as "Externo". A header id of 0 stops the save before any
        /// answers are written. True comes back only when the header insert gave a non-zero id and
        /// the detail save reported true.
        /// </summary>
        private bool guardarRespuestas(List<eListaEncuestaPost> listaencuesta, int cdgimnasio, string identificacioncliente, int idsucursal)
        {
            var respuesta = guardarEncabezadoEncuesta(cdgimnasio, identificacioncliente, idsucursal, "Externo");
            if (respuesta != 0)
            {
                if (guardarDetalleEncuesta(listaencuesta, respuesta, cdgimnasio, "Externo", identificacioncliente, idsucursal) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the client, branch and gym, then sends to the branch's mail address. The subject
        /// is the trimmed gym name, or an empty string when the gym or its name is null, followed
        /// by fixed text. The body is built from the client's full name, identification and mail.
        /// Exceptions raised here reach the catch in guardarDetalleEncuesta.
        /// </summary>
        private void enviarCorreoAltoRiesgo(int cdgimnasio, string idCliente, int idsucursal)
        {
            var correobl = new EnvioMail();
            var clientbl = new ClientesBll(cdgimnasio);
            var cliente = clientbl.GetClienteByIdentificacionStringYGym(idCliente, cdgimnasio);
            var branchbl = new SucursalesBll(cdgimnasio);
            var sucursal = new gim_sucursales();
            sucursal = branchbl.GetBranchById(idsucursal, cdgimnasio);
            var nombre = "";
            var gimnasiobl = new GimnasioBll(cdgimnasio);
            var gimnasio = gimnasiobl.GetGymById(cdgimnasio);
            if (gimnasio != null)
                if (gimnasio.gim_nombre_gimnasio != null)
                    nombre = gimnasio.gim_nombre_gimnasio.Trim();
            correobl.Enviar_Correo_Desde_Gimnasio(cdgimnasio, sucursal.suc_strMail, nombre + " - Cliente con alto riesgo ", correobl.Body_Mail_High_Risk(cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido, idCliente, cliente.cli_mail, cdgimnasio));
        }
        /// <summary>
        /// Takes only the client id from the caller; gym and branch come from the session, so a
        /// request cannot pick another gym or branch.
        /// </summary>
        [WebMethod]
        public static bool selectIfSurveyResolve(string clientId)
        {
            // The page instance is created only to reach the private helpers from a static method;
            // it is never run through the page lifecycle here.
            var resolve = new RealizarEncuesta();
            var objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null) throw new Exception("Debes iniciar sesión");
            var returndata = resolve.ConsultarSiRealizoUltimaEncuesta(objsession.cdgimnasio, objsession.IdSucursal, clientId);
            return returndata;
        }

        /// <summary>
        /// Returns the question set for the session's gym, used to render a new survey.
        /// </summary>
        [WebMethod]
        public static List<eSurvey> selectOnlyQuestions()
        {
            var resolve = new RealizarEncuesta();
            var objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null) throw new Exception("Debes iniciar sesión");
            var returndata = resolve.ConsultarPreguntasEncuesta(objsession.cdgimnasio);
            return returndata;
        }

        /// <summary>
        /// Returns the questions and answers of one earlier survey; idSurvey would come from the
        /// history returned by selectAllSurveys.
        /// </summary>
        [WebMethod]
        public static List<eAnswerQuestions> selectAnwersAndQuestionsByIdSurvey(string clientId, int idSurvey)
        {
            var resolve = new RealizarEncuesta();
            var objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null) throw new Exception("Debes iniciar sesión");
            var returndata = resolve.ConsultarPreguntasyRespuestasPorEncuesta(objsession.cdgimnasio, objsession.IdSucursal, clientId, idSurvey);
            return returndata;
        }

        /// <summary>
        /// Lists the client's survey history for the session's gym and branch.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectAllSurveys(string clientId)
        {
            var resolve = new RealizarEncuesta();
            var objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null) throw new Exception("Debes iniciar sesión");
            var returndata = resolve.ConsultarHistorialEncuestas(objsession.cdgimnasio, objsession.IdSucursal, clientId);
            return returndata;
        }

        /// <summary>
        /// Saves a completed survey for clientId. A false result covers a failed header insert, a
        /// failed final answer insert and any exception swallowed by the helpers.
        /// </summary>
        [WebMethod]
        public static bool saveAnswers(string clientId, List<eListaEncuestaPost> listaencuesta)
        {
            var resolve = new RealizarEncuesta();
            var objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("Debes iniciar sesión");
            var returndata = resolve.guardarRespuestas(listaencuesta, objsession.cdgimnasio, clientId, objsession.IdSucursal);
            return returndata;
        }

        /// <summary>
        /// Lists the session gym's clients, for example to choose who takes the survey.
        /// </summary>
        [WebMethod]
        public static List<eCliente> selectClientsByGym()
        {
            var resolve = new RealizarEncuesta();
            var objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("Debes iniciar sesión");
            var returndata = resolve.ConsultarClientesByGym(objsession.cdgimnasio);
            return returndata;
        }

        /// <summary>
        /// Returns the text of the objectives recorded for the given identification within the
        /// session's gym. Unlike the other web methods it does not check for a missing session
        /// first, and it ignores the branch.
        /// </summary>
        [WebMethod]
        public static List<string> CargarObjetivosRegistro(string identificacion)
        {
            var Session = new ObjSession();
            Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            List<string> lstobjetivos = new List<string>();
            var encbjbl = new EncuestaObjetivoBll(Session.cdgimnasio);
            lstobjetivos = encbjbl.CargarObjetivosTextByClienteByGym(identificacion, Session.cdgimnasio);
            return lstobjetivos;
        }
        /// <summary>
        /// Left empty because the page's data moves only through the static web methods above.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
