/*
 * Backs the client's medical questionnaire with page methods that read the logged-in client from
 * the "Cliente" session entry, then either query the business layer or store a new set of answers.
 * Each static page method creates a page instance only to call its private helpers, and passes the
 * session's gym code, branch and client identification to them. Saving runs in two steps: a header
 * row is inserted first, and its returned id ties every answer row to it. Then the answers are
 * inserted one by one; if any alert-flagged question was answered true, the client is marked high
 * risk and the branch is emailed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public class Cliente_HistoriaClinica_EncuestaMedica : System.Web.UI.Page
    {
        #region --Reference
        #endregion

        #region --Initialization
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region --Methods
        /// <summary>
        /// Like the other query helpers here except the question list, this only forwards gym,
        /// branch and client to a new survey business object and returns its result unchanged.
        /// </summary>
        private bool ConsultarSiRealizoUltimaEncuesta(int cdgimansio, int idSucursal, string idCliente)
        {
            EncuestaInicialBll encuesta = new EncuestaInicialBll();
            return encuesta.ConsultarSiRealizoUltimaEncuesta(cdgimansio, idSucursal, idCliente);
        }


        /// <summary>
        /// Maps each anamnesis row to a survey item with its id, text and alert flag. An empty
        /// question table yields an empty list, not null.
        /// </summary>
        private List<eSurvey> ConsultarPreguntasEncuesta(int cdgimansio)
        {
            AnamnesisBll objnml = new AnamnesisBll(cdgimansio);
            List<eSurvey> resultado = new List<eSurvey>();

            List<tblAnamnesis> listapreguntas = objnml.listarPreguntas(cdgimansio);
            foreach (tblAnamnesis item in listapreguntas)
            {
                // Only these three fields are copied, so no other column of the question row
                // reaches the page script.
                resultado.Add(new eSurvey { intIdAnamnesis = item.intPkAnamnesis, strDescription = item.strDescripcion, bitAlert = item.bitGeneraAlerta });
            }

            return resultado;
        }

        private List<eAnswerQuestions> ConsultarPreguntasyRespuestas(int cdgimansio, int idSucursal, string idCliente)
        {
            EncuestaInicialBll encuesta = new EncuestaInicialBll();
            return encuesta.consultarRespuestas(cdgimansio, idSucursal, idCliente);

        }

        /// <summary>
        /// Narrows the answers query to the survey id chosen on the page, sent along with the
        /// session's gym, branch and client.
        /// </summary>
        private List<eAnswerQuestions> ConsultarPreguntasyRespuestasPorEncuesta(int cdgimansio, int idSucursal, string idCliente, int idEncuesta)
        {
            EncuestaInicialBll encuesta = new EncuestaInicialBll();
            return encuesta.consultarRespuestasPorEncuesta(cdgimansio, idSucursal, idCliente, idEncuesta);

        }

        private List<EKeyValue> ConsultarHistorialEncuestas(int cdgimansio, int idSucursal, string idCliente)
        {
            EncuestaInicialBll encuesta = new EncuestaInicialBll();
            return encuesta.ConsultarHistorialEncuestas(cdgimansio, idSucursal, idCliente);
        }

        #endregion

        #region --Methods Voids
        /// <summary>
        /// Inserts the survey header and returns its new id. Any exception is swallowed and becomes
        /// 0, which the caller reads as failure, so a zero id from the business layer and an error
        /// look the same.
        /// </summary>
        private int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int idsucursal, string usuario)
        {
            int idencuestainicial = 0;

            try
            {
                EncuestaInicialBll encuenta = new EncuestaInicialBll();
                tblEncuestaInicial encuestaentidad = new tblEncuestaInicial();

                encuestaentidad.bitActivo = true;
                // The creation time comes from the web server's local clock.
                encuestaentidad.datFechaCreacion = System.DateTime.Now;
                encuestaentidad.intEmpresa = Convert.ToInt32(cdgimnasio);
                encuestaentidad.strIdCliente = identificacioncliente;
                encuestaentidad.strUsuarioCreacion = usuario;
                encuestaentidad.intIdSucursal = Convert.ToInt32(idsucursal);

                idencuestainicial = encuenta.insertarEncuestaInicial(encuestaentidad);

                return idencuestainicial;
            }
            catch (Exception)
            {

                return 0;
            }


        }

        /// <summary>
        /// Stores one answer row per posted item, all linked to the header id, and returns only the
        /// result of the last insert. For example, with answers A, B and C, where B's insert
        /// returns false and C's returns true, the method returns true. An empty list returns false
        /// and sets no alert.
        /// </summary>
        private bool guardarDetalleEncuesta(List<eListaEncuestaPost> lista, int encuestainicial, int cdgimnasio, string usuario, string identificacion, int idsucursal)
        {
            bool exito = false;

            try
            {

                RespuestaAnamnesisBll respuesta = new RespuestaAnamnesisBll();
                tblRespuestaAnamnesis respuestaentidad = new tblRespuestaAnamnesis();

                // Becomes true once any item has both a true answer and a true alert flag, and
                // stays true for the rest of the loop.
                bool tieneAlerta = false;
                foreach (eListaEncuestaPost item in lista)
                {
                    // A value that Convert.ToBoolean cannot convert throws, which ends the save
                    // with false. The header and any rows already inserted stay in place.
                    if (Convert.ToBoolean(item.respuesta) && Convert.ToBoolean(item.bitAlerta))
                    { tieneAlerta = true; }

                    // A fresh entity is made for each item, so every insert gets its own object.
                    respuestaentidad = new tblRespuestaAnamnesis();
                    respuestaentidad.bitRespuesta = Convert.ToBoolean(item.respuesta);
                    respuestaentidad.datFechaCreacion = System.DateTime.Now;
                    respuestaentidad.intEmpresa = cdgimnasio;
                    respuestaentidad.intFkAnamnesis = Convert.ToInt32(item.codigopregunta);
                    respuestaentidad.intFkEncuestaInicial = encuestainicial;
                    respuestaentidad.strUsuarioCreacion = usuario;


                    exito = respuesta.insertarRespuestaPregunta(respuestaentidad);



                }

                // The high-risk flag is written only after every answer insert has run, so an
                // insert that throws skips both the flag and the email.
                if (tieneAlerta)
                {
                    ClientesBll cliente = new ClientesBll();
                    cliente.UpdateAltoRiesgoCliente(identificacion, cdgimnasio, tieneAlerta);
                    // A failed email is only traced, so a send error does not turn a completed
                    // save into false. The high-risk flag is already written by then.
                    try
                    {
                        enviarCorreoAltoRiesgo(cdgimnasio, identificacion, idsucursal);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceError(ex.ToString());
                    }
                }

                return exito;
            }
            catch (Exception)
            {

                return false;
            }


        }

        /// <summary>
        /// Loads the client by identification and gym, the gym for its trimmed name (empty when the
        /// gym or its name is missing), and the branch for the recipient address. It then sends the
        /// high-risk mail from the gym with the gym name in front of the subject.
        /// </summary>
        private void enviarCorreoAltoRiesgo(int cdgimnasio, string idCliente, int idsucursal)
        {
            EnvioMail correo = new EnvioMail();

            ClientesBll cliente = new ClientesBll();
            gim_clientes clientegimnasio = cliente.GetClienteByIdentificacionStringYGym(idCliente, cdgimnasio);

            SucursalesBll sucursalBLl = new SucursalesBll();
            gim_sucursales resSucursal = new gim_sucursales();

            string Empresa = "";

            GimnasioBll gimnasio = new GimnasioBll();
            gim_gimnasio resp_Gym = gimnasio.GetGymById(cdgimnasio);
            if (resp_Gym != null)
                if (resp_Gym.gim_nombre_gimnasio != null)
                    Empresa = resp_Gym.gim_nombre_gimnasio.Trim();

            resSucursal = sucursalBLl.GetBranchById(idsucursal, cdgimnasio);

            // The full name joins the first name and both surnames with single spaces. If the
            // client or branch lookup returned null, reading its fields throws here, and the
            // caller only traces that error.
            correo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, resSucursal.suc_strMail, Empresa+" - Cliente con alto riesgo ", correo.Body_Mail_High_Risk(clientegimnasio.cli_nombres + " " + clientegimnasio.cli_primer_apellido + " " + clientegimnasio.cli_segundo_apellido, idCliente, clientegimnasio.cli_mail, cdgimnasio));
            

        }

        /// <summary>
        /// Saves a full survey under the fixed creator name "Externo". The header must come first
        /// because its id links every answer row, so a zero id stops the save before any answer is
        /// written.
        /// </summary>
        private bool guardarRespuestas(List<eListaEncuestaPost> listaencuesta, int cdgimnasio, string identificacioncliente, int idsucursal)
        {

            int encuestainicial = guardarEncabezadoEncuesta(cdgimnasio, identificacioncliente, idsucursal, "Externo");

            if (encuestainicial != 0)
            {
                if (guardarDetalleEncuesta(listaencuesta, encuestainicial, cdgimnasio, "Externo", identificacioncliente, idsucursal))
                {
                    return true;
                }
                else
                { return false; }
            }
            else
            { return false; }
                
            

        }

        #endregion

        #region WebsMethods

        /// <summary>
        /// Page methods are static, so each one reads the "Cliente" session entry itself and builds
        /// a page instance only to reach the private helpers. The instance is never rendered.
        /// </summary>
        [WebMethod]
        public static bool selectIfSurveyResolve()
        {
            Cliente_HistoriaClinica_EncuestaMedica web = new Cliente_HistoriaClinica_EncuestaMedica();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            // A missing session entry gives null, which returns false here instead of throwing.
            if (objSession == null) { return false; }
            return web.ConsultarSiRealizoUltimaEncuesta(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario);
        }

        [WebMethod]
        public static List<eSurvey> selectOnlyQuestions()
        {
            Cliente_HistoriaClinica_EncuestaMedica web = new Cliente_HistoriaClinica_EncuestaMedica();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            // The query methods return null, not an empty list, when the session is gone, so the
            // page script must tell the two apart.
            if (objSession == null) { return null; }
            return web.ConsultarPreguntasEncuesta(objSession.cdgimnasio);
        }

        [WebMethod]
        public static List<eAnswerQuestions> selectAnwersAndQuestions()
        {
            Cliente_HistoriaClinica_EncuestaMedica web = new Cliente_HistoriaClinica_EncuestaMedica();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) { return null; }
            return web.ConsultarPreguntasyRespuestas(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario);
        }

        [WebMethod]
        public static List<eAnswerQuestions> selectAnwersAndQuestionsByIdSurvey(int idSurvey)
        {
            Cliente_HistoriaClinica_EncuestaMedica web = new Cliente_HistoriaClinica_EncuestaMedica();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) { return null; }
            return web.ConsultarPreguntasyRespuestasPorEncuesta(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario, idSurvey);
        }

        [WebMethod]
        public static List<EKeyValue> selectAllSurveys()
        {
            Cliente_HistoriaClinica_EncuestaMedica web = new Cliente_HistoriaClinica_EncuestaMedica();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) { return null; }
            return web.ConsultarHistorialEncuestas(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario);
        }

        /// <summary>
        /// Gym, client and branch always come from the session; only question codes, answers and
        /// alert flags come from the posted items.
        /// </summary>
        [WebMethod]
        public static bool saveAnswers(List<eListaEncuestaPost> listaencuesta)
        {
            Cliente_HistoriaClinica_EncuestaMedica comandos = new Cliente_HistoriaClinica_EncuestaMedica();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) { return false; }
            return comandos.guardarRespuestas(listaencuesta, objSession.cdgimnasio, objSession.IdentificacionUsuario, objSession.IdSucursal);
        }

        #endregion
    }
}
