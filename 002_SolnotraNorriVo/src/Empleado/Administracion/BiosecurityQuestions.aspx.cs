/*
 * Serves page web methods to maintain the biosecurity questions of the session's gym and to review
 * positive answers recorded for the session's branch. Each method gets the session through
 * validarSession, which throws "DeadSession" when it is missing. It then creates a BioQuestionsBLL
 * for cdgimnasio and returns the result of a single BLL call unchanged. Question lists and edits
 * are scoped by gym only. Positive answers and their count are scoped by both gym and branch.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class BiosecurityQuestions : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region WebMethods

        /// <summary>
        /// Lists all questions of the session's gym for the grid. Any error is rethrown to the
        /// caller.
        /// </summary>
        [WebMethod]
        public static List<eGridBioQuestions> getDataBioQuestions()
        {
            try
            {
                ObjSession session = validarSession();

                var Bll = new BioQuestionsBLL(session.cdgimnasio);
                return Bll.GetAllBioQuestionsByGym(session.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the detail rows of positive answers, narrowed to both the session gym and the
        /// session branch.
        /// </summary>
        [WebMethod]
        public static List<eGridBioQuestionDetail> getPositiveBioQuestions()
        {
            try
            {
                ObjSession session = validarSession();

                var Bll = new BioQuestionsBLL(session.cdgimnasio);                
                return Bll.GetPositiveBioQuestionsDetailByGym(session.cdgimnasio, session.IdSucursal);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The question is fetched by id together with the session gym, so the gym always comes
        /// from the server side.
        /// </summary>
        [WebMethod]
        public static eGridBioQuestions getQuestionById(int id)
        {
            ObjSession session = validarSession();

            int _questionId = Convert.ToInt32(id);

            var Bll = new BioQuestionsBLL(session.cdgimnasio);
            return Bll.getQuestionById(_questionId, session.cdgimnasio);          
        }

        /// <summary>
        /// Maps the form values onto a new question entity whose gym is taken from the session.
        /// isNew is forwarded with it to SaveBioQuestion, and the BLL's boolean result is returned.
        /// </summary>
        [WebMethod]
        public static bool saveQuestion(int questionId, string description, bool toEmployee, bool toClient, bool state, bool isNew)
        {
            ObjSession session = validarSession();

            var _entity = new gim_biosecurityQuestions();
            _entity.PK_questionId = questionId;
            _entity.cdgimnasio = session.cdgimnasio;
            _entity.description = description;
            _entity.forClient = toClient;
            _entity.forEmployee = toEmployee;
            _entity.state = state;

            var Bll = new BioQuestionsBLL(session.cdgimnasio);
            return Bll.SaveBioQuestion(_entity, isNew);       
        }

        /// <summary>
        /// orderUp gives the direction in which the question's position moves within the gym's
        /// list.
        /// </summary>
        [WebMethod]
        public static bool orderQuestion(int questionId, bool orderUp)
        {
            ObjSession session = validarSession();

            var Bll = new BioQuestionsBLL(session.cdgimnasio);
            return Bll.OrderBioQuestion(questionId, session.cdgimnasio, orderUp);
        }

        /// <summary>
        /// Counts positive answers for the session's gym and branch. It uses the same scope as
        /// getPositiveBioQuestions.
        /// </summary>
        [WebMethod]
        public static int positiveAnswersQuantity()
        {
            ObjSession session = validarSession();

            var Bll = new BioQuestionsBLL(session.cdgimnasio);
            return Bll.positiveAnswersQuantity(session.cdgimnasio, session.IdSucursal);
        }

        /// <summary>
        /// Marks one answer detail as read, passing the session gym along with the detail id.
        /// </summary>
        [WebMethod]
        public static bool markAsRead(int questionDetailId)
        {
            ObjSession session = validarSession();

            var Bll = new BioQuestionsBLL(session.cdgimnasio);
            return Bll.markAnswerAsRead(questionDetailId, session.cdgimnasio);
        }
        #endregion

        #region Auxiliares

        /// <summary>
        /// A missing "Empleado" session throws "DeadSession". Otherwise the stored object is
        /// returned.
        /// </summary>
        private static ObjSession validarSession()
        {
            var session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null) throw new Exception("DeadSession");
            return session;
        }
        #endregion
    }
}
