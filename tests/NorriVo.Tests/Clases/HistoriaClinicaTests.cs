/*
 * Drives the medical module's consultations through the pages' static methods. A professional's
 * session is entered with a specialty, a consultation or clinical history is saved, and it is read
 * back from the history, the print page, the member's pages or the app's chart. Several tests also
 * open the member's pages under a second member's session and expect nothing back. Saved values
 * carry the client's number or a random mark, so each lookup by value finds one row. All tests but
 * the muscle chart one run inside Aparte.Correr; that test writes its rows directly under a random
 * gym number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.Empleado.ModuloMedico;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Medical module (job 4 of issue 14): a patient attended, the consultation read back in the clinical
    /// history's past values and in its print; (issue 44) the print names what the consultation chose from its lists.</summary>
    public class HistoriaClinicaTests
    {
        [Fact]
        public void TheDoctorsConsultationShowsInTheHistoryAndThePrint()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                var sesion = SesionEmpleado.Crear();
                sesion.especialityid = 1; sesion.especiality = "Médico"; // the professional's specialty, as the medical module's entry sets it
                // The session is entered on the agenda page before Datos.Especialista is called,
                // and the same session object is reused for every later page.
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                Datos.Especialista(); // the print is for specialists
                // A consultation without appointment (type 2), as the clinical history page opens it for a client.
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/HistoriaClinica.aspx?id=1&type=2&idClient=" + cedula);
                // The appointment data must name the client passed as idClient, checked before
                // saving so that a wrong patient fails here rather than in the history.
                Assert.Equal(cedula, Empleado_ModuloMedico_HistoriaClinica.getDataAppointment().patient.idClient);
                // Every list is set, most of them empty; only the weight, the companion and one
                // objective (master 3 with its observation) carry values that later asserts look
                // for.
                var consulta = new eMedicalModuleDoctor { actualWeight = 71.5m, companionName = "Luis", diagnostics = new List<eDiagnostic>(), objetives = new List<eGenericMaster> { new eGenericMaster { masterID = 3, observation = "Bajar de peso" } },
                    personalHistory = new List<eGenericMaster>(), familyBackground = new List<eGenericMaster>(), sportsBackground = new List<eGenericMaster>(), occupationalHistory = new List<eGenericMaster>(),
                    medicine = new List<eGenericEntity>(), nutritionalSupplement = new List<eGenericEntity>(), feedingSchedule = new List<eGenericEntity>(), recommendedExercises = new List<eGenericMaster>(),
                    contraindicatedExercises = new List<eGenericMaster>(), evaluationBySystems = new List<eGenericEntity>(), files = new List<eGenericEntity>(), flexibility = new List<eGenericEntity>(),
                    AMA = new List<eGenericEntity>(), bodySegment = new List<eGenericEntity>(), referredTo = new List<eGenericEntity>() };
                // The save gets true and an empty set of perform fields, and must report success.
                Assert.True(Empleado_ModuloMedico_HistoriaClinica.saveConsultationDoctor(consulta, true, new ePerformFieldsToSave { performFields = new List<ePerformFieldsDetail>() }));

                // The past values the history's sections show (weight, section 25; objectives, section 2).
                var historico = new MedicalConsultationBll().getHistoricalClinicHistory(cedula, 1, 1);
                // The expected text is 71.5 formatted in the current culture, so it follows that
                // culture's decimal separator, as in "71.5" or "71,5".
                Assert.Equal(71.5.ToString(), ((eGenericEntity)new Doctor().getHistorical(historico, 25).Single()).value);
                // Single means the history holds exactly one objective for this client, with the
                // observation in valueAux3.
                Assert.Equal("Bajar de peso", ((eGenericEntity)new Doctor().getHistorical(historico, 2).Single()).valueAux3);

                // The print page lists the consultation and prints it.
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/Impresion.aspx?id=1");
                // The window from yesterday to tomorrow holds today's consultation, and Single
                // requires it to be this client's only one.
                int id = Empleado_ModuloMedico_Impresion.getConsultation(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), 1, cedula).Single().medicalConsultationID;
                var impresion = Empleado_ModuloMedico_Impresion.getConsultationDetail(new List<int> { id }, "Prueba").Single();
                // The expected client name is the one Datos.ClienteConPlan gives the client; the
                // companion is the one saved above.
                Assert.Equal("Ana Prueba", impresion.header.clientName);
                Assert.Equal("Luis", impresion.header.companionName);
                Assert.Equal(71.5.ToString(), impresion.consultation.physicalExam.goalAndVitalSign.actualWeight);
                Assert.Equal("Bajar de peso", impresion.consultation.objetives.Single().valueAux3);
                // The print's signature: the professional who attended it.
                Assert.Equal("1000000001", Empleado_ModuloMedico_Impresion.getSignature(new List<int> { id }).Single().employedID);

                // The member's print page and medical history asked for it (and for its signatures) by the patient, and by another member of the gym.
                string otro = Datos.ClienteConPlan(out cdplusu);
                // socio folds four counts into one number: print detail ×10, medical-history
                // detail ×1, medical-history signature ×100, print signature ×1000.
                Func<string, int> socio = cliente =>
                {
                    // Each call enters the member's print page with no employee session, then sets
                    // the member on the current session.
                    SesionEmpleado.Entrar(null, "/Cliente/HistoriaClinica/impresion.aspx?id=1");
                    System.Web.HttpContext.Current.Session["Cliente"] = new NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = cliente, NombreUsuario = "Ana" };
                    return Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_Impresion.getConsultationDetail(new List<int> { id }).Count * 10
                        + Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_MyMedicalHistory.getConsultationDetail(new List<int> { id }).Count
                        + Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_MyMedicalHistory.getSignature(new List<int> { id }).Count * 100
                        + Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_Impresion.getSignature(new List<int> { id }).Count * 1000;
                };
                // 1111 means each of the four calls returned exactly one item to the patient; a
                // missing print signature alone would give 111.
                Assert.Equal(1111, socio(cedula));
                // 0 means none of the four gives the other member anything.
                Assert.Equal(0, socio(otro));
            });
        }

        [Fact]
        public void ThePrintNamesTheDiagnosisMedicineObjectiveAndAntecedentChosenFromTheLists()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                var sesion = SesionEmpleado.Crear();
                sesion.especialityid = 1; sesion.especiality = "Médico";
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                Datos.Especialista();
                // The objective and the antecedent, saved on the medical masters page.
                SesionEmpleado.Entrar(sesion, "/Medisoft/Maestros/ConfigurarMaestros.aspx?id=1");
                // Both masters are named with the client's number so the lookups below find only
                // these.
                Solnotra.NorriVo.Medisoft.Maestros.Medisoft_Maestros_ConfigurarMaestros.guardarMaestros("Objetivo " + cedula, "tblObjetivos");
                Solnotra.NorriVo.Medisoft.Maestros.Medisoft_Maestros_ConfigurarMaestros.guardarMaestros("Asma " + cedula, "tblAntecedentesPersonales");
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/HistoriaClinica.aspx?id=1&type=2&idClient=" + cedula);
                // The result is discarded; the call is made before the lists are read.
                Empleado_ModuloMedico_HistoriaClinica.getDataAppointment();
                // Each chosen from the consultation's lists (the diagnoses, their types and the medicines of seed 823).
                var diagnosticos = Empleado_ModuloMedico_HistoriaClinica.getDiagnosticMaster("M545");
                // Single: the objectives lookup for this client must give exactly one entry.
                int objetivo = Empleado_ModuloMedico_HistoriaClinica.getObjetivesMaster(cedula).Single().id;
                int antecedente = Empleado_ModuloMedico_HistoriaClinica.getPersonalHistoryMaster().Single(a => a.value == "Asma " + cedula).id;
                var consulta = new eMedicalModuleDoctor { diagnostics = new List<eDiagnostic> { new eDiagnostic { diagnosticID = diagnosticos.diagnostic.Single().id, diagnosticTypeID = diagnosticos.diagnosticType.First().id, isPrimal = true } },
                    objetives = new List<eGenericMaster> { new eGenericMaster { masterID = objetivo, observation = "" } }, personalHistory = new List<eGenericMaster> { new eGenericMaster { masterID = antecedente, observation = "" } },
                    familyBackground = new List<eGenericMaster>(), sportsBackground = new List<eGenericMaster>(), occupationalHistory = new List<eGenericMaster>(),
                    medicine = new List<eGenericEntity> { new eGenericEntity { id = Empleado_ModuloMedico_HistoriaClinica.getMedicineMaster("Ibuprofeno").Single().id, key = "Cada 8 horas", value = "1", valueAux = "Dolor" } },
                    nutritionalSupplement = new List<eGenericEntity>(), feedingSchedule = new List<eGenericEntity>(), recommendedExercises = new List<eGenericMaster>(),
                    contraindicatedExercises = new List<eGenericMaster>(), evaluationBySystems = new List<eGenericEntity>(), files = new List<eGenericEntity>(), flexibility = new List<eGenericEntity>(),
                    AMA = new List<eGenericEntity>(), bodySegment = new List<eGenericEntity>(), referredTo = new List<eGenericEntity>() };
                // Only ids are saved here, so the print below must turn each id back into its
                // master's text.
                Assert.True(Empleado_ModuloMedico_HistoriaClinica.saveConsultationDoctor(consulta, true, new ePerformFieldsToSave { performFields = new List<ePerformFieldsDetail>() }));

                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/Impresion.aspx?id=1");
                int id = Empleado_ModuloMedico_Impresion.getConsultation(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), 1, cedula).Single().medicalConsultationID;
                // Only the consultation part of the single printed item is checked.
                var impresion = Empleado_ModuloMedico_Impresion.getConsultationDetail(new List<int> { id }, "Prueba").Single().consultation;
                Assert.Equal("LUMBAGO NO ESPECIFICADO", impresion.diagnosticDiseases.diagnostics.Single().value);
                // The medicine's full name comes back in valueAux3, while the saved entry gave
                // only its id.
                Assert.Equal("Ibuprofeno 400 mg tableta", impresion.habitAndConsumption.consumption.medicine.Single().valueAux3);
                Assert.Equal("Objetivo " + cedula, impresion.objetives.Single().value);
                Assert.Equal("Asma " + cedula, impresion.background.personalBackground.Single().value);
            });
        }

        [Fact]
        public void TheMedisoftHistorySavedIsReadBackThereAndInTheMembersAppointmentDetail()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                using (var db = new AbstractEntityDataContext(1))
                {
                    db.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == cedula).cli_fecha_nacimien = new DateTime(1990, 5, 10); // as sign-up saves it
                    db.SubmitChanges();
                }
                var sesion = SesionEmpleado.Crear();
                sesion.especialityid = 1; sesion.especiality = "Médico"; // as sign-in keeps the professional's specialty
                SesionEmpleado.Entrar(sesion, "/Medisoft/Paciente/HistoriaClinica.aspx?id=1");
                // The form's history: no appointment booked, the exam's weight and height.
                string respuesta = Solnotra.NorriVo.Medisoft.Paciente.HistoriaClinica.guardarHistoriaClinica("[{datosCita:{Identificacion:'" + cedula + "',tipoConsulta:0,Objetivos:[]," +
                    "AntecedentesPersonales:[],AntecedentesFamiliares:[],AntecedentesDeportivos:[],AntecedentesOcupacionales:[],Diagnosticos:[]}},{},{examenFisico:[{strPeso:'82',strTalla:'175'}]}]", "");
                // A successful reply starts with "Exitoso" and ends with the consultation's number
                // after its last space.
                Assert.StartsWith("Exitoso", respuesta);
                // A reply ending in " 57" gives 57; a reply with no space makes LastIndexOf return
                // -1, so the whole reply is parsed and int.Parse throws.
                int consulta = int.Parse(respuesta.Substring(respuesta.LastIndexOf(' ') + 1));

                // The physical data read back for the client must be one row carrying the weight
                // sent in examenFisico.
                Assert.Equal("82", Solnotra.NorriVo.Medisoft.Paciente.HistoriaClinica.cargarDatosFisicos(cedula).Single().strPeso);
                Assert.Equal(consulta, Solnotra.NorriVo.Medisoft.Paciente.HistoriaClinica.cargarDatosCitaDetalle(cedula, consulta).Single().idConsulta);
                // The member's appointment detail for this consultation in gym 1 must give the
                // client's number and the height sent in the form.
                var detalle = Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_DetalleCita.CargarPaciente(consulta, 1);
                Assert.Equal(cedula, detalle.Identificacion);
                Assert.Equal("175", detalle.EstaturaExamenFisico);
            });
        }

        [Fact]
        public void TheMembersAppointmentDetailGivesTheConsultationOnlyToItsPatient()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu), otro = Datos.ClienteConPlan(out cdplusu);
                using (var db = new AbstractEntityDataContext(1))
                {
                    db.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == cedula).cli_fecha_nacimien = new DateTime(1990, 5, 10); // as sign-up saves it
                    db.SubmitChanges();
                }
                var sesion = SesionEmpleado.Crear();
                sesion.especialityid = 1; sesion.especiality = "Médico";
                SesionEmpleado.Entrar(sesion, "/Medisoft/Paciente/HistoriaClinica.aspx?id=1");
                string respuesta = Solnotra.NorriVo.Medisoft.Paciente.HistoriaClinica.guardarHistoriaClinica("[{datosCita:{Identificacion:'" + cedula + "',tipoConsulta:0,Objetivos:[]," +
                    "AntecedentesPersonales:[],AntecedentesFamiliares:[],AntecedentesDeportivos:[],AntecedentesOcupacionales:[],Diagnosticos:[]}},{},{examenFisico:[{strPeso:'82',strTalla:'175'}]}]", "");
                Assert.StartsWith("Exitoso", respuesta);
                // The number is kept as text here, since it goes into the idcita query and to
                // CargarDatosPaciente unchanged.
                string consulta = respuesta.Substring(respuesta.LastIndexOf(' ') + 1);

                // The detail page opened with the consultation's code by the patient, and by another member of the gym.
                Func<string, Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_DetalleCita.Paciente> abrir = socio =>
                {
                    // Each call enters a fresh request for the detail page, then puts the given
                    // member in its session.
                    SesionEmpleado.Entrar(null, "/Cliente/CitaMedica/Cliente_HistoriaClinica_DetalleCita.aspx?id=1&idcita=" + consulta);
                    System.Web.HttpContext.Current.Session["Cliente"] = new NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = socio };
                    return Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_DetalleCita.CargarDatosPaciente(consulta);
                };
                Assert.Equal("175", abrir(cedula).EstaturaExamenFisico);
                Assert.Null(abrir(otro));
                // After the last call the session belongs to the other member, and the personal
                // antecedents of the same consultation are not given either.
                Assert.Null(Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_DetalleCita.CargarDatosAntecedentesPersonales(consulta));
            });
        }

        [Fact]
        public void TheAppsMuscleChartShowsTheExamsPercentage()
        {
            // A gym of its own whose progress charts are the muscle-mass one, and a member's exam with a muscle percentage.
            int gym = new Random().Next(500000, 900000);
            string cedula = "7" + gym;
            using (var db = new AbstractEntityDataContext(1))
            {
                // The chart is found by its description; Single fails unless exactly one has it.
                // It is made the gym's only active chart, first in order.
                db.tblGraficasEmpresa.InsertOnSubmit(new tblGraficasEmpresa { bitActivo = true, intEmpresa = gym, intFKGrafica = db.tblGraficas.Single(g => g.strDescripcion == "Porcentaje de masa muscular").intPKGrafica, intOrden = 1 });
                var cita = new tblConsulta { datFechaCita = DateTime.Today, intEmpresa = gym, intFkTipoConsulta = 1, strIdentificacionPaciente = cedula };
                db.tblConsulta.InsertOnSubmit(cita);
                // The appointment is submitted first so that its intPkConsulta is set before the
                // exam refers to it.
                db.SubmitChanges();
                db.tblExamenFisico.InsertOnSubmit(new tblExamenFisico { intFkConsulta = cita.intPkConsulta, intEmpresa = gym, bitActivo = true, strUsuarioCreacion = "prueba", datFechaCreacion = DateTime.Now,
                    PorcentajeMasaMuscular = "35" });
                db.SubmitChanges();
            }
            // Single: the gym has exactly one chart configured, so exactly one is listed.
            var grafica = new GraficasBll(gym).ListaGraficasAPI(gym, cedula).Single();
            // The stored text "35" must come back as the number 35.
            Assert.Equal(35d, grafica.Actual);
        }

        [Fact]
        public void TheClinicalHistorySavesAntecedentsOfTwoTypesThatItsListsShow()
        {
            Aparte.Correr(() =>
            {
                // The mark runs from 1 to 999998 and tells this run's antecedents from earlier
                // ones.
                string marca = new Random().Next(1, 999999).ToString();
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/HistoriaClinica.aspx?id=1&type=2&idClient=1");
                // "Guardar un antecedente" as the page's form sends it: the signed-in employee's user creates it.
                Assert.True(Empleado_ModuloMedico_HistoriaClinica.saveAntecedent(new eAntecedent { strDescription = "Asma " + marca, strTable = "tblPersonal", strUser = sesion.Usuario }));
                Assert.True(Empleado_ModuloMedico_HistoriaClinica.saveAntecedent(new eAntecedent { strDescription = "Diabetes " + marca, strTable = "tblFamily", strUser = sesion.Usuario }));
                // Assert.Single with a filter needs exactly one entry with this description, so a
                // save done twice fails.
                Assert.Single(Empleado_ModuloMedico_HistoriaClinica.getPersonalHistoryMaster(), a => a.value == "Asma " + marca);
                Assert.Single(Empleado_ModuloMedico_HistoriaClinica.getFamilyBackgroundMaster(), a => a.value == "Diabetes " + marca);
            });
        }

        [Fact]
        public void TheClinicalHistoryUpdatesThePatientsData()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                var sesion = SesionEmpleado.Crear();
                sesion.especialityid = 1; sesion.especiality = "Médico";
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/HistoriaClinica.aspx?id=1&type=2&idClient=" + cedula);
                // The form as the page fills it from the appointment's patient, with what the user adds (the identity
                // document is checked against its RIPS equivalence, seed 821).
                var paciente = Empleado_ModuloMedico_HistoriaClinica.getDataAppointment().patient;
                // Each string property still null is set to "", as an empty text box of the form
                // sends it; values already loaded stay.
                foreach (var campo in paciente.GetType().GetProperties().Where(c => c.PropertyType == typeof(string) && c.GetValue(paciente) == null))
                    campo.SetValue(paciente, ""); // an empty box of the form
                paciente.typeID = "1"; paciente.birthDateClient = "1990/05/10"; paciente.rhClient = "O+"; paciente.phoneClient = "6041234567"; paciente.cellPhoneClient = "3001234567"; paciente.genderClient = "1"; paciente.mailClient = "paciente" + cedula + "@example.com";
                // The update must succeed, and the blood type must then reach the client's record
                // read by number and gym 1.
                Assert.True(Empleado_ModuloMedico_HistoriaClinica.updateClient(paciente));
                Assert.Equal("O+", new ClientesBll().GetClienteByIdentificacionYGym(cedula, 1).cli_rh);
            });
        }
    }
}
