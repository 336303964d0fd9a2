/*
 * Manages a gym's biosecurity questionnaires: the questions (listing, creating, editing,
 * reordering), the answers users submit, and the alerts and reports built from those answers. Each
 * method that reads or writes the database opens its own short-lived data context through
 * instanciaOBJCn, so nothing stays open between public calls. Answers come in through SaveAnswers,
 * which copies the user's contact and invoice data onto each detail row, and through
 * proccessPositiveAnswers, which stores the yes answers through another business class and mails
 * the branch. Unread positive details feed the alert count and grid until markAnswerAsRead flags
 * them. GetReportByFilters tabulates the stored details per branch and question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Util;
using ClosedXML.Excel;
using System.Data;
using NorriVo.Core.Helpers;
using System.Net.Mail;

namespace NorriVo.Core.BLL
{
    public class BioQuestionsBLL
    {
        /// <summary>
        /// Gym key fixed at construction. A value of 0 selects the parameterless data context and
        /// any other value the gym-specific one. The methods still take cdgimnasio as a parameter
        /// and filter with that, not with this field.
        /// </summary>
        private int _cdgimnasio = 0;
        public BioQuestionsBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Leaves _cdgimnasio at 0, so instanciaOBJCn builds the default context.
        /// </summary>
        public BioQuestionsBLL()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Builds a new context on every call, and the callers wrap it in using so it is disposed
        /// when they return. Example: new BioQuestionsBLL(7) yields AbstractEntityDataContext(7),
        /// while new BioQuestionsBLL() yields the parameterless one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Returns every question of the gym, active or not, sorted by order and then by
        /// description, so questions that share an order number come out alphabetically. Every row
        /// needs a non-null state, because state.Value is read.
        /// </summary>
        public List<eGridBioQuestions> GetAllBioQuestionsByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objConexion = instanciaOBJCn())
            {
                List<gim_biosecurityQuestions> preguntas = new List<gim_biosecurityQuestions>();
                List<eGridBioQuestions> lista = new List<eGridBioQuestions>();
                preguntas = objConexion.gim_biosecurityQuestions.Where(b => b.cdgimnasio == cdgimnasio).OrderBy(b => b.order).ThenBy(b => b.description).ToList();
                foreach (var item in preguntas)
                {
                    eGridBioQuestions pregunta = new eGridBioQuestions
                    {
                        questionId = item.PK_questionId,
                        cdgimnasio = item.cdgimnasio,
                        description = item.description,
                        toClient = item.forClient,
                        toEmployee = item.forEmployee,
                        order = item.order,
                        state = item.state.Value
                    };
                    lista.Add(pregunta);
                }
                return lista;
            }
        }



        /// <summary>
        /// Acts only on the answers marked yes; with none, nothing is saved or sent. A typeUser of
        /// 1 looks the person up as a client and any other value as an employee, to build a full
        /// name from the given name plus both surnames. Positive answers are always stored through
        /// BioPositiveAnswersBLL. The branch mail goes out only when a name was found, so an
        /// unknown identification is saved without any mail.
        /// </summary>
        public void proccessPositiveAnswers(string identifi, int cdgimnasio, int branchId, int typeUser, List<eQuestionToAsk> answers)
        {
            List<eQuestionToAsk> respuestasSi = answers.Where(a => a.response).ToList();
            if (respuestasSi.Count > 0)
            {
                string fullName = string.Empty;
                BioPositiveAnswersBLL answerBll = new BioPositiveAnswersBLL(cdgimnasio);
                if (typeUser == 1)
                {
                    ClientesBll clienteBLL = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = clienteBLL.GetClienteByIdentificacion(identifi, cdgimnasio);
                    if (cliente != null)
                    {
                        fullName = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;
                    }
                }
                else
                {
                    EmpleadosBll empleadosBll = new EmpleadosBll(cdgimnasio);
                    gim_empleados empleado = empleadosBll.GetEmpleadoByIdentificacion(identifi, cdgimnasio);
                    if (empleado != null)
                    {
                        fullName = empleado.emp_nombre + " " + empleado.emp_primer_apellido + " " + empleado.emp_segundo_apellido;
                    }
                }
                // Only the positive subset is stored, while the mail below receives the full
                // answers list, so it shows every question with Si or No.
                answerBll.SavePositiveAnswers(identifi, cdgimnasio, branchId, respuestasSi);
                if (!string.IsNullOrEmpty(fullName))
                    SendMailPositiveAnswers(identifi, fullName, cdgimnasio, branchId, typeUser, answers);
            }
        }

        /// <summary>
        /// Counts unread positive detail rows for one branch; this is the pending-alert number that
        /// drops as markAnswerAsRead flags rows. Each row is one answer, so a single survey with
        /// three yes answers adds 3.
        /// </summary>
        public int positiveAnswersQuantity(int cdgimnasio, int branchId)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                return objCtx.gim_biosecurityQuestionsDetail.Where(b =>
                    b.answer == true &&
                    b.read == false &&
                    b.cdgimnasio == cdgimnasio &&
                    b.branchId == branchId).Count();
            }
        }

        /// <summary>
        /// Returns false when no detail row matches both the id and the gym, so an id belonging to
        /// another gym is left untouched. Otherwise it sets read and saves at once.
        /// </summary>
        public bool markAnswerAsRead(int questionDetId, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                var question = objCtx.gim_biosecurityQuestionsDetail.FirstOrDefault(b => b.PK_questionDetailId == questionDetId && b.cdgimnasio == cdgimnasio);
                if (question != null)
                {
                    question.read = true;
                    objCtx.SubmitChanges();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Sends only when the branch exists and has a mail address; otherwise it returns quietly.
        /// The HTML body is built by string concatenation: a heading, a sentence naming the user
        /// type, name and identification, then one h6 line per question with its answer.
        /// </summary>
        private void SendMailPositiveAnswers(string identifi, string userName, int cdgimnasio, int branchId, int typeUser, List<eQuestionToAsk> answers)
        {
            var sucursalesBLL = new SucursalesBll(cdgimnasio);
            var branch = sucursalesBLL.GetBranchById(branchId, cdgimnasio);
            if (branch != null)
            {
                if (!string.IsNullOrEmpty(branch.suc_strMail))
                {
                    string mensaje = "<h1>Atención!</h1>";
                    // A typeUser of 1 is worded as client and every other value as employee,
                    // matching the lookup in proccessPositiveAnswers.
                    string userType = typeUser == 1 ? "cliente" : "empleado";
                    mensaje += "<h4>El " + userType + " " + userName +
                        " con identificación: " + identifi +
                        ", ha tratado de ingresar y ha respondido " +
                        "afirmativamente las siguientes preguntas de bioseguridad:</h4>";
                    foreach (var item in answers)
                    {
                        string response = item.response ? "Si" : "No";
                        mensaje += "<h6>" + item.description + ": " + response + "</h6>";
                    }
                    EnvioMail sendMail = new EnvioMail();
                    sendMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, branch.suc_strMail,
                        "Respuestas de bioseguridad positivas", mensaje);
                }
            }
        }


        /// <summary>
        /// Stores one survey header and one detail row per answer, yes or no, and returns true
        /// unless an exception escapes. For clients it first gathers invoice data, and for everyone
        /// it gathers name and contact data. Both are copied onto every detail row, so reports keep
        /// the values as they were at answer time. New rows start unread, marked answered and tied
        /// to the branch. An empty answers list still creates a header with no details.
        /// </summary>
        public bool SaveAnswers(string identifi,
            int cdgimnasio, int branchId, int typeUser, List<eQuestionToAsk> answers)
        {
            var positiveAnswers = (answers.Where(a => a.response)).ToList();
            bool anySiResponse = positiveAnswers.Count > 0;
            // A typeUser of 1 means client. Anything else is handled as an employee, which also
            // skips the invoice lookup and leaves those fields empty or null.
            bool isClient = typeUser == 1 ? true : false;
            string planType = string.Empty;
            string resolutionNumber = string.Empty;
            int? invoiceNumber = null;
            int? dianId = null;
            int? codPlan = null;
            string receiptType = string.Empty;
            string name = string.Empty;
            string phone = string.Empty;
            string cellphone = string.Empty;
            string email = string.Empty;

            if (isClient)
            {
                GetInvoiceData(identifi, cdgimnasio, out planType, out resolutionNumber,
                    out invoiceNumber, out codPlan,
                    out receiptType, out dianId);
            }
            GetUserInfo(identifi, cdgimnasio, isClient, out name,
                out phone, out cellphone, out email);
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                gim_biosecuritySurvey survey = new gim_biosecuritySurvey
                {
                     cdgimnasio = cdgimnasio,
                     dateAnswer = DateTime.Now,
                     identifi = identifi,
                     isClient = isClient
                };
                // The header is submitted before any detail, so survey.PK_biosecuritySurveyId
                // holds the stored key that each detail row links to through surveyId.
                objCtx.gim_biosecuritySurvey.InsertOnSubmit(survey);
                objCtx.SubmitChanges();

                foreach (var item in answers)
                {
                    gim_biosecurityQuestionsDetail answer = new
                    gim_biosecurityQuestionsDetail();
                    answer.identifi = identifi;
                    answer.cdgimnasio = cdgimnasio;
                    answer.FK_questionId = item.questionId;
                    answer.isClient = isClient;
                    answer.answer = item.response;
                    // DateTime.Now is read once per row, so the rows of one survey can carry
                    // slightly different times. Reports group surveys by surveyId, not by date.
                    answer.dateAnswer = DateTime.Now;
                    answer.read = false;
                    answer.branchId = branchId;
                    answer.planType = planType;
                    answer.invoiceNumber = invoiceNumber;
                    answer.resolutionNumber = resolutionNumber;
                    answer.dianId = dianId;
                    answer.userName = name;
                    answer.phone = phone;
                    answer.cellphone = cellphone;
                    answer.email = email;
                    answer.receiptType = receiptType;
                    answer.answered = true;
                    answer.surveyId = survey.PK_biosecuritySurveyId;

                    objCtx.gim_biosecurityQuestionsDetail.InsertOnSubmit(answer);
                    // Each detail is submitted on its own, so a failure part-way through leaves
                    // the header and the earlier details stored.
                    objCtx.SubmitChanges();
                }


                // Refreshing the client's summary fields runs in a separate context after the
                // details are stored, so its count includes them. Any error there is discarded,
                // and the method still returns true.
                try
                {
                    UpdateBiosecurityFieldsInClient(identifi, cdgimnasio);
                }
                catch (Exception) { }

                return true;
            }
        }

        /// <summary>
        /// For a client of this gym, recomputes the total of positive answers across all their
        /// surveys and stamps the current time as the last survey date. Employees have no client
        /// row, so nothing changes for them. Example: earlier surveys with 2 yes answers plus a new
        /// one with 1 give positiveAnswersQuantity 3.
        /// </summary>
        private void UpdateBiosecurityFieldsInClient(string identifi, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                var client = objCtx.gim_clientes.FirstOrDefault(c => c.cli_identifi == identifi && c.cdgimnasio == cdgimnasio);

                if (client != null)
                {
                    int count = objCtx.gim_biosecurityQuestionsDetail
                        .Where(q => q.identifi == identifi && q.cdgimnasio == cdgimnasio && q.answer == true).Count();
                    client.positiveAnswersQuantity = count;
                    client.dateLastBiosecuritySurvey = DateTime.Now;
                    objCtx.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Builds a flat report list with two sections per branch. Section 1 has one row per
        /// question with yes and no counts, plus a summary row of survey counts; section 2 lists
        /// each stored answer. An empty identifi covers all users, and a non-empty one restricts
        /// the report to that person. Returns null, not an empty list, when nothing matches.
        /// </summary>
        public List<eBiosecurityReport.Report> GetReportByFilters
            (DateTime startDate, DateTime endDate, string identifi, int cdgimnasio)
        {
            List<gim_biosecurityQuestionsDetail> foundedSurveys = new List<gim_biosecurityQuestionsDetail>();
            List<eBiosecurityReport.Report> lstReport = new List<eBiosecurityReport.Report>();
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                // Both ends of the date range are inclusive here. When identifi is empty, the last
                // condition compares the column with itself, which drops the person filter without
                // a second query shape.
                foundedSurveys = objCtx.gim_biosecurityQuestionsDetail.Where(b =>
                b.cdgimnasio == cdgimnasio && 
                startDate <= b.dateAnswer && b.dateAnswer <= endDate &&                 
                b.identifi == (!string.IsNullOrEmpty(identifi) ? identifi : b.identifi)).ToList();
            }
            
            if (foundedSurveys.Count > 0)
            {
                var branchIds = foundedSurveys.Select(bq => bq.branchId).Distinct();
                // The name is reported only for a single-person query. User type and
                // identification come from the first matching row, so without identifi they
                // describe whichever row came first.
                string userName = string.IsNullOrEmpty(identifi) ? string.Empty : foundedSurveys[0].userName;
                string userType = foundedSurveys[0].isClient ? "Cliente" : "Empleado";
                string identificacion = foundedSurveys[0].identifi;
                foreach (var brId in branchIds)
                {
                    // Branch names are fetched once per distinct branch through the parameterless
                    // SucursalesBll.
                    SucursalesBll sucBLL = new SucursalesBll();
                    string brName = sucBLL.GetSucursalNameById(brId, cdgimnasio);

                    var qstIds = foundedSurveys
                        .Where(bq => bq.branchId == brId)
                        .Select(bq => bq.FK_questionId).Distinct();
                    foreach (var qst in qstIds)
                    {
                        eBiosecurityReport.Report r = new eBiosecurityReport.Report();
                        r.branchId = brId;
                        r.branchName = brName;
                        r.sectionId = 1;
                        r.section = "Tabulación";
                        r.questionId = qst;
                        r.description = getQuestionDescription(qst, cdgimnasio);
                        // These count detail rows, not surveys. Example: for branch 2 and question
                        // 5 with rows yes, yes, no, positiveAnswers is 2 and negativeAnswers is 1.
                        r.positiveAnswers = foundedSurveys.Where(bq => bq.branchId == brId && bq.FK_questionId == qst && bq.answer == true).Count();
                        r.negativeAnswers = foundedSurveys.Where(bq => bq.branchId == brId && bq.FK_questionId == qst && bq.answer == false).Count();
                        r.userName = userName;
                        r.userType = userType;
                        r.userIdentifi = identificacion;
                        lstReport.Add(r);
                    }
                    // Summary counts are per distinct surveyId. A survey with at least one yes
                    // counts toward encuestasSi, and one with at least one answer that isn't yes
                    // counts toward encuestasNo, so a mixed survey counts in both. Example: survey
                    // 10 (yes, no) and survey 11 (no, no) give 2 surveys, 1 Si and 2 No.
                    int cantidadEncuestas = foundedSurveys.Where(bq => bq.branchId == brId)
                        .Select(bq => bq.surveyId).Distinct().Count();
                    int encuestasSi = foundedSurveys.Where(bq => bq.branchId == brId && bq.answer == true)
                        .Select(bq => bq.surveyId).Distinct().Count();
                    int encuestasNo = foundedSurveys.Where(bq => bq.branchId == brId && bq.answer != true)
                        .Select(bq => bq.surveyId).Distinct().Count();
                    eBiosecurityReport.Report surveys = new eBiosecurityReport.Report();
                    surveys.branchId = brId;
                    surveys.branchName = brName;
                    surveys.sectionId = 1;
                    surveys.section = "Tabulación";
                    surveys.positiveAnswers = encuestasSi;
                    surveys.negativeAnswers = encuestasNo;
                    // The summary row carries the survey total inside its description text and
                    // leaves questionId and the user fields at their defaults.
                    surveys.description = "Cantidad de encuestas: " + cantidadEncuestas;
                    lstReport.Add(surveys);

                    // Section 2 queries the database again for each branch instead of reusing
                    // foundedSurveys. For a single person the rows keep database order, while the
                    // all-users branch sorts them newest first.
                    if (!string.IsNullOrEmpty(identifi))
                    {
                        using (AbstractEntityDataContext objCtx = instanciaOBJCn())
                        {
                            var findingAnswers = objCtx.gim_biosecurityQuestionsDetail.Where(b =>
                                                        b.cdgimnasio == cdgimnasio &&
                                                        startDate < b.dateAnswer && b.dateAnswer < endDate &&
                                                        b.branchId == brId &&
                                                        b.identifi == identifi).ToList();
                            if (findingAnswers.Count > 0)
                            {
                                foreach (var item in findingAnswers)
                                {
                                    eBiosecurityReport.Report respuesta = new eBiosecurityReport.Report();
                                    respuesta.branchId = brId;
                                    respuesta.branchName = brName;
                                    respuesta.sectionId = 2;
                                    respuesta.section = "Detalle de las encuestas";
                                    // In detail rows, positiveAnswers is a 1/0 flag for that one
                                    // answer. surveyId.Value requires every detail row to carry a
                                    // survey id, as SaveAnswers sets it.
                                    respuesta.positiveAnswers = item.answer == true ? 1 : 0;
                                    respuesta.description = getQuestionDescription(item.FK_questionId, cdgimnasio);
                                    respuesta.surveyId = item.surveyId.Value;
                                    respuesta.userIdentifi = item.identifi;
                                    respuesta.userName = item.userName;
                                    respuesta.userType = item.isClient ? "Cliente" : "Empleado";
                                    // Day/month/year with 24-hour time. In a custom format, '/' is
                                    // replaced by the current culture's date separator.
                                    respuesta.surveyDate = item.dateAnswer.ToString("dd/MM/yyyy HH:mm");

                                    lstReport.Add(respuesta);
                                }
                            }
                        }
                    }
                    else
                    {
                        using (AbstractEntityDataContext objCtx = instanciaOBJCn())
                        {
                            // All users of the branch, with the newest answers first.
                            var findingAnswers = objCtx.gim_biosecurityQuestionsDetail.Where(b =>
                                                        b.cdgimnasio == cdgimnasio &&
                                                        startDate < b.dateAnswer && b.dateAnswer < endDate &&
                                                        b.branchId == brId).OrderByDescending(b => b.dateAnswer).ToList();
                            if (findingAnswers.Count > 0)
                            {
                                foreach (var item in findingAnswers)
                                {
                                    eBiosecurityReport.Report respuesta = new eBiosecurityReport.Report();
                                    respuesta.branchId = brId;
                                    respuesta.branchName = brName;
                                    respuesta.sectionId = 2;
                                    respuesta.section = "Detalle de las encuestas";
                                    respuesta.positiveAnswers = item.answer == true ? 1 : 0;
                                    respuesta.description = getQuestionDescription(item.FK_questionId, cdgimnasio);
                                    respuesta.surveyId = item.surveyId.Value;
                                    respuesta.userIdentifi = item.identifi;
                                    respuesta.userName = item.userName;
                                    respuesta.userType = item.isClient ? "Cliente" : "Empleado";
                                    respuesta.surveyDate = item.dateAnswer.ToString("dd/MM/yyyy HH:mm");

                                    lstReport.Add(respuesta);
                                }
                            }
                        }
                    }
                }
            }
            else
                return null;
            return lstReport;
        }

        /// <summary>
        /// Sets name, phone, cellphone and email to empty strings first, so they stay empty when
        /// the person isn't found. Clients and employees are read through different lookups, and
        /// the employee phone fields are converted with ToString.
        /// </summary>
        private void GetUserInfo(string identifi, int cdgimnasio, bool isClient,
            out string name, out string phone, out string cellphone, out string email)
        {
            email = cellphone = phone = name = string.Empty;
            if (isClient)
            {
                ClientesBll clientBLL = new ClientesBll(cdgimnasio);
                var client = clientBLL.GetClientByIdentify(identifi, cdgimnasio);
                if (client != null)
                {
                    name = client.FirstName + " " + client.Surname + " " + client.SecondSurname;
                    phone = client.Phone;
                    cellphone = client.CellPhone;
                    email = client.Email;
                }
            }
            else
            {
                EmpleadosBll empleadoBLL = new EmpleadosBll(cdgimnasio);
                var empleado = empleadoBLL.GetEmpleadoByIdentificacionString(identifi, cdgimnasio);
                if (empleado != null)
                {
                    name = empleado.emp_nombre + " " + empleado.emp_primer_apellido + " " + empleado.emp_segundo_apellido;
                    phone = empleado.emp_telefono.ToString();
                    cellphone = empleado.emp_celular.ToString();
                    email = empleado.emp_mail;
                }
            }
        }

        /// <summary>
        /// Looks for the client's current plan in the regular plan table first (receipt type F).
        /// Only when none exists does it try the special plan table, where the receipt type is A
        /// when plusu_bitAbonado is true and C otherwise. Once an invoice number is found, the plan
        /// code resolves the plan type and the dian code resolves the resolution number. All
        /// outputs start empty or null, so a client without plans yields empty strings and null
        /// numbers.
        /// </summary>
        private void GetInvoiceData(string identifi, int cdgimnasio, out string planType, out string resolutionNumber
            , out int? invoiceNumber, out int? codPlan, out string receiptType, out int? codDian)
        {
            planType = resolutionNumber = receiptType = string.Empty;
            invoiceNumber = codPlan = codDian = null;
            int? codFkDian = null;
            PlanesUsuarioBll planUsuarioBLL = new PlanesUsuarioBll(cdgimnasio);
            PlanesBll planBLL = new PlanesBll(cdgimnasio);
            DianBll dianBLL = new DianBll(cdgimnasio);

            gim_planes_usuario invoiceUserClient = planUsuarioBLL.GetPlanActualDelCliente(identifi, cdgimnasio);
            if (invoiceUserClient != null)
            {
                invoiceNumber = invoiceUserClient.plusu_numero_fact;
                codFkDian = invoiceUserClient.plusu_fkdia_codigo;
                codPlan = invoiceUserClient.plusu_codigo_plan;
                codDian = invoiceUserClient.plusu_fkdia_codigo;
                receiptType = "F";
            }
            else
            {
                //Buscar factura en gim_planes_usuario_especiales
                PlanesUsuarioEspecialBll planUsuEspecialBLL = new PlanesUsuarioEspecialBll(cdgimnasio);
                gim_planes_usuario_especiales planRegular
                    = planUsuEspecialBLL.GetPlanActualDelCliente(identifi, cdgimnasio);
                if(planRegular != null)
                {
                    // The cast requires plusu_numero_fact to hold a value on the special plan row.
                    invoiceNumber = (int)planRegular.plusu_numero_fact;
                    codFkDian = planRegular.plusu_fkdia_codigo;
                    codPlan = planRegular.plusu_codigo_plan;
                    codDian = planRegular.plusu_fkdia_codigo;
                    receiptType = planRegular.plusu_bitAbonado == true ? "A" : "C";
                }
            }
            if (invoiceNumber.HasValue)
            {
                // codPlan.Value requires a plan code wherever an invoice number was found. M maps
                // to Mensualidad, T to Tiquetera, and any other code is kept as is.
                var plan = planBLL.GetPlanByIdPlan(codPlan.Value, cdgimnasio);
                if (plan != null)
                    planType = plan.pla_tipo == "M" ? "Mensualidad" :
                        plan.pla_tipo == "T" ? "Tiquetera" : plan.pla_tipo;

                // The resolution number is looked up only when the plan row carries a dian code;
                // otherwise it stays empty.
                if (codFkDian.HasValue)
                {
                    var dian = dianBLL.GetDianByIdDian(codFkDian.Value, cdgimnasio);
                    if (dian != null)
                        resolutionNumber = dian.ResolutionNumber;
                }
            }
        }

        /// <summary>
        /// Active questions for either clients or employees, sorted by order. Questions flagged for
        /// both audiences appear in both lists. The mapping matches GetAllBioQuestionsByGym,
        /// including the need for a non-null state.
        /// </summary>
        public List<eGridBioQuestions> GetAllBioQuestionsActivesByGym(int cdgimnasio, bool forClients)
        {
            using (AbstractEntityDataContext objConexion = instanciaOBJCn())
            {
                List<gim_biosecurityQuestions> preguntas = new List<gim_biosecurityQuestions>();
                List<eGridBioQuestions> lista = new List<eGridBioQuestions>();
                if (forClients)
                {
                    preguntas = objConexion.gim_biosecurityQuestions.Where(b =>
                        b.cdgimnasio == cdgimnasio &&
                        b.state == true &&
                        b.forClient).OrderBy(b => b.order).ToList();
                }
                else
                {
                    preguntas = objConexion.gim_biosecurityQuestions.Where(b =>
                        b.cdgimnasio == cdgimnasio &&
                        b.state == true &&
                        b.forEmployee).OrderBy(b => b.order).ToList();
                }
                foreach (var item in preguntas)
                {
                    eGridBioQuestions pregunta = new eGridBioQuestions
                    {
                        questionId = item.PK_questionId,
                        cdgimnasio = item.cdgimnasio,
                        description = item.description,
                        toClient = item.forClient,
                        toEmployee = item.forEmployee,
                        order = item.order,
                        state = item.state.Value
                    };
                    lista.Add(pregunta);
                }
                return lista;
            }
        }

        /// <summary>
        /// Unread positive answers for one branch, used for the alert grid. The stored invoice
        /// snapshot is then replaced with each person's current plan: the regular plan first with
        /// receipt type F, otherwise the special plan with its own receipt type. When neither
        /// exists, the snapshot values stay. The hour is first projected as the bare hour and then
        /// overwritten as HH:mm, so 9:05 ends up as "09:05" instead of "9".
        /// </summary>
        public List<eGridBioQuestionDetail> GetPositiveBioQuestionsDetailByGym(int cdgimnasio, int branchId)
        {
            using (AbstractEntityDataContext objConexion = instanciaOBJCn())
            {
                List<eGridBioQuestionDetail> lista = 
                    new List<eGridBioQuestionDetail>();
                // getQuestionDescription runs once per row, and each call opens its own context,
                // so descriptions are resolved row by row.
                lista = objConexion.gim_biosecurityQuestionsDetail.Where(b => 
                b.cdgimnasio == cdgimnasio && b.branchId == branchId 
                && b.answer == true && !b.read).Select(b => new eGridBioQuestionDetail
                {
                    questionDetailId = b.PK_questionDetailId,
                    questionId = b.FK_questionId,
                    cdgimnasio = b.cdgimnasio,
                    identifi = b.identifi,
                    isClient = b.isClient,
                    answer = b.answer,
                    answerDate = b.dateAnswer,
                    day = b.dateAnswer.Day,
                    month = b.dateAnswer.Month,
                    year = b.dateAnswer.Year,
                    hour = b.dateAnswer.Hour.ToString(),
                    minutes = b.dateAnswer.Minute.ToString(),
                    branchId = b.branchId,                    
                    resolution = b.resolutionNumber,
                    invoiceNumber = b.invoiceNumber,
                    planType = b.planType,
                    name = b.userName,
                    phone = b.phone,
                    cellphone = b.cellphone,
                    email = b.email,
                    description = getQuestionDescription(b.FK_questionId, cdgimnasio),
                    receiptType = b.receiptType,
                    dianId = b.dianId
                }).ToList();

                List<eGridBioQuestionDetail> final =
                    new List<eGridBioQuestionDetail>();

                foreach (var item in lista)
                {
                    var newItem = item;
                    newItem.hour = item.answerDate.ToString("HH:mm");
                    //Buscar en planes_usuario
                    PlanesUsuarioBll planBLL = new PlanesUsuarioBll(item.cdgimnasio);
                    // The plan lookup by identification runs for employee rows as well; when no
                    // plan matches them, the snapshot values are kept.
                    var invoice = planBLL.GetPlanActualDelClienteEntity(item.identifi, item.cdgimnasio);
                    if(invoice != null)
                    {
                        newItem.invoiceNumber = invoice.numeroFact;
                        newItem.dianId = invoice.dianCode;
                        newItem.receiptType = "F";
                    }
                    else
                    {
                        //Si no se encontró, hay que buscar en planes_usuario_especiales
                        PlanesUsuarioEspecialBll planBLLEsp = new PlanesUsuarioEspecialBll();
                        invoice = planBLLEsp.GetPlanEspecialActualDelClienteEntity(item.identifi, item.cdgimnasio);
                        if(invoice != null)
                        {
                            newItem.invoiceNumber = invoice.numeroFact;
                            newItem.dianId = invoice.dianCode;
                            newItem.receiptType = invoice.receiptType;
                        }
                    }

                    final.Add(newItem);
                }

                return final;
            }
        }

        /// <summary>
        /// Falls back to a fixed Spanish text when the question is missing or its description is
        /// empty, so report and grid rows always get a description.
        /// </summary>
        private string getQuestionDescription(int fK_questionId, int cdgimnasio)
        {
            using (AbstractEntityDataContext objConexion = instanciaOBJCn())
            {
                gim_biosecurityQuestions pregunta =
                    objConexion.gim_biosecurityQuestions.FirstOrDefault(q => q.PK_questionId == fK_questionId && q.cdgimnasio == cdgimnasio);
                if (pregunta != null && !string.IsNullOrEmpty(pregunta.description))
                    return pregunta.description;
                return "Pregunta de bioseguridad sin descripción";
            }
        }

        /// <summary>
        /// All answered detail rows for one person in this gym, yes and no, with only the snapshot
        /// fields. Unlike GetPositiveBioQuestionsDetailByGym, the invoice data is not refreshed
        /// here.
        /// </summary>
        public List<eGridBioQuestionDetail> GetBioQuestionsDetailById(string identifi, int cdgimnasio)
        {
            using (AbstractEntityDataContext objConexion = instanciaOBJCn())
            {
                List<eGridBioQuestionDetail> lista = new List<eGridBioQuestionDetail>();
                lista = objConexion.gim_biosecurityQuestionsDetail.Where(b => b.cdgimnasio == cdgimnasio && b.identifi == identifi && b.answered == true).Select(b => new eGridBioQuestionDetail
                {
                    questionDetailId = b.PK_questionDetailId,
                    questionId = b.FK_questionId,
                    cdgimnasio = b.cdgimnasio,
                    identifi = b.identifi,
                    isClient = b.isClient,
                    answer = b.answer,
                    answerDate = b.dateAnswer,
                    branchId = b.branchId,
                    resolution = b.resolutionNumber,
                    invoiceNumber = b.invoiceNumber,
                    planType = b.planType
                }).ToList();
                return lista;
            }
        }

        /// <summary>
        /// For a new question the caller supplies the key. An existing question with that key and
        /// gym raises an exception; otherwise the question is placed last through
        /// getOrderForQuestion. Updates change only the description, audience flags and state,
        /// never the order. A missing row raises an exception, so the method either returns true or
        /// throws.
        /// </summary>
        public bool SaveBioQuestion(gim_biosecurityQuestions questionToSave, bool isNew)
        {
            if (isNew)
            {
                // The existence check and the insert use separate contexts, so they do not run as
                // one atomic step.
                var exist = getQuestionById(questionToSave.PK_questionId, questionToSave.cdgimnasio);
                if (exist != null)
                    throw new Exception("Ya existe una pregunta con ese código");
                questionToSave.order = getOrderForQuestion(questionToSave.cdgimnasio);
                insertQuestion(questionToSave);
                return true;
            }
            else
            {
                if (updateQuestion(questionToSave))
                    return true;
                else
                    throw new Exception("No se encontró el registro a actualizar");
            }
        }

        /// <summary>
        /// Swaps the question's order with its neighbour. With orderUp the question takes order+1
        /// and the one holding order+1 takes the old number. Example: a question at 3 with orderUp
        /// finds the one at 4, and they become 4 and 3. Returns false when the question or its
        /// neighbour is missing, as at either end. A question with no order is handled as 0.
        /// </summary>
        public bool OrderBioQuestion(int questionId, int cdgimnasio, bool orderUp)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                var questionToOrder = objCtx.gim_biosecurityQuestions
                    .FirstOrDefault(b => b.PK_questionId == questionId && b.cdgimnasio == cdgimnasio);
                int currentOrder = questionToOrder != null && questionToOrder.order.HasValue ? questionToOrder.order.Value : 0;
                if (questionToOrder == null)
                    return false;
                if (orderUp)
                {
                    var exchangeObject = objCtx.gim_biosecurityQuestions.FirstOrDefault(b =>
                        b.cdgimnasio == cdgimnasio && b.order == currentOrder + 1);
                    if (exchangeObject == null)
                        return false;
                    questionToOrder.order = currentOrder + 1;
                    exchangeObject.order = exchangeObject.order.HasValue ?
                        exchangeObject.order.Value - 1 : (int?)null;
                    objCtx.SubmitChanges();
                    return true;
                }
                else
                {
                    var exchangeObject = objCtx.gim_biosecurityQuestions.FirstOrDefault(b =>
                        b.cdgimnasio == cdgimnasio && b.order == currentOrder - 1);
                    if (exchangeObject == null)
                        return false;
                    questionToOrder.order = currentOrder - 1;
                    exchangeObject.order = exchangeObject.order.HasValue ?
                        exchangeObject.order.Value + 1 : (int?)null;
                    objCtx.SubmitChanges();
                    return true;
                }
            }
        }

        /// <summary>
        /// The next order number is the current maximum plus one, or 1 when the gym has no
        /// questions. Example: orders 1, 2 and 5 give 6. Gaps remain, and OrderBioQuestion swaps
        /// only with the exact adjacent number.
        /// </summary>
        private int getOrderForQuestion(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                if (objCtx.gim_biosecurityQuestions.Where(b => b.cdgimnasio == cdgimnasio).Count() > 0)
                {
                    int currentMaxOrder = 
                        objCtx.gim_biosecurityQuestions
                        .Where(b => b.cdgimnasio == cdgimnasio)
                        .Max(b => b.order).Value;
                    int nextOrder = currentMaxOrder + 1;
                    return nextOrder;
                }
                else
                    return 1;
            }
        }

        /// <summary>
        /// Inserts the entity as given, key included, in its own context.
        /// </summary>
        private void insertQuestion(gim_biosecurityQuestions question)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                objCtx.gim_biosecurityQuestions.InsertOnSubmit(question);
                objCtx.SubmitChanges();
            }
        }

        /// <summary>
        /// Copies only the editable fields onto the stored row; the order, key and gym stay
        /// unchanged. Returns false when no row matches both key and gym.
        /// </summary>
        private bool updateQuestion(gim_biosecurityQuestions question)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                var objCtxFound = objCtx.gim_biosecurityQuestions.FirstOrDefault(b => b.PK_questionId == question.PK_questionId && b.cdgimnasio == question.cdgimnasio);
                if (objCtxFound != null)
                {
                    objCtxFound.description = question.description;
                    objCtxFound.forClient = question.forClient;
                    objCtxFound.forEmployee = question.forEmployee;
                    objCtxFound.state = question.state;

                    objCtx.SubmitChanges();
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Maps the question to eGridBioQuestions without cdgimnasio, or returns null when not
        /// found. SaveBioQuestion relies on that null to detect a free key. The stored state must
        /// be set, because state.Value is read.
        /// </summary>
        public eGridBioQuestions getQuestionById(int questionId, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCtx = instanciaOBJCn())
            {
                var foundedQuestion = objCtx.gim_biosecurityQuestions.FirstOrDefault(b => b.cdgimnasio == cdgimnasio && b.PK_questionId == questionId);
                if (foundedQuestion != null)
                {
                    return new eGridBioQuestions
                    {
                        questionId = foundedQuestion.PK_questionId,
                        description = foundedQuestion.description,
                        toClient = foundedQuestion.forClient,
                        toEmployee = foundedQuestion.forEmployee,
                        state = foundedQuestion.state.Value,
                        order = foundedQuestion.order
                    };
                }
                return null;
            }
        }

        /// <summary>
        /// Turns the active questions for the user type into items to ask, sorted again by order. A
        /// typeUser of 1 selects the client questions and any other value the employee ones. Each
        /// active question needs an order value, because order.Value is read.
        /// </summary>
        public List<eQuestionToAsk> getBioQuestionsToAnswerById(string id, int cdgimnasio, int typeUser)
        {
            using (AbstractEntityDataContext cnx = instanciaOBJCn())
            {
                bool forClient = typeUser == 1 ? true : false;
                List<eGridBioQuestions> bioQuestions = GetAllBioQuestionsActivesByGym(cdgimnasio, forClient);
                List<eQuestionToAsk> questionsToAsk = new List<eQuestionToAsk>();
                foreach (var item in bioQuestions)
                {
                    eQuestionToAsk question = new eQuestionToAsk
                    {
                        questionId = item.questionId,
                        description = item.description,
                        order = item.order.Value
                    };
                    questionsToAsk.Add(question);
                }
                questionsToAsk = questionsToAsk.OrderBy(q => q.order).ToList();
                return questionsToAsk;
            }
        }
    }
}
