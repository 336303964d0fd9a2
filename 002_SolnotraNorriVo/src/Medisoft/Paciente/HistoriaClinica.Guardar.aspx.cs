using System;
using Newtonsoft.Json.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {
        /// <summary>
        /// The save of guardarHistoriaClinica (written from its caller and the piece's reads, which read it back):
        /// the consultation (tblConsulta: the patient, the signed-in professional, the type, at the appointment's
        /// day and hour), its physical exam (tblExamenFisico), objectives, the four antecedents and the diagnoses,
        /// and the appointment (idCita; empty: the patient's pending one with the professional) marked attended.
        /// d is a list: d[0].datosCita holds Identificacion and tipoConsulta (the names cargarDatosCitaDetalle reads),
        /// the objectives and antecedents as guardarMovimientoDatosCita takes them (Objetivos [{idObjetivo,
        /// descObjetivo}], AntecedentesPersonales [{idAntecedentePersonal, descAntecedentePersonal}], ...) and
        /// Diagnosticos [{Diagnostico, notadiagnostico}] (obtenerDiagnosticos' names); d[2].examenFisico[0] is the
        /// exam under tblExamenFisico's names (strPeso, strTalla, ...: cargarDatosFisicos'). Answers "Exitoso," with
        /// the consultation's key, which the detail reads take.
        /// </summary>
        public static string guardarHistoria(dynamic d, string idEmpleado, string especialidad, int cdgimnasio, string nombreEmpleado, int idSucursal, string idCita)
        {
            dynamic datosCita = d[0].datosCita;
            string paciente = (string)datosCita.Identificacion;
            int idAtendida = actualizarCitaMedica(cdgimnasio, paciente, DateTime.Now, DateTime.Now, idEmpleado, idCita ?? "");
            tblCitas cita = idAtendida == 0 ? null : new CitasBll(cdgimnasio).consultarCita(idAtendida, cdgimnasio);

            tblConsulta consulta = new tblConsulta();
            consulta.datFechaCita = cita == null ? DateTime.Now : cita.datFechaCita.Date + cita.timHoraInicialCita;
            consulta.intEmpresa = cdgimnasio;
            consulta.intFkTipoConsulta = (int?)datosCita.tipoConsulta ?? 0;
            consulta.strIdentificacionEmpleado = idEmpleado;
            consulta.strIdentificacionPaciente = cita == null ? paciente : cita.strIdentificacionPaciente;
            int idConsulta = new ConsultaBll(cdgimnasio).insertarConsulta(consulta);

            guardarMovimientoDatosCita(d, idConsulta, cdgimnasio, nombreEmpleado);

            if (datosCita.Diagnosticos != null)
            {
                MovimientoDiagnosticoBll diagnosticoBll = new MovimientoDiagnosticoBll();
                foreach (dynamic item in datosCita.Diagnosticos)
                {
                    diagnosticoBll.insertarMovimientoDiagnostico(new tblMovimientoDiagnosticos
                    {
                        intFkConsulta = idConsulta,
                        intFkDiagnostico = (int)item.Diagnostico,
                        strNota = (string)item.notadiagnostico ?? "",
                        intEmpresa = cdgimnasio,
                        strUsuarioCreacion = nombreEmpleado,
                        datFechaCreacion = DateTime.Now
                    });
                }
            }

            JArray examenFisico = d.Count > 2 ? d[2].examenFisico as JArray : null;
            if (examenFisico != null && examenFisico.Count > 0 && examenFisico[0] is JObject)
            {
                tblExamenFisico examen = examenFisico[0].ToObject<tblExamenFisico>();
                examen.intFkConsulta = idConsulta;
                examen.intEmpresa = cdgimnasio;
                examen.bitActivo = true;
                examen.strUsuarioCreacion = nombreEmpleado;
                examen.datFechaCreacion = DateTime.Now;
                new ExamenFisicoBll(cdgimnasio).insertarExamenFisico(examen);
            }

            return "Exitoso,La historia clínica (" + especialidad + ") se guardó en la consulta " + idConsulta;
        }
    }
}
