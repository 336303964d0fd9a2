/*
 * Saves a doctor's consultation through the clinical history page's static methods inside
 * Aparte.Correr, then reads today's RIPS user and consultation lists and checks that the client
 * appears with his data. Each page call follows SesionEmpleado.Entrar with that page's address and
 * reuses one employee session that carries a medical speciality. An empty result for a later date
 * range shows that the lists are filtered by the consultation date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Tests.Clases;
using Solnotra.NorriVo.Empleado.ModuloMedico;
using Solnotra.NorriVo.Empleado.ModuloMedico.RIPS;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The medical module's RIPS (Empleado/ModuloMedico/RIPS, spRIP) over a consultation the clinical history page saved.</summary>
    public class RipsTests
    {
        [Fact]
        public void TheDoctorsConsultationShowsInTheRipsFiles()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                var sesion = SesionEmpleado.Crear();
                // The speciality is set on the session before any medical page is entered.
                sesion.especialityid = 1; sesion.especiality = "Médico";
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                Datos.Especialista();
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/HistoriaClinica.aspx?id=1&type=2&idClient=" + cedula);
                // The appointment data is read on the clinical history request before the
                // consultation is saved.
                Empleado_ModuloMedico_HistoriaClinica.getDataAppointment();
                // Only the weight is set; every list is given as empty rather than null.
                var consulta = new eMedicalModuleDoctor { actualWeight = 70m, diagnostics = new List<eDiagnostic>(), objetives = new List<eGenericMaster>(),
                    personalHistory = new List<eGenericMaster>(), familyBackground = new List<eGenericMaster>(), sportsBackground = new List<eGenericMaster>(), occupationalHistory = new List<eGenericMaster>(),
                    medicine = new List<eGenericEntity>(), nutritionalSupplement = new List<eGenericEntity>(), feedingSchedule = new List<eGenericEntity>(), recommendedExercises = new List<eGenericMaster>(),
                    contraindicatedExercises = new List<eGenericMaster>(), evaluationBySystems = new List<eGenericEntity>(), files = new List<eGenericEntity>(), flexibility = new List<eGenericEntity>(),
                    AMA = new List<eGenericEntity>(), bodySegment = new List<eGenericEntity>(), referredTo = new List<eGenericEntity>() };
                Assert.True(Empleado_ModuloMedico_HistoriaClinica.saveConsultationDoctor(consulta, true, new ePerformFieldsToSave { performFields = new List<ePerformFieldsDetail>() }));

                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/RIPS/RIPUser.aspx?id=1");
                // The range is today to today, and Single picks this client's row among any others
                // of the day.
                var usuario = Empleado_ModuloMedico_RIPS_RIPUser.generateRIPUser(DateTime.Today, DateTime.Today, 1, 4).Single(u => u.ID == cedula);
                Assert.Equal("Ana", usuario.firstName);
                Assert.Equal("4", usuario.userType);
                SesionEmpleado.Entrar(sesion, "/Empleado/ModuloMedico/RIPS/RIPConsultation.aspx?id=1");
                var atencion = Empleado_ModuloMedico_RIPS_RIPConsultation.generateRIPConsultation(DateTime.Today, DateTime.Today, 0).Single(c => c.ID == cedula);
                // The consultation date is given as dd/MM/yyyy text.
                Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), atencion.dateConsultation);
                // the consultation an employee began on no appointment is no one's invoice
                Assert.Equal("", atencion.billNumber);
                // The range from tomorrow to the day after leaves out today's consultation, so the
                // client has no row there.
                Assert.Empty(Empleado_ModuloMedico_RIPS_RIPUser.generateRIPUser(DateTime.Today.AddDays(1), DateTime.Today.AddDays(2), 0, 4).Where(u => u.ID == cedula));
            });
        }
    }
}
