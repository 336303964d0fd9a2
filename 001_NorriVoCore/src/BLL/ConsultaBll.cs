using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;

namespace NorriVo.Core.BLL
{
    public partial class ConsultaBll
    {
        /// <summary>
        /// Context created by the constructors and kept for the object's lifetime; among the
        /// methods below, only getRegisterTypeConsulta reads it, so it is not disposed by any of
        /// them.
        /// </summary>
        private AbstractEntityDataContext db;
            /// <summary>
            /// Builds the shared context with the data context's parameterless constructor; any
            /// exception raised while creating it is thrown again to the caller.
            /// </summary>
            public ConsultaBll()
            {
                try
                {
                    db = new AbstractEntityDataContext();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Builds the shared context for the given gym code through the context's int
            /// constructor; a construction failure is thrown again unchanged in type.
            /// </summary>
            public ConsultaBll(int cdgimnasio)
            {
                try
                {
                    db = new AbstractEntityDataContext(cdgimnasio);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }


            /// <summary>
            /// Returns the agenda whose key is idAgenda, provided it belongs to company cdgimnasio,
            /// or null when there is no such row. It uses its own context, so the returned entity
            /// is detached once the using block disposes it.
            /// </summary>
            public tblAgenda consultarAgenda(int cdgimnasio, int idAgenda)
            {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                    // Both where clauses are combined with AND, so an agenda key that exists under
                    // another company yields null rather than that row.
                    var consulta = (from p in db.tblAgenda
                                    where p.intPkAgenda == idAgenda
                                    where p.intEmpresa == cdgimnasio
                                    select p).FirstOrDefault();
                    return consulta;
                }
            }
            /// <summary>
            /// Looks up the professional assignment of an agenda by the agenda foreign key and
            /// company; when several rows share that key, FirstOrDefault returns whichever the
            /// database delivers first, since there is no ordering.
            /// </summary>
            public tblAgendaProfesional consultarAgendaProfesional(int cdgimnasio, int idAgenda)
            {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                    var consulta = (from p in db.tblAgendaProfesional
                                    where p.intFkAgenda == idAgenda
                                    where p.intEmpresa == cdgimnasio
                                    select p).FirstOrDefault();
                    return consulta;
                }
            }
            /// <summary>
            /// Loads every consultation row of the patient in the gym into a DataTable, so the
            /// caller gets the patient's consultation count from Rows.Count and can still read the
            /// column values.
            /// </summary>
            public DataTable consultarNumeroCitas(string idcliente, int cdgimnasio)
            {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {


                    // The query is deferred; it only runs when LINQToDataTable enumerates it on
                    // the next lines, which must stay inside the using block because the context
                    // is disposed at its end.
                    var query = from A in db.tblConsulta
                                where A.intEmpresa == cdgimnasio && A.strIdentificacionPaciente == idcliente
                                select A;

                    DataTable dt = new DataTable();
                    FuncionesGenerales funciones = new FuncionesGenerales();

                    // The DataTable built here replaces the empty one created just above; its
                    // columns come from whatever LINQToDataTable derives from the tblConsulta
                    // rows.
                    dt = funciones.LINQToDataTable(query.AsEnumerable());
                    // The table is named "AgendaProfesional" even though it holds consultation
                    // rows; callers that look the table up by name depend on this exact string.
                    dt.TableName = "AgendaProfesional";

                    return dt;
                }
            }
            /// <summary>
            /// Returns the first consultation of the company that uses the given consultation type,
            /// or null. Unlike its neighbours it queries the instance context db, so it only works
            /// on an object built through one of the constructors, and the entity stays attached to
            /// that context.
            /// </summary>
            public tblConsulta getRegisterTypeConsulta(int IdEmpresa, int IdTypeCon)
            {
                return (from d in db.tblConsulta
                        where d.intEmpresa == IdEmpresa && d.intFkTipoConsulta == IdTypeCon
                        select d).FirstOrDefault();
            }
            /// <summary>
            /// Finds the patient's most recent consultation, by datFechaCita, that has at least one
            /// contraindicated or recommended exercise attached. For example, with consultations
            /// dated day 10 (no exercises) and day 5 (two recommended), it returns the day 5
            /// consultation; with none qualifying it returns null.
            /// </summary>
            public tblConsulta ConsultarUltimaConsultaConEjercicios(int cdgimnasio, string cliente)
            {
                using (var db = new AbstractEntityDataContext())
                {
                    // Each consultation is projected together with two correlated counts over the
                    // exercise tables keyed by intFkConsulta; the descending date order is set
                    // before the projection and is meant to carry into the single SQL statement.
                    var query = (from c in db.tblConsulta
                                 where c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente == cliente
                                 orderby c.datFechaCita descending
                                 select c).Select(c => new { Consulta = c, Contraindicados = db.tblEjerciciosContraindicados.Where(ec => ec.intFkConsulta == c.intPkConsulta).Count(), Recomendados = db.tblEjerciciosRecomendados.Where(er => er.intFkConsulta == c.intPkConsulta).Count() });
                    // The filter keeps consultations with a nonzero count in either table, and
                    // FirstOrDefault, run inside the using block, takes the first of them in the
                    // date order set above.
                    return query.Where(c => c.Contraindicados > 0 || c.Recomendados > 0).Select(c => c.Consulta).FirstOrDefault();                    
                }
            }

            /// <summary>
            /// Assembles the full record of one consultation for the patient. It returns an
            /// anonymous object with fixed property names, so JSON or other consumers rely on those
            /// names and on the nesting. The common sections are always loaded; the specialist
            /// sections are filled only for the specialty named in the loaded appointment detail.
            /// </summary>
            public object consultaCompletaCliente(int cdgimnasio, string cliente, int cita)
            {
                // Each list starts empty so that a section not loaded for this specialty is
                // serialized as an empty list. A loader that returns null on no rows replaces it
                // with null instead.
                List<DatosCita> cita1 = new List<DatosCita>();
                List<DatosObjetivos> listObjetivosCita1 = new List<DatosObjetivos>();
                List<DatosAntecedentesDeportivos> listAntecedentesDeportivosCita1 = new List<DatosAntecedentesDeportivos>();
                List<DatosAntecedentesPersonales> listAntecedentesPersonalesCita1 = new List<DatosAntecedentesPersonales>();
                List<DatosAntecedentesFamiliares> listAntecedentesFamiliaresCita1 = new List<DatosAntecedentesFamiliares>();
                List<DatosAntecedentesOcupacionales> listAntecedentesOcupacionalesCita1 = new List<DatosAntecedentesOcupacionales>();
                List<DatosEvaluacionXSistemas> listEvaluacionesSistemasCita1 = new List<DatosEvaluacionXSistemas>();
                List<DatosEjercicioRecomendado> listEjerciciosRecomendadosCita1 = new List<DatosEjercicioRecomendado>();
                List<DatosEjercicioContraindicado> listEjerciciosContraindicadosCita1 = new List<DatosEjercicioContraindicado>();
                List<DatosDiagnostico> listDiagnosticosCita1 = new List<DatosDiagnostico>();
                // The physician's diagnoses are kept apart from the physiotherapist's list so that
                // each appears under its own section below.
                List<DatosDiagnostico> listDiagnosticosCita12 = new List<DatosDiagnostico>();
                List<DatosEjercicioRecomendado> listEjerciciosRecomendadosCita2 = new List<DatosEjercicioRecomendado>();
                List<DatosEjercicioContraindicado> listEjerciciosContraindicadosCita2 = new List<DatosEjercicioContraindicado>();
                List<DatosConsumoMedicamentos> listConsumoMedicamentosCita = new List<DatosConsumoMedicamentos>();
                List<DatosConsumoComplementos> listConsumoComplementosCita = new List<DatosConsumoComplementos>();
                List<DatosConsumoAlimento> listConsumoAlimentosCita = new List<DatosConsumoAlimento>();
                List<DatosMovimientoPerimetro> movPerimetro = new List<DatosMovimientoPerimetro>();
                List<DatosMovimientoPliegue> listMovPliegue = new List<DatosMovimientoPliegue>();
                List<DatosMovimientoSignoVital> listMovSigno = new List<DatosMovimientoSignoVital>();
                List<Elemento> RiesgosEspalda = new List<Elemento>();
                List<Elemento> RecomendacionesCaderaInferior = new List<Elemento>();
                List<Elemento> RecomendacionesCaderaSuperior = new List<Elemento>();
                // Placeholders only; the loader calls further down replace both objects and the
                // three lists that follow.
                object consulta = new object();
                object examenFisico = new object();
                List<object> respuestaMvto = new List<object>();
                List<object> respuestaMvto2 = new List<object>();
                List<object> respuestaMvto3 = new List<object>();


                // The same cita value is passed as the appointment identifier here and as the
                // consultation key to the perimeter, skinfold, vital-sign, risk and consultation
                // loaders, so callers must supply the number that all of these loaders accept.
                cita1 = cargarDatosCitaDetalle(cliente, cita, cdgimnasio);
                listObjetivosCita1 = cargarObjetivosDetalle(cliente, cita, cdgimnasio);
                listAntecedentesDeportivosCita1 = cargarAntecedentesDeportivosDetalle(cliente, cita, cdgimnasio);
                listAntecedentesPersonalesCita1 = cargarAntecedentesPersonalesDetalle(cliente, cita, cdgimnasio);
                listAntecedentesFamiliaresCita1 = cargarAntecedentesFamiliaresDetalle(cliente, cita, cdgimnasio);
                listAntecedentesOcupacionalesCita1 = cargarAntecedentesOcupacionalesDetalle(cliente, cita, cdgimnasio);
                // The three measurement loaders take the consultation number as a string and
                // convert it back with Convert.ToInt32, so a non-numeric value cannot occur here
                // because it starts as an int.
                movPerimetro = obtenerPerimetros(Convert.ToString(cita), cdgimnasio);
                listMovPliegue = obtenerPliegues(Convert.ToString(cita), cdgimnasio);
                listMovSigno = obtenerSignoVital(Convert.ToString(cita), cdgimnasio);
                // The three risk loaders return an empty list when there are no rows, never null.
                RiesgosEspalda = CargarRiesgosEspalda(cdgimnasio, cita);
                RecomendacionesCaderaInferior = CargarRiesgosCaderaInferior(cdgimnasio, cita);
                RecomendacionesCaderaSuperior = CargarRiesgosCaderaSuperior(cdgimnasio, cita);

            // Null when the consultation is not found for this patient and gym; the rest of the
            // record is still assembled.
            consulta = cargarDatosConsulta(cliente, cita, cdgimnasio);

            examenFisico = cargarDatosExamenFisico(cliente, cita, cdgimnasio);

            // These three sections are returned in whatever shape their business classes build;
            // they are handed through as untyped object lists.
            respuestaMvto = cargarDatosConsultaArticulaciones(cliente, cita, cdgimnasio);
            respuestaMvto2 = cargarDatosConsultaGrupoMuscularRetracciones(cliente, cita, cdgimnasio);
            respuestaMvto3 = cargarDatosConsultaSegmentoVistas(cliente, cita, cdgimnasio);


                // Stays empty when the appointment detail has no rows, in which case none of the
                // switch cases match and all specialist sections keep their initial empty lists.
                string especialidad = "";

                // When the detail returns several rows, the specialty of the last row is the one
                // used.
                foreach (DatosCita ci in cita1)
                {
                    especialidad = ci.especialidad;
                }


                // Matching is exact and case-sensitive against the specialty description text, so
                // a description stored with other spelling, casing or number, for example
                // "Nutricionista" instead of "Nutricionistas", loads no specialist data.
                switch (especialidad)
                {
                    // Evaluator consultations get the system-by-system evaluation plus the
                    // recommended and contraindicated exercises; all three loaders return null
                    // when they find no rows.
                    case "Evaluador":
                        listEvaluacionesSistemasCita1 = cargarEvaluacionPorSistemasXCita(Convert.ToString(cita), cdgimnasio);
                        listEjerciciosRecomendadosCita1 = obtenerEjerciciosRecomendados(cliente, Convert.ToString(cita), cdgimnasio);
                        listEjerciciosContraindicadosCita1 = obtenerEjerciciosContraindicados(cliente, Convert.ToString(cita), cdgimnasio);
                        break;

                    // Physiotherapy consultations load only diagnoses, into the physiotherapist
                    // list.
                    case "Fisioterapeuta":
                        listDiagnosticosCita1 = obtenerDiagnosticos(cliente, Convert.ToString(cita), cdgimnasio);
                        break;

                    // Physician consultations load diagnoses and both exercise lists into the
                    // physician's own variables, so the evaluator section stays empty for them.
                    case "Medico":
                        listDiagnosticosCita12 = obtenerDiagnosticos(cliente, Convert.ToString(cita), cdgimnasio);
                        listEjerciciosRecomendadosCita2 = obtenerEjerciciosRecomendados(cliente, Convert.ToString(cita), cdgimnasio);
                        listEjerciciosContraindicadosCita2 = obtenerEjerciciosContraindicados(cliente, Convert.ToString(cita), cdgimnasio);
                        break;

                    // Nutrition consultations load medication, supplement and food intake; each
                    // returns null when it finds no rows.
                    case "Nutricionistas":
                        listConsumoMedicamentosCita = cargarComsumoMedicamentosXCita(Convert.ToString(cita), cdgimnasio);
                        listConsumoComplementosCita = cargarComsumoComplementosXCita(Convert.ToString(cita), cdgimnasio);
                        listConsumoAlimentosCita = cargarComsumoAlimentoXCita(Convert.ToString(cita), cdgimnasio);
                        break;
                }



                // The specialist groupings are always present in the result, whichever specialty
                // matched; only the one that matched carries loaded data.
                var evaluador = new
                {
                    evaluacionesSistemas = listEvaluacionesSistemasCita1,
                    ejerciciosRecomendados = listEjerciciosRecomendadosCita1,
                    ejerciciosContraindicados = listEjerciciosContraindicadosCita1
                };

                var fisioterapeuta = new
                {
                    diagnosticos = listDiagnosticosCita1
                };

                var medico = new
                {
                    diagnosticos = listDiagnosticosCita12,
                    ejerciciosRecomendados = listEjerciciosRecomendadosCita2,
                    ejerciciosContraindicados = listEjerciciosContraindicadosCita2
                };

                var nutricionista = new
                {
                    consumoMedicamentos = listConsumoMedicamentosCita,
                    consumoComplementos = listConsumoComplementosCita,
                    consumoAlimentos = listConsumoAlimentosCita
                };

                // The top-level evaluacionesSistemas and evaluador.evaluacionesSistemas refer to
                // the same list, so both show the same data.
                var citas = new
                {
                    cita = cita1,
                    objetivos = listObjetivosCita1,
                    antecedentes = new
                    {
                        antecedentesDeportivos = listAntecedentesDeportivosCita1,
                        antecedentesPersonales = listAntecedentesPersonalesCita1,
                        antecedentesFamiliares = listAntecedentesFamiliaresCita1,
                        antecedentesOcupacionales = listAntecedentesOcupacionalesCita1
                    },
                    evaluacionesSistemas = listEvaluacionesSistemasCita1,
                    evaluador = evaluador,
                    medico = medico,
                    fisioterapeuta = fisioterapeuta,
                    nutricionista = nutricionista,
                    perimetros = movPerimetro,
                    pliegue = listMovPliegue,
                    signos = listMovSigno,
                    riesgosEspalda = RiesgosEspalda,
                    RecomendacionesCaderaInferior = RecomendacionesCaderaInferior,
                    RecomendacionesCaderaSuperior = RecomendacionesCaderaSuperior,
                    consulta = consulta,
                    ExamenFisico = examenFisico,
                    ConsultaArticulacion = respuestaMvto,
                    RetraccionConMusuculo = respuestaMvto2,
                    DatosConsultaSegmentoVista = respuestaMvto3

                };

                // Returned as object, so callers must serialize it or use reflection or dynamic to
                // read the properties.
                return citas;

            }



            /// <summary>
            /// Maps the appointment detail rows for the patient, the appointment and the gym into
            /// DatosCita objects. An empty list comes back when CitasBll finds no rows.
            /// </summary>
            public static List<DatosCita> cargarDatosCitaDetalle(string identificacion, int idCita, int cdgym)
            {
                List<DatosCita> cita = new List<DatosCita>();
                CitasBll cita1 = new CitasBll(cdgym);
                DataTable dt = new DataTable();
                // The patient's appointment count is fetched once and stamped on every row as
                // numeroCita, so it is the total count for the patient, not this appointment's
                // position.
                int citasPaciente = cita1.obtenerCantidadCitasPaciente(cdgym, identificacion);
                dt = cita1.consultarCitasDetalle(cdgym, identificacion, idCita);
                // The check is redundant with foreach over an empty Rows collection; either way an
                // empty list is returned.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        DatosCita datoscita = new DatosCita();
                        // A char space is appended between the name parts; a missing part turns
                        // into an empty string, which leaves a doubled or trailing space, for
                        // example "Ana  Ruiz" when the first surname is null.
                        datoscita.nombreProfesional = (fila["emp_nombre"]).ToString() + ' ' + (fila["emp_primer_apellido"]).ToString() + ' ' + (fila["emp_segundo_apellido"]).ToString();
                        datoscita.especialidad = (fila["strDescripcion"]).ToString();
                        datoscita.fechaCita = (fila["datFechaCita"]).ToString();
                        datoscita.horaCita = (fila["timHoraCita"]).ToString();
                        // The count obtained before the loop is assigned to every row here.
                        datoscita.numeroCita = citasPaciente;
                        // The nullable integer columns map DBNull to 0, so a 0 here cannot be told
                        // apart from a stored zero.
                        datoscita.cdGimnasio = (fila["intEmpresa"] == System.DBNull.Value ? 0 : Convert.ToInt32(fila["intEmpresa"]));
                        datoscita.Identificacion = (fila["strIdentificacionPaciente"]).ToString();
                        datoscita.tipoConsulta = (fila["intFkTipoConsulta"] == System.DBNull.Value ? 0 : Convert.ToInt32(fila["intFkTipoConsulta"]));
                        datoscita.enfermedad = (fila["strEnfermedadActual"]).ToString();
                        datoscita.nombreAcompanante = (fila["strNombreAcompanante"]).ToString();
                        datoscita.telefonoAcompanante = (fila["strTelefonoAcompanante"]).ToString();
                        datoscita.parentescoAcompanante = (fila["strParentescoAcompanante"]).ToString();
                        datoscita.Recomendaciones = (fila["strRecomendaciones"]).ToString();
                        datoscita.RemitidoEspecialidad = (fila["intRemitidoEspecialidad"]) == DBNull.Value ? 0 : Convert.ToInt32(fila["intRemitidoEspecialidad"]);
                        datoscita.intDiasProximaCita = (fila["intDiasProximaCita"]) == DBNull.Value ? 0 : Convert.ToInt32(fila["intDiasProximaCita"]);
                        datoscita.NumeroSesionFisio = (fila["intNumeroSesionFisio"]) == DBNull.Value ? 0 : Convert.ToInt32(fila["intNumeroSesionFisio"]);
                        datoscita.ValoracionFisio = (fila["strValoracionFisio"]).ToString();
                        datoscita.EvolucionFisio = (fila["strEvolucionFisio"]).ToString();
                        datoscita.SesionPositiva = (fila["bitSesionPositiva"]) == DBNull.Value ? 0 : Convert.ToInt32(fila["bitSesionPositiva"]);
                        datoscita.ResultadoExamenes = (fila["strResultadoExamenes"]).ToString();
                        datoscita.Observacion = (fila["strObservacion"]).ToString();
                        datoscita.DiasSemana = (fila["intDiasSemana"]) == DBNull.Value ? 0 : Convert.ToInt32(fila["intDiasSemana"]);
                        datoscita.TiempoDiario = (fila["strTiempoDiario"]).ToString();
                        datoscita.Rangos = (fila["strRangos"]).ToString();
                        datoscita.DescripcionTipoCosulta = (fila["strDescripcionTipoCosulta"]).ToString();
                        // The consultation key is converted without a DBNull check; a row without
                        // it raises an exception from Convert.ToInt32.
                        datoscita.idConsulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datoscita.Fuma = (fila["bitFuma"]).ToString();
                        datoscita.FrecuenciaFuma = (fila["strFrecuenciaFuma"]).ToString();
                        datoscita.Licor = (fila["bitLicor"]).ToString();
                        datoscita.FrecuenciaLicor = (fila["strFrecuenciaLicor"]).ToString();
                        datoscita.HoraLevantada = (fila["strHoraLevantada"]).ToString();
                        datoscita.HoraAcuesta = (fila["strHoraAcuesta"]).ToString();
                        datoscita.HoraEntrena = (fila["strHoraEntrena"]).ToString();
                        datoscita.TiempoEntrenamiento = (fila["strTiempoEntrenamiento"]).ToString();
                        datoscita.AlimentosNoConsume = (fila["strAlimentosNoConsume"]).ToString();
                        datoscita.AlimentosConsume = (fila["strAlimentosConsume"]).ToString();
                        // Apto is true only when cli_Apto is present and converts to true; DBNull
                        // gives false.
                        datoscita.Apto = fila["cli_Apto"] != DBNull.Value && Convert.ToBoolean(fila["cli_Apto"]);


                        cita.Add(datoscita);
                    }
                }
                return cita;
            }

            /// <summary>
            /// Maps the objectives recorded for the appointment into DatosObjetivos objects; an
            /// empty list comes back when there are none.
            /// </summary>
            public static List<DatosObjetivos> cargarObjetivosDetalle(string identificacion, int cita, int cdgym)
            {
                List<DatosObjetivos> listObjetivo = new List<DatosObjetivos>();
                ObjetivosBll obj = new ObjetivosBll(cdgym);
                DataTable dt = new DataTable();
                // ObjetivosBll is built for the gym and also receives the gym code, the patient
                // and the appointment as filters.
                dt = obj.ObtenerObjetivosxCita(cdgym, identificacion, cita);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        DatosObjetivos datos = new DatosObjetivos();
                        // The objective key is converted without a DBNull check, while
                        // strDescripcion and strNota become "" when null.
                        datos.Objetivo = Convert.ToInt32(fila["intPkObjetivo"]);
                        datos.DescripcionObjetivo = (fila["strDescripcion"]).ToString();
                        datos.Nota = (fila["strNota"]).ToString();

                        listObjetivo.Add(datos);

                    }
                }
                return listObjetivo;
            }

            /// <summary>
            /// Maps the sports history attached to the appointment; empty list when there are no
            /// rows. The personal, family and occupational loaders below follow the same pattern
            /// with their own keys and field suffixes.
            /// </summary>
            public static List<DatosAntecedentesDeportivos> cargarAntecedentesDeportivosDetalle(string identificacion, int cita, int cdgym)
            {
                List<DatosAntecedentesDeportivos> listAntecedentesDeportivos = new List<DatosAntecedentesDeportivos>();
                AntecedenteDeportivoBll antecedenteDeportivoBll = new AntecedenteDeportivoBll(cdgym);
                DataTable dt = new DataTable();
                // The query filters by gym, patient and appointment; the rows carry both the
                // employee's and the patient's identification along with the consultation key.
                dt = antecedenteDeportivoBll.consultarAntecedentesDeportivosDetallebyCita(cdgym, identificacion, cita);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        DatosAntecedentesDeportivos datos = new DatosAntecedentesDeportivos();
                        // Both integer keys go through Convert.ToInt32 without a DBNull check; the
                        // text columns become "" when null.
                        datos.AntecedenteDeportivo = Convert.ToInt32(fila["intPkAntecedenteDeportivo"]);
                        datos.DescripcionAD = (fila["strDescripcion"]).ToString();
                        datos.IdConsulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.IdentificacionEmpleado = (fila["strIdentificacionEmpleado"]).ToString();
                        datos.IdentificacionPaciente = (fila["strIdentificacionPaciente"]).ToString();
                        datos.ObservacionAD = (fila["strObservacion"]).ToString();
                        datos.NotaAD = (fila["strNota"]).ToString();

                        listAntecedentesDeportivos.Add(datos);

                    }
                }
                return listAntecedentesDeportivos;
            }

            /// <summary>
            /// Same mapping for personal history, filling the AP-suffixed fields of
            /// DatosAntecedentesPersonales.
            /// </summary>
            public static List<DatosAntecedentesPersonales> cargarAntecedentesPersonalesDetalle(string identificacion, int cita, int cdgym)
            {
                List<DatosAntecedentesPersonales> listAntecedentesPersonales = new List<DatosAntecedentesPersonales>();
                // A variable named for the sports history holds the personal-history business
                // object here; only the type matters.
                AntecedentePersonalBll antecedenteDeportivoBll = new AntecedentePersonalBll(cdgym);
                DataTable dt = new DataTable();
                dt = antecedenteDeportivoBll.consultarAntecedentesPersonalesDetallebyCita(cdgym, identificacion, cita);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        DatosAntecedentesPersonales datos = new DatosAntecedentesPersonales();
                        datos.AntecedentePersonal = Convert.ToInt32(fila["intPkAntecedentePersonal"]);
                        datos.DescripcionAP = (fila["strDescripcion"]).ToString();
                        datos.IdConsulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.IdentificacionEmpleado = (fila["strIdentificacionEmpleado"]).ToString();
                        datos.IdentificacionPaciente = (fila["strIdentificacionPaciente"]).ToString();
                        datos.ObservacionAP = (fila["strObservacion"]).ToString();
                        datos.NotaAP = (fila["strNota"]).ToString();


                        listAntecedentesPersonales.Add(datos);

                    }
                }
                return listAntecedentesPersonales;
            }

            /// <summary>
            /// Same mapping for family history into AF-suffixed fields; empty list when nothing is
            /// found.
            /// </summary>
            public static List<DatosAntecedentesFamiliares> cargarAntecedentesFamiliaresDetalle(string identificacion, int cita, int cdgym)
            {
                List<DatosAntecedentesFamiliares> listAntecedentesFamiliares = new List<DatosAntecedentesFamiliares>();
                AntecedenteFamiliarBll antecedenteDeportivoBll = new AntecedenteFamiliarBll(cdgym);
                DataTable dt = new DataTable();
                dt = antecedenteDeportivoBll.consultarAntecedentesFamiliaresDetallebyCita(cdgym, identificacion, cita);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {

                        DatosAntecedentesFamiliares datos = new DatosAntecedentesFamiliares();
                        datos.AntecedenteFamiliar = Convert.ToInt32(fila["intPkAntecedenteFamiliar"]);
                        datos.DescripcionAF = (fila["strDescripcion"]).ToString();
                        datos.IdConsulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.IdentificacionEmpleado = (fila["strIdentificacionEmpleado"]).ToString();
                        datos.IdentificacionPaciente = (fila["strIdentificacionPaciente"]).ToString();
                        datos.ObservacionAF = (fila["strObservacion"]).ToString();
                        datos.NotaAF = (fila["strNota"]).ToString();

                        listAntecedentesFamiliares.Add(datos);

                    }
                }
                return listAntecedentesFamiliares;
            }

            /// <summary>
            /// Same mapping for occupational history into AO-suffixed fields; empty list when
            /// nothing is found.
            /// </summary>
            public static List<DatosAntecedentesOcupacionales> cargarAntecedentesOcupacionalesDetalle(string identificacion, int cita, int cdgym)
            {
                List<DatosAntecedentesOcupacionales> listAntecedentesOcupacionales = new List<DatosAntecedentesOcupacionales>();
                AntecedenteOcupacionalBll antecedenteDeportivoBll = new AntecedenteOcupacionalBll(cdgym);
                DataTable dt = new DataTable();
                dt = antecedenteDeportivoBll.consultarAntecedentesOcupacionalesDetallebyCita(cdgym, identificacion, cita);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {

                        DatosAntecedentesOcupacionales datos = new DatosAntecedentesOcupacionales();
                        datos.AntecedenteOcupacional = Convert.ToInt32(fila["intPkAntecedenteOcupacional"]);
                        datos.DescripcionAO = (fila["strDescripcion"]).ToString();
                        datos.IdConsulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.IdentificacionEmpleado = (fila["strIdentificacionEmpleado"]).ToString();
                        datos.IdentificacionPaciente = (fila["strIdentificacionPaciente"]).ToString();
                        datos.ObservacionAO = (fila["strObservacion"]).ToString();
                        datos.NotaAO = (fila["strNota"]).ToString();

                        listAntecedentesOcupacionales.Add(datos);

                    }
                }
                return listAntecedentesOcupacionales;
            }

            /// <summary>
            /// Maps the system-by-system evaluation answers of a consultation. Unlike the history
            /// loaders, it returns null, not an empty list, when there are no rows, so callers must
            /// handle null.
            /// </summary>
            public static List<DatosEvaluacionXSistemas> cargarEvaluacionPorSistemasXCita(string idCita, int cdgimnasio)
            {
                EvaluacionPorSistemasBll evaluacionPorSistemasBll = new EvaluacionPorSistemasBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosEvaluacionXSistemas> respuesta = new List<DatosEvaluacionXSistemas>();

                dt = evaluacionPorSistemasBll.consultarEvaluacionesPorSistemasXCita(cdgimnasio, Convert.ToInt32(idCita));

                // The early null return means the empty list created above is only returned when
                // at least one row was added to it.
                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow row in dt.Rows)
                {
                    DatosEvaluacionXSistemas datosEva = new DatosEvaluacionXSistemas();
                    // The key is turned into a string and parsed; DBNull would become "" and make
                    // the parse throw FormatException.
                    datosEva.EvaluacionPorSistema = Convert.ToInt32(row["intPkEvaluacionPorSistema"].ToString());
                    datosEva.Descripcion = (row["strDescripcion"]).ToString();
                    // bitRespuesta is converted directly; a DBNull value makes Convert.ToBoolean
                    // throw rather than yield false.
                    datosEva.Respuesta = Convert.ToBoolean(row["bitRespuesta"]);

                    respuesta.Add(datosEva);
                }
                return respuesta;
            }

            /// <summary>
            /// Maps the recommended exercises of the patient for one consultation; returns null
            /// when none exist, which consultaCompletaCliente stores as is.
            /// </summary>
            public static List<DatosEjercicioRecomendado> obtenerEjerciciosRecomendados(string identificacion, string idCita, int cdgimnasio)
            {
                DataTable ejerciciosRecomendados = new DataTable();
                List<DatosEjercicioRecomendado> respuesta = new List<DatosEjercicioRecomendado>();
                EjerciciosRecomendadosBll obj = new EjerciciosRecomendadosBll(cdgimnasio);
                ejerciciosRecomendados = obj.obtenerEjerciciosRecomendadosXCedulaYCita(identificacion, Convert.ToInt32(idCita), cdgimnasio);

                // Null instead of an empty list is the signal callers get for no exercises.
                if (ejerciciosRecomendados.Rows.Count == 0)
                    return null;

                foreach (DataRow row in ejerciciosRecomendados.Rows)
                {
                    DatosEjercicioRecomendado datosEjerciciosRecomendados = new DatosEjercicioRecomendado();
                    // Each of the three keys goes through ToString and Convert.ToInt32, so each
                    // must hold a number.
                    datosEjerciciosRecomendados.EjerciciosRecomendados = Convert.ToInt32(row["intPkEjerciciosRecomendados"].ToString());
                    datosEjerciciosRecomendados.Ejercicio = Convert.ToInt32(row["intPkEjercicio"].ToString());
                    datosEjerciciosRecomendados.Consulta = Convert.ToInt32(row["intPkConsulta"].ToString());
                    datosEjerciciosRecomendados.DescripcionEjercicio = (row["strDescripcion"]).ToString();
                    datosEjerciciosRecomendados.NotaEjercicioRecomendado = (row["strNota"]).ToString();

                    respuesta.Add(datosEjerciciosRecomendados);
                }
                return respuesta;
            }

            /// <summary>
            /// Mirror of obtenerEjerciciosRecomendados for contraindicated exercises, including the
            /// null result when there are no rows.
            /// </summary>
            public static List<DatosEjercicioContraindicado> obtenerEjerciciosContraindicados(string identificacion, string idCita, int cdgimnasio)
            {
                DataTable ejerciciosContraindicados = new DataTable();
                List<DatosEjercicioContraindicado> respuesta = new List<DatosEjercicioContraindicado>();
                EjerciciosContraindicadosBll obj = new EjerciciosContraindicadosBll(cdgimnasio);
                ejerciciosContraindicados = obj.obtenerEjerciciosContraindicadosXCedulaYCita(identificacion, Convert.ToInt32(idCita), cdgimnasio);

                // Returning null here makes the contraindicated section null in the combined
                // record when nothing was found.
                if (ejerciciosContraindicados.Rows.Count == 0)
                    return null;
                foreach (DataRow row in ejerciciosContraindicados.Rows)
                {
                    DatosEjercicioContraindicado datosEjerciciosContraindicados = new DatosEjercicioContraindicado();
                    datosEjerciciosContraindicados.EjerciciosContraindicados = Convert.ToInt32(row["intPkEjerciciosContraindicados"].ToString());
                    datosEjerciciosContraindicados.Ejercicio = Convert.ToInt32(row["intPkEjercicio"].ToString());
                    datosEjerciciosContraindicados.Consulta = Convert.ToInt32(row["intPkConsulta"].ToString());
                    datosEjerciciosContraindicados.DescripcionEjercicio = (row["strDescripcion"]).ToString();
                    datosEjerciciosContraindicados.NotaEjercicioContraindicado = (row["strNota"]).ToString();
                    respuesta.Add(datosEjerciciosContraindicados);
                }
                return respuesta;
            }


            /// <summary>
            /// Maps the diagnoses of the patient for one consultation; used for both physiotherapy
            /// and physician consultations, and returns null when there are no rows.
            /// </summary>
            public static List<DatosDiagnostico> obtenerDiagnosticos(string identificacion, string idCita, int cdgimnasio)
            {
                DataTable dtDiagnostico = new DataTable();
                List<DatosDiagnostico> respuesta = new List<DatosDiagnostico>();
                DiagnosticosBll obj = new DiagnosticosBll(cdgimnasio);
                dtDiagnostico = obj.obtenerDiagnosticosXCedulaYCita(identificacion, Convert.ToInt32(idCita), cdgimnasio);

                // Null on no rows, the same contract as the exercise loaders.
                if (dtDiagnostico.Rows.Count == 0)
                    return null;

                foreach (DataRow row in dtDiagnostico.Rows)
                {
                    DatosDiagnostico datosDiagnosticos = new DatosDiagnostico();
                    datosDiagnosticos.Diagnostico = Convert.ToInt32(row["intPkDiagnostico"].ToString());
                    datosDiagnosticos.Consulta = Convert.ToInt32(row["intPkConsulta"].ToString());
                    datosDiagnosticos.identificacionEmpleado = (row["strIdentificacionEmpleado"]).ToString();
                    datosDiagnosticos.identificacionPaciente = (row["strIdentificacionPaciente"]).ToString();
                    datosDiagnosticos.descripcionDiagnostico = (row["strDescripcion"]).ToString();
                    datosDiagnosticos.notadiagnostico = (row["strNota"]).ToString();
                    respuesta.Add(datosDiagnosticos);
                }
                return respuesta;
            }


            /// <summary>
            /// Maps medication intake for one consultation into DatosConsumoMedicamentos; null when
            /// there are no rows.
            /// </summary>
            public static List<DatosConsumoMedicamentos> cargarComsumoMedicamentosXCita(string idCita, int cdgimnasio)
            {
                MovimientoMedicamentoBll movimientoMedicamentoBll = new MovimientoMedicamentoBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosConsumoMedicamentos> respuesta = new List<DatosConsumoMedicamentos>();

                dt = movimientoMedicamentoBll.ConsultarMovimientoMedicamento(cdgimnasio, Convert.ToInt32(idCita));

                // The null return overrides the empty list the nutrition section would otherwise
                // show.
                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow row in dt.Rows)
                {
                    DatosConsumoMedicamentos datosMedicamentosXCita = new DatosConsumoMedicamentos();
                    // Columns here are read by lower-case aliases, all turned into strings, so no
                    // numeric conversion can fail.
                    datosMedicamentosXCita.medicamento = (row["medicamento"]).ToString();
                    datosMedicamentosXCita.tiempoconsumo = (row["tiempoconsumo"]).ToString();
                    datosMedicamentosXCita.dosis = (row["dosis"]).ToString();
                    datosMedicamentosXCita.tratamiento = (row["tratamiento"]).ToString();
                    respuesta.Add(datosMedicamentosXCita);
                }
                return respuesta;
            }

            /// <summary>
            /// Maps supplement intake for one consultation; null when there are no rows. Only
            /// complement, intake time and dose are copied.
            /// </summary>
            public static List<DatosConsumoComplementos> cargarComsumoComplementosXCita(string idCita, int cdgimnasio)
            {
                MovimientoComplementosNutriBll movimientoComplementosNutriBll = new MovimientoComplementosNutriBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosConsumoComplementos> respuesta = new List<DatosConsumoComplementos>();

                dt = movimientoComplementosNutriBll.ConsultarMovimientoComplemento(cdgimnasio, Convert.ToInt32(idCita));

                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow row in dt.Rows)
                {
                    DatosConsumoComplementos datosMedicamentosXCita = new DatosConsumoComplementos();
                    datosMedicamentosXCita.complemento = (row["complemento"]).ToString();
                    datosMedicamentosXCita.tiempoconsumo = (row["tiempoconsumo"]).ToString();
                    datosMedicamentosXCita.dosis = (row["dosis"]).ToString();

                    respuesta.Add(datosMedicamentosXCita);
                }
                return respuesta;
            }

            /// <summary>
            /// Maps the meal schedule, as hour and food pairs, for one consultation; null when
            /// there are no rows.
            /// </summary>
            public static List<DatosConsumoAlimento> cargarComsumoAlimentoXCita(string idCita, int cdgimnasio)
            {
                MovimientoHoraAlimentacionBll movimientoHoraAlimentacionBll = new MovimientoHoraAlimentacionBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosConsumoAlimento> respuesta = new List<DatosConsumoAlimento>();

                dt = movimientoHoraAlimentacionBll.ConsultarMovimientoAlimento(cdgimnasio, Convert.ToInt32(idCita));

                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow row in dt.Rows)
                {
                    DatosConsumoAlimento datosMedicamentosXCita = new DatosConsumoAlimento();
                    datosMedicamentosXCita.hora = (row["hora"]).ToString();
                    datosMedicamentosXCita.alimento = (row["alimento"]).ToString();

                    respuesta.Add(datosMedicamentosXCita);
                }
                return respuesta;
            }

            /// <summary>
            /// Maps the perimeter measurements of a consultation. Each row carries its own
            /// perimeter key, description and value, and also copies the columns of the physical
            /// exam it belongs to. An empty list, not null, comes back when there are no rows.
            /// </summary>
            public static List<DatosMovimientoPerimetro> obtenerPerimetros(string idConsulta, int cdgimnasio)
            {
                List<DatosMovimientoPerimetro> movPerimetro = new List<DatosMovimientoPerimetro>();
                MovimientoPerimetroBll movPerimetroBll = new MovimientoPerimetroBll(cdgimnasio);
                DataTable dt = new DataTable();
                // The string key is converted back to int for the query; a non-numeric string
                // throws FormatException.
                dt = movPerimetroBll.obtenerPerimetros1(Convert.ToInt32(idConsulta), cdgimnasio);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        DatosMovimientoPerimetro datos = new DatosMovimientoPerimetro();
                        // The integer columns are converted without DBNull checks, while the exam
                        // text columns become "" when null.
                        datos.Consulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.Descripcion = (fila["strDescripcion"]).ToString();
                        datos.PkPerimetro = Convert.ToInt32(fila["intPkPerimetro"]);
                        datos.DescripcionPerimetro = (fila["DescripcionPerimetro"]).ToString();
                        // intValor is passed through Convert.ToInt32, so the DTO holds a whole
                        // number whatever numeric type the column has.
                        datos.Valor = Convert.ToInt32(fila["intValor"]);
                        datos.PkExamenFisico = Convert.ToInt32(fila["intPkExamenFisico"]);
                        datos.FkConsulta = Convert.ToInt32(fila["intFkConsulta"]);
                        datos.Peso = (fila["strPeso"]).ToString();
                        datos.Talla = (fila["strTalla"]).ToString();
                        datos.FrecuenciaCardiaca = (fila["strFrecuenciaCardiaca"]).ToString();
                        datos.PresionArterialSistolica = (fila["strPresionArterialSistolica"]).ToString();
                        datos.PresionArterialDiastolica = (fila["strPresionArterialDiastolica"]).ToString();
                        datos.Temperatura = (fila["strTemperatura"]).ToString();
                        datos.RecomendacionRiesgoEspalda = (fila["strRecomendacionRiesgoEspalda"]).ToString();
                        datos.RecomendacionRiesgoCaderaInferior = (fila["strRecomendacionRiesgoCaderaInferior"]).ToString();
                        datos.RecomendacionRiesgoCaderaSuperior = (fila["strRecomendacionRiesgoCaderaSuperior"]).ToString();
                        datos.IMC = (fila["strIMC"]).ToString();
                        datos.PorcentajeGrasa = (fila["strPorcentajeGrasa"]).ToString();
                        datos.AHA = (fila["strAHA"]).ToString();
                        datos.Yuhasz = (fila["strYuhasz"]).ToString();
                        datos.IndiceAdiposidad = (fila["strIndiceAdiposidad"]).ToString();
                        datos.DensidadCorporalJacksonPollock = (fila["strDensidadCorporalJacksonPollock"]).ToString();
                        datos.DensidadCorporalDurinWomersley = (fila["strDensidadCorporalDurinWomersley"]).ToString();
                        datos.PorcentajeGrasaJacksonPollock = (fila["strPorcentajeGrasaJacksonPollock"]).ToString();
                        datos.PorcentajeDurinWomersley = (fila["strPorcentajeDurinWomersley"]).ToString();
                        datos.DistribucionCorporalJacksonPollockMagro = (fila["strDistribucionCorporalJacksonPollockMagro"]).ToString();
                        datos.DistribucionCorporalJacksonPollockGraso = (fila["strDistribucionCorporalJacksonPollockGraso"]).ToString();
                        datos.DistribucionCorporalDurinWomersleyMagro = (fila["strDistribucionCorporalDurinWomersleyMagro"]).ToString();
                        datos.DistribucionCorporalDurinWomersleyGraso = (fila["strDistribucionCorporalDurinWomersleyGraso"]).ToString();
                        datos.PesoProporcional = (fila["strPesoProporcional"]).ToString();
                        datos.PesoGraso = (fila["strPesoGraso"]).ToString();
                        datos.RelacionCinturaCadera = (fila["strRelacionCinturaCadera"]).ToString();
                        datos.PresionArterialMedia = (fila["strPresionArterialMedia"]).ToString();
                        datos.DobleProducto = (fila["strDobleProducto"]).ToString();

                        movPerimetro.Add(datos);

                    }
                }
                return movPerimetro;
            }

            /// <summary>
            /// Same shape as obtenerPerimetros for skinfold measurements: the skinfold key,
            /// description and value plus the copied exam columns. Empty list on no rows.
            /// </summary>
            public static List<DatosMovimientoPliegue> obtenerPliegues(string idConsulta, int cdgimnasio)
            {
                List<DatosMovimientoPliegue> listMovPliegue = new List<DatosMovimientoPliegue>();
                MovimientoPliegueBll movPliBll = new MovimientoPliegueBll(cdgimnasio);
                DataTable dt = new DataTable();
                // The consultation key string is converted back to int before querying skinfolds
                // for the gym.
                dt = movPliBll.obtenerPliegues1(Convert.ToInt32(idConsulta), cdgimnasio);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        DatosMovimientoPliegue datos = new DatosMovimientoPliegue();
                        datos.Consulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.Descripcion = (fila["strDescripcion"]).ToString();
                        datos.PkPliegue = Convert.ToInt32(fila["intPkPliegue"]);
                        datos.DescripcionPliegue = (fila["DescripcionPliegue"]).ToString();
                        datos.Valor = Convert.ToInt32(fila["intValor"]);
                        datos.PkExamenFisico = Convert.ToInt32(fila["intPkExamenFisico"]);
                        datos.FkConsulta = Convert.ToInt32(fila["intFkConsulta"]);
                        datos.Peso = (fila["strPeso"]).ToString();
                        datos.Talla = (fila["strTalla"]).ToString();
                        datos.FrecuenciaCardiaca = (fila["strFrecuenciaCardiaca"]).ToString();
                        datos.PresionArterialSistolica = (fila["strPresionArterialSistolica"]).ToString();
                        datos.PresionArterialDiastolica = (fila["strPresionArterialDiastolica"]).ToString();
                        datos.Temperatura = (fila["strTemperatura"]).ToString();
                        datos.RecomendacionRiesgoEspalda = (fila["strRecomendacionRiesgoEspalda"]).ToString();
                        datos.RecomendacionRiesgoCaderaInferior = (fila["strRecomendacionRiesgoCaderaInferior"]).ToString();
                        datos.RecomendacionRiesgoCaderaSuperior = (fila["strRecomendacionRiesgoCaderaSuperior"]).ToString();
                        datos.IMC = (fila["strIMC"]).ToString();
                        datos.PorcentajeGrasa = (fila["strPorcentajeGrasa"]).ToString();
                        datos.AHA = (fila["strAHA"]).ToString();
                        datos.Yuhasz = (fila["strYuhasz"]).ToString();
                        datos.IndiceAdiposidad = (fila["strIndiceAdiposidad"]).ToString();
                        datos.DensidadCorporalJacksonPollock = (fila["strDensidadCorporalJacksonPollock"]).ToString();
                        datos.DensidadCorporalDurinWomersley = (fila["strDensidadCorporalDurinWomersley"]).ToString();
                        datos.PorcentajeGrasaJacksonPollock = (fila["strPorcentajeGrasaJacksonPollock"]).ToString();
                        datos.PorcentajeDurinWomersley = (fila["strPorcentajeDurinWomersley"]).ToString();
                        datos.DistribucionCorporalJacksonPollockMagro = (fila["strDistribucionCorporalJacksonPollockMagro"]).ToString();
                        datos.DistribucionCorporalJacksonPollockGraso = (fila["strDistribucionCorporalJacksonPollockGraso"]).ToString();
                        datos.DistribucionCorporalDurinWomersleyMagro = (fila["strDistribucionCorporalDurinWomersleyMagro"]).ToString();
                        datos.DistribucionCorporalDurinWomersleyGraso = (fila["strDistribucionCorporalDurinWomersleyGraso"]).ToString();
                        datos.PesoProporcional = (fila["strPesoProporcional"]).ToString();
                        datos.PesoGraso = (fila["strPesoGraso"]).ToString();
                        datos.RelacionCinturaCadera = (fila["strRelacionCinturaCadera"]).ToString();
                        datos.PresionArterialMedia = (fila["strPresionArterialMedia"]).ToString();
                        datos.DobleProducto = (fila["strDobleProducto"]).ToString();
                        listMovPliegue.Add(datos);
                    }
                }
                return listMovPliegue;
            }

            /// <summary>
            /// Same shape again for vital signs: the sign key, description and value plus the
            /// copied exam columns. Empty list on no rows.
            /// </summary>
            public static List<DatosMovimientoSignoVital> obtenerSignoVital(string idConsulta, int cdgimnasio)
            {
                List<DatosMovimientoSignoVital> listMovSigno = new List<DatosMovimientoSignoVital>();
                MovimientoSignosVitalesBll movPliBll = new MovimientoSignosVitalesBll(cdgimnasio);
                DataTable dt = new DataTable();

                // The variable name is reused from the skinfold loader, but the object here is the
                // vital-signs business class.
                dt = movPliBll.obtenerSignosVitales(Convert.ToInt32(idConsulta), cdgimnasio);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow fila in dt.Rows)
                    {

                        DatosMovimientoSignoVital datos = new DatosMovimientoSignoVital();
                        datos.Consulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.Descripcion = (fila["strDescripcion"]).ToString();
                        datos.PkSignoVital = Convert.ToInt32(fila["intPkSignoVital"]);
                        datos.DescripcionSignoVital = (fila["DescripcionSignoVital"]).ToString();
                        datos.Valor = Convert.ToInt32(fila["intValor"]);
                        datos.PkExamenFisico = Convert.ToInt32(fila["intPkExamenFisico"]);
                        datos.FkConsulta = Convert.ToInt32(fila["intFkConsulta"]);
                        datos.Peso = (fila["strPeso"]).ToString();
                        datos.Talla = (fila["strTalla"]).ToString();
                        datos.FrecuenciaCardiaca = (fila["strFrecuenciaCardiaca"]).ToString();
                        datos.PresionArterialSistolica = (fila["strPresionArterialSistolica"]).ToString();
                        datos.PresionArterialDiastolica = (fila["strPresionArterialDiastolica"]).ToString();
                        datos.Temperatura = (fila["strTemperatura"]).ToString();
                        datos.RecomendacionRiesgoEspalda = (fila["strRecomendacionRiesgoEspalda"]).ToString();
                        datos.RecomendacionRiesgoCaderaInferior = (fila["strRecomendacionRiesgoCaderaInferior"]).ToString();
                        datos.RecomendacionRiesgoCaderaSuperior = (fila["strRecomendacionRiesgoCaderaSuperior"]).ToString();
                        datos.IMC = (fila["strIMC"]).ToString();
                        datos.PorcentajeGrasa = (fila["strPorcentajeGrasa"]).ToString();
                        datos.AHA = (fila["strAHA"]).ToString();
                        datos.Yuhasz = (fila["strYuhasz"]).ToString();
                        datos.IndiceAdiposidad = (fila["strIndiceAdiposidad"]).ToString();
                        datos.DensidadCorporalJacksonPollock = (fila["strDensidadCorporalJacksonPollock"]).ToString();
                        datos.DensidadCorporalDurinWomersley = (fila["strDensidadCorporalDurinWomersley"]).ToString();
                        datos.PorcentajeGrasaJacksonPollock = (fila["strPorcentajeGrasaJacksonPollock"]).ToString();
                        datos.PorcentajeDurinWomersley = (fila["strPorcentajeDurinWomersley"]).ToString();
                        datos.DistribucionCorporalJacksonPollockMagro = (fila["strDistribucionCorporalJacksonPollockMagro"]).ToString();
                        datos.DistribucionCorporalJacksonPollockGraso = (fila["strDistribucionCorporalJacksonPollockGraso"]).ToString();
                        datos.DistribucionCorporalDurinWomersleyMagro = (fila["strDistribucionCorporalDurinWomersleyMagro"]).ToString();
                        datos.DistribucionCorporalDurinWomersleyGraso = (fila["strDistribucionCorporalDurinWomersleyGraso"]).ToString();
                        datos.PesoProporcional = (fila["strPesoProporcional"]).ToString();
                        datos.PesoGraso = (fila["strPesoGraso"]).ToString();
                        datos.RelacionCinturaCadera = (fila["strRelacionCinturaCadera"]).ToString();
                        datos.PresionArterialMedia = (fila["strPresionArterialMedia"]).ToString();
                        datos.DobleProducto = (fila["strDobleProducto"]).ToString();

                        listMovSigno.Add(datos);

                    }
                }
                return listMovSigno;
            }

            /// <summary>
            /// Maps the back-risk items of a consultation into generic Elemento objects: the risk
            /// name in txtElemento, its value in txtNota and its key as a string in intPk. It has
            /// no empty check, so no rows give an empty list.
            /// </summary>
            public static List<Elemento> CargarRiesgosEspalda(int cdgimnasio, int idcita)
            {
                RiesgoEspaldaBll riesgoEspaldaBll = new RiesgoEspaldaBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<Elemento> elements = new List<Elemento>();
                dt = riesgoEspaldaBll.consultarRiesgosEspaldaConsulta(cdgimnasio, idcita);
                // All three fields are read with ToString, so DBNull becomes "" and nothing here
                // throws on null values.
                foreach (DataRow row in dt.Rows)
                {
                    Elemento element = new Elemento();
                    // The column is requested as "Valor" here and as "valor" in the hip loaders;
                    // DataRow column lookup falls back to a case-insensitive match, so both
                    // spellings resolve to the same column name.
                    element.txtElemento = row["Riesgo"].ToString();
                    element.txtNota = row["Valor"].ToString();
                    element.intPk = row["Id"].ToString();
                    elements.Add(element);
                }
                return elements;
            }

            /// <summary>
            /// Same mapping as CargarRiesgosEspalda for lower-hip risks, through
            /// RiesgoCaderaInferiorBll.
            /// </summary>
            public static List<Elemento> CargarRiesgosCaderaInferior(int cdgimnasio, int idcita)
            {
                RiesgoCaderaInferiorBll riesgoCaderaInferiorBll = new RiesgoCaderaInferiorBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<Elemento> elements = new List<Elemento>();
                dt = riesgoCaderaInferiorBll.consultarRiesgosCaderaInferiorConsulta(cdgimnasio, idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento element = new Elemento();
                    element.txtElemento = row["Riesgo"].ToString();
                    element.intPk = row["Id"].ToString();
                    // The value column is requested in lower case; see the note in
                    // CargarRiesgosEspalda on case-insensitive lookup.
                    element.txtNota = row["valor"].ToString();
                    elements.Add(element);
                }
                return elements;
            }

            /// <summary>
            /// Same mapping for upper-hip risks through RiesgoCaderaSuperiorBll; empty list on no
            /// rows.
            /// </summary>
            public static List<Elemento> CargarRiesgosCaderaSuperior(int cdgimnasio, int idcita)
            {
                RiesgoCaderaSuperiorBll riesgoCaderaSuperiorBll = new RiesgoCaderaSuperiorBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<Elemento> elements = new List<Elemento>();
                dt = riesgoCaderaSuperiorBll.consultarRiesgosCaderaSuperiorConsulta(cdgimnasio, idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento element = new Elemento();
                    element.txtElemento = row["Riesgo"].ToString();
                    element.intPk = row["Id"].ToString();
                    element.txtNota = row["valor"].ToString();
                    elements.Add(element);
                }
                return elements;
            }

            /// <summary>
            /// Returns the segment and view findings of the consultation as built by
            /// ConsultaXSegmentoXVistaBll; only the consultation number reaches the query, and
            /// cliente is not passed on.
            /// </summary>
            private List<object> cargarDatosConsultaSegmentoVistas(string cliente, int cita, int cdgimnasio)
            {
                List<object> cita1 = new List<object>();
                ConsultaXSegmentoXVistaBll consultaSegmentoXVista = new ConsultaXSegmentoXVistaBll(cdgimnasio);
                // The list from the business class replaces the one created above.
                cita1 = consultaSegmentoXVista.consultarVistaApp(cita);
                return cita1;
            }

            /// <summary>
            /// Returns the muscle-group retraction findings of the consultation as built by
            /// ConsultaXGrupoMuscularXRetraccionBll; only the consultation number is passed.
            /// </summary>
            private List<object> cargarDatosConsultaGrupoMuscularRetracciones(string cliente, int cita, int cdgimnasio)
            {
                List<object> cita1 = new List<object>();
                ConsultaXGrupoMuscularXRetraccionBll consultaSegmentoXVista = new ConsultaXGrupoMuscularXRetraccionBll(cdgimnasio);
                cita1 = consultaSegmentoXVista.consultarRetraccionesApp(cita);
                return cita1;
            }

            /// <summary>
            /// Returns the joint findings of the consultation as built by ConsultaXArticulacionBll;
            /// only the consultation number is passed.
            /// </summary>
            private List<object> cargarDatosConsultaArticulaciones(string cliente, int cita, int cdgimnasio)
            {
                List<object> cita1 = new List<object>();
                ConsultaXArticulacionBll consultaSegmentoXVista = new ConsultaXArticulacionBll(cdgimnasio);
                cita1 = consultaSegmentoXVista.consultarArticulacionesApp(cita);
                return cita1;
            }

            /// <summary>
            /// The consultation row itself, with its type description; null when the appointment
            /// is not the client's or not of this gym.
            /// </summary>
            private object cargarDatosConsulta(string cliente, int cita, int cdgimnasio)
            {
                // Parameterless context: the gym filter comes from the where clause, not from the
                // context.
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                    // The group join with DefaultIfEmpty is a left join, so a consultation whose
                    // type row is missing is still returned, with strDescripcionTipoConsulta null.
                    var consulta = (from c in db.tblConsulta
                                    join tc in db.tblTipoConsultas on c.intFkTipoConsulta equals tc.intPkTipoConsulta into tcj
                                    from tc in tcj.DefaultIfEmpty()
                                    where c.intPkConsulta == cita && c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente == cliente
                                    select new
                                    {
                                        // Projected to an anonymous type, so the caller receives
                                        // plain values rather than a tracked entity, read after
                                        // the context is disposed.
                                        c.intPkConsulta,
                                        c.datFechaCita,
                                        c.intEmpresa,
                                        c.intFkTipoConsulta,
                                        strDescripcionTipoConsulta = tc.strDescripcion,
                                        c.strIdentificacionEmpleado,
                                        c.strIdentificacionPaciente
                                    }).FirstOrDefault();
                    return consulta;
                }
            }

            /// <summary>
            /// Hands back what ExamenFisicoBll.consultarExamenFisicoApp returns for the
            /// consultation and gym; cliente takes no part in the lookup.
            /// </summary>
            private object cargarDatosExamenFisico(string cliente, int cita, int cdgimnasio)
            {
                object examenFisico = new object();
                ExamenFisicoBll consultaSegmentoXVista = new ExamenFisicoBll(cdgimnasio);
                // The placeholder object created above is replaced by the business class result.
                examenFisico = consultaSegmentoXVista.consultarExamenFisicoApp(cita, cdgimnasio);
                return examenFisico;
            }

            /// <summary>
            /// One consultation of the gym (idcita is the consultation key, as the member's clinical
            /// history lists it) as one row for the appointment detail pages: the patient's data
            /// (gim_clientes, with the names of sex, EPS, prepaid health and profession), the
            /// professional, specialty and consultation type, the date and the hour of the
            /// appointment it attended (tblCitas, found by patient, professional and day, as
            /// CitasBll.consultarCitasDetalle does), its number among the patient's consultations,
            /// the patient's last plan ("description|expiry"), and the physical exam taken in it
            /// (tblExamenFisico). The narrative fields that no table holds come back present and
            /// empty. An empty table when the consultation is not of this gym.
            /// </summary>
            public DataTable ConsultarInfoPaciente(int idcita, int cdgimnasio)
            {
                // Built before any lookup, so callers always receive the full column set, even
                // when the consultation is not found and the table has no rows.
                DataTable dt = new DataTable("InfoPaciente");
                // Every name here becomes a string column; the names, including their spellings,
                // are the keys the consumers read, so renaming one breaks them.
                string[] columnas = { "Sucursal", "Identificacion", "Nombres", "Apellidos", "FechaNacimeinto", "Sexo", "RH", "EPS", "TipoAfiliacion",
                    "MedicinaPrepagada", "Correo", "Telefono", "Celular", "Direccion", "Profesion", "Responsable", "ParentescoResponble", "TelefonoResponsable",
                    "NombreProfesional", "Especialidad", "TipoEspecialidad", "FechaCita", "FotoPaciente", "HoraCita", "NumeroCita", "Plan", "TipoConsulta",
                    "FechaExmaneFisico", "PesoExamenFisico", "EstaturaExamenFisico", "IMCExamenFisico", "PGrasa", "AHAExamenFisico", "PASistolicaExamenFisico",
                    "PADiastolicaExamenFisico", "YuhaszExamenFisico", "IndiceAdiposidadExamenFisico", "DCJacksonYPollockExamenFisico",
                    "DCDurningYWomersleyExamenFisico", "PesoProporcionalExamenFisico", "PesoGrasoExamenFisico", "CinturaCaderaExamenFisico",
                    "PGJacksonYPollockExamenFisico", "PGDurningYWomersleyExamenFisico", "PesoMagroJPExamenFisico", "PesoMagroDWExamenFisico",
                    "PesoGrasoJPExamenFisico", "PesoGrasoDWExamenFisico", "PresionArterialMediaExamenFisico", "ClasificacionAHAExamenFisico", "DobleProducto",
                    "RecomendacionREExamenFisico", "RecomendacionCIExamenFisico", "RecomendacionCSExamenFisico", "FuerzaAbdominal", "ObsFuerzaAbdominal",
                    "ValoracionCore", "ObsCore", "SentadillaBasica", "ObsSentadillaB", "SentadillaProfunda", "ObsSentadillaP",
                    // Narrative fields of the consultation with no mapped column: always empty.
                    "NombreAcompanante", "TelefonoAcompanante", "ParentescoAcompanante", "EnfermedadActual", "RecomendacionConsulta", "DiasSemana",
                    "TiempoDiario", "Rangos", "DiasProxima", "Remitido", "NSesionFisio", "ValoracionFisio", "EvolucionFisio", "SesionPositiva",
                    "ResultadosExamenes", "Observaciones", "Fuma", "FrecuenciaFuma", "Licor", "FrecuenciaLicor", "HoraLevantada", "HoraAcuesta", "HoraEntrena",
                    "TiempoEntrenamiento", "AlimentosNoConsume", "AlimentosConsume", "NSesionNutri" };
                // Only Apto, added next, is not a string column.
                foreach (string columna in columnas)
                    dt.Columns.Add(columna, typeof(string));
                // Apto is typed bool so that it can hold true, false or DBNull when the client has
                // no value or is not found.
                dt.Columns.Add("Apto", typeof(bool));

                // Unlike the other readers, this context is opened for the gym code.
                using (AbstractEntityDataContext ctx = new AbstractEntityDataContext(cdgimnasio))
                {
                    // Both key and company are required; a key from another gym gives the early
                    // return with an empty table.
                    tblConsulta c = ctx.tblConsulta.FirstOrDefault(x => x.intPkConsulta == idcita && x.intEmpresa == cdgimnasio);
                    if (c == null)
                        return dt;
                    // Client and employee are each matched by identification within the gym;
                    // either can be null, and the row is still built with blanks.
                    gim_clientes cl = ctx.gim_clientes.FirstOrDefault(x => x.cli_identifi == c.strIdentificacionPaciente && x.cdgimnasio == cdgimnasio);
                    gim_empleados e = ctx.gim_empleados.FirstOrDefault(x => x.emp_identifi == c.strIdentificacionEmpleado && x.cdgimnasio == cdgimnasio);
                    // Takes the first specialty linked to the employee in this gym; with several
                    // linked specialties, which one is returned depends on database order, since
                    // there is no ordering.
                    tblEspecialidades esp = (from ee in ctx.tblEspecialidadEmpleado
                                             join es in ctx.tblEspecialidades on ee.intFkEspecialidad equals es.intPkEspecialidad
                                             where ee.strIdentificacionEmpleado == c.strIdentificacionEmpleado && ee.intEmpresa == cdgimnasio
                                             select es).FirstOrDefault();
                    // The type lookup is by key only, with no gym filter.
                    tblTipoConsultas tipo = ctx.tblTipoConsultas.FirstOrDefault(x => x.intPkTipoConsulta == c.intFkTipoConsulta);
                    // There is no key linking a consultation to an appointment, so the appointment
                    // is matched on gym, patient, professional and calendar day; with two
                    // appointments that day, the first the database returns is used.
                    tblCitas cita = ctx.tblCitas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.strIdentificacionPaciente == c.strIdentificacionPaciente
                                                                 && x.strIdentificacionEmpleado == c.strIdentificacionEmpleado && x.datFechaCita.Date == c.datFechaCita.Date);
                    // The branch is read from the matched appointment, so without an appointment
                    // Sucursal stays blank.
                    gim_sucursales suc = cita == null ? null : ctx.gim_sucursales.FirstOrDefault(x => x.suc_intpkIdentificacion == cita.intIdSucursal && x.cdgimnasio == cdgimnasio);
                    // When several physical exams hang off the consultation, the most recently
                    // created one is used.
                    tblExamenFisico ef = ctx.tblExamenFisico.Where(x => x.intFkConsulta == idcita && x.intEmpresa == cdgimnasio).OrderByDescending(x => x.datFechaCreacion).FirstOrDefault();
                    // The plan is the client's non-annulled plan with the latest expiry date,
                    // joined to the plan catalogue on code and gym; the cast aligns the user plan
                    // code with pla_codigo for the composite key comparison.
                    var plan = (from pu in ctx.gim_planes_usuario
                                join pl in ctx.gim_planes on new { cod = (int)pu.plusu_codigo_plan, gym = pu.cdgimnasio } equals new { cod = pl.pla_codigo, gym = pl.cdgimnasio }
                                where pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == c.strIdentificacionPaciente && pu.plusu_est_anulada == false
                                orderby pu.plusu_fecha_vcto descending
                                select new { pl.pla_descripc, pu.plusu_fecha_vcto }).FirstOrDefault();

                    // Every string column is first set to "" so that unset fields read as empty
                    // text rather than DBNull.
                    DataRow r = dt.NewRow();
                    // The narrative columns are never assigned after this loop, so they stay "".
                    foreach (string columna in columnas)
                        r[columna] = "";
                    r["Identificacion"] = c.strIdentificacionPaciente;
                    // Parts are joined with spaces and trimmed, so a missing second surname leaves
                    // no trailing space; an unknown employee gives "".
                    r["NombreProfesional"] = e == null ? "" : (e.emp_nombre + " " + e.emp_primer_apellido + " " + e.emp_segundo_apellido).Trim();
                    r["Especialidad"] = esp == null ? "" : esp.strDescripcion;
                    r["TipoEspecialidad"] = esp == null ? "" : esp.intPkEspecialidad.ToString();
                    r["TipoConsulta"] = tipo == null ? "" : tipo.strDescripcion;
                    // Dates are written as yyyy-MM-dd text.
                    r["FechaCita"] = c.datFechaCita.ToString("yyyy-MM-dd");
                    // The hour comes from the matched appointment's start time, or else from the
                    // consultation's own timestamp; the TimeSpan format "hh\:mm" turns 7 h 5 min
                    // into "07:05".
                    r["HoraCita"] = (cita == null ? c.datFechaCita.TimeOfDay : cita.timHoraInicialCita).ToString(@"hh\:mm");
                    r["Sucursal"] = suc == null ? "" : suc.suc_strNombre;
                    // The number is the count of the patient's consultations in the gym whose key
                    // is at or below this one; with keys 12, 30 and 45 and idcita 30 it is "2",
                    // assuming keys grow over time.
                    r["NumeroCita"] = ctx.tblConsulta.Count(x => x.intEmpresa == cdgimnasio && x.strIdentificacionPaciente == c.strIdentificacionPaciente && x.intPkConsulta <= idcita).ToString();
                    // Plan holds the description and expiry joined by a pipe, for example
                    // "Mensual|yyyy-MM-dd"; a null expiry leaves only "Mensual|".
                    r["Plan"] = plan == null ? "" : plan.pla_descripc + "|" + string.Format("{0:yyyy-MM-dd}", plan.plusu_fecha_vcto);
                    // Client fields are filled only when the client row was found; otherwise they
                    // stay "" and Apto is set to DBNull.
                    if (cl != null)
                    {
                        r["Nombres"] = cl.cli_nombres;
                        r["Apellidos"] = (cl.cli_primer_apellido + " " + cl.cli_segundo_apellido).Trim();
                        r["FechaNacimeinto"] = cl.cli_fecha_nacimien == null ? "" : cl.cli_fecha_nacimien.Value.ToString("yyyy-MM-dd");
                        // Sex, EPS, prepaid health and profession are resolved to names by code
                        // within the gym, each falling back to "" when no catalogue row matches.
                        r["Sexo"] = ctx.gim_sexos.Where(x => x.sex_codigo == cl.cli_sexo && x.cdgimnasio == cdgimnasio).Select(x => x.sex_nombre).FirstOrDefault() ?? "";
                        r["RH"] = cl.cli_rh ?? "";
                        r["EPS"] = ctx.gim_eps.Where(x => x.eps_codigo == cl.cli_intepsc && x.cdgimnasio == cdgimnasio).Select(x => x.eps_nombre).FirstOrDefault() ?? "";
                        r["TipoAfiliacion"] = cl.cli_tipoAfiliacion ?? "";
                        r["MedicinaPrepagada"] = ctx.gim_entMedicinaPrepa.Where(x => x.entmedprep_codigo == cl.cli_intentmedicinaprepa && x.cdgimnasio == cdgimnasio).Select(x => x.entmedprep_descripcion).FirstOrDefault() ?? "";
                        r["Correo"] = cl.cli_mail ?? "";
                        r["Telefono"] = cl.cli_telefono ?? "";
                        r["Celular"] = cl.cli_celular ?? "";
                        r["Direccion"] = cl.cli_direccio ?? "";
                        r["Profesion"] = ctx.gim_profesiones.Where(x => x.pro_codigo == cl.cli_profesion && x.cdgimnasio == cdgimnasio).Select(x => x.pro_descripc).FirstOrDefault() ?? "";
                        r["Responsable"] = cl.cli_nombre_Allamar ?? "";
                        r["ParentescoResponble"] = cl.cli_Parentesco ?? "";
                        r["TelefonoResponsable"] = cl.cli_telefono_emergencia ?? "";
                        // The photo is sent as Base64 text of its bytes, or "" when none is
                        // stored.
                        r["FotoPaciente"] = cl.cli_foto == null ? "" : Convert.ToBase64String(cl.cli_foto.ToArray());
                        // A null cli_Apto becomes DBNull because the bool column cannot hold a C#
                        // null.
                        r["Apto"] = (object)cl.cli_Apto ?? DBNull.Value;
                    }
                    else
                        r["Apto"] = DBNull.Value;
                    // Exam columns are filled only when an exam exists; otherwise they keep "".
                    if (ef != null)
                    {
                        r["FechaExmaneFisico"] = ef.datFechaCreacion.ToString("yyyy-MM-dd");
                        r["PesoExamenFisico"] = ef.strPeso ?? "";
                        r["EstaturaExamenFisico"] = ef.strTalla ?? "";
                        r["IMCExamenFisico"] = ef.strIMC ?? "";
                        r["PGrasa"] = ef.strPorcentajeGrasa ?? "";
                        r["AHAExamenFisico"] = ef.strAHA ?? "";
                        r["PASistolicaExamenFisico"] = ef.strPresionArterialSistolica ?? "";
                        r["PADiastolicaExamenFisico"] = ef.strPresionArterialDiastolica ?? "";
                        r["YuhaszExamenFisico"] = ef.strYuhasz ?? "";
                        r["IndiceAdiposidadExamenFisico"] = ef.strIndiceAdiposidad ?? "";
                        r["DCJacksonYPollockExamenFisico"] = ef.strDensidadCorporalJacksonPollock ?? "";
                        r["DCDurningYWomersleyExamenFisico"] = ef.strDensidadCorporalDurinWomersley ?? "";
                        r["PesoProporcionalExamenFisico"] = ef.strPesoProporcional ?? "";
                        r["PesoGrasoExamenFisico"] = ef.strPesoGraso ?? "";
                        r["CinturaCaderaExamenFisico"] = ef.strRelacionCinturaCadera ?? "";
                        r["PGJacksonYPollockExamenFisico"] = ef.strPorcentajeGrasaJacksonPollock ?? "";
                        r["PGDurningYWomersleyExamenFisico"] = ef.strPorcentajeDurinWomersley ?? "";
                        r["PesoMagroJPExamenFisico"] = ef.strDistribucionCorporalJacksonPollockMagro ?? "";
                        r["PesoMagroDWExamenFisico"] = ef.strDistribucionCorporalDurinWomersleyMagro ?? "";
                        r["PesoGrasoJPExamenFisico"] = ef.strDistribucionCorporalJacksonPollockGraso ?? "";
                        r["PesoGrasoDWExamenFisico"] = ef.strDistribucionCorporalDurinWomersleyGraso ?? "";
                        r["PresionArterialMediaExamenFisico"] = ef.strPresionArterialMedia ?? "";
                        r["DobleProducto"] = ef.strDobleProducto ?? "";
                        r["RecomendacionREExamenFisico"] = ef.strRecomendacionRiesgoEspalda ?? "";
                        r["RecomendacionCIExamenFisico"] = ef.strRecomendacionRiesgoCaderaInferior ?? "";
                        r["RecomendacionCSExamenFisico"] = ef.strRecomendacionRiesgoCaderaSuperior ?? "";
                        // The four functional tests are nullable values written through ToString,
                        // or "" when null.
                        r["FuerzaAbdominal"] = ef.FuerzaAbdominal == null ? "" : ef.FuerzaAbdominal.ToString();
                        r["ObsFuerzaAbdominal"] = ef.ObservacionFuerzaAbdominal ?? "";
                        r["ValoracionCore"] = ef.ValoracionCore == null ? "" : ef.ValoracionCore.ToString();
                        r["ObsCore"] = ef.ObservacionCore ?? "";
                        r["SentadillaBasica"] = ef.SentadillaBasica == null ? "" : ef.SentadillaBasica.ToString();
                        r["ObsSentadillaB"] = ef.ObservacionSentadillaB ?? "";
                        r["SentadillaProfunda"] = ef.SentadillaProfunda == null ? "" : ef.SentadillaProfunda.ToString();
                        r["ObsSentadillaP"] = ef.ObseracionSentadillaP ?? "";
                    }
                    // The only row added; callers can read Rows[0] whenever the consultation was
                    // found.
                    dt.Rows.Add(r);
                }
                return dt;
            }

            /// <summary>
            /// Loads a consultation by key alone, with no gym filter, or null when not found. The
            /// entity is detached when the context is disposed on return.
            /// </summary>
            public tblConsulta get(int id)
            {
                using (AbstractEntityDataContext context = new AbstractEntityDataContext())
                {
                    // The parameterless context is used, so the lookup does not depend on the gym.
                    return context.tblConsulta.FirstOrDefault(x => x.intPkConsulta == id);
                }
            }

            /// <summary>
            /// Inserts the consultation and returns its key.
            /// </summary>
            public int insertarConsulta(tblConsulta consulta)
            {
                using (AbstractEntityDataContext context = new AbstractEntityDataContext())
                {
                    // InsertOnSubmit only queues the entity; nothing reaches the database until
                    // SubmitChanges on the next line.
                    context.tblConsulta.InsertOnSubmit(consulta);
                    context.SubmitChanges();
                    // The key is read after SubmitChanges; with a database-generated key mapping,
                    // LINQ to SQL has written the new value into the entity by then.
                    return consulta.intPkConsulta;
                }
            }

            /// <summary>
            /// Calls spLimpiarExamenMedicoCliente, keyed by patient, professional and appointment
            /// date rather than by the consultation key.
            /// </summary>
            public void limpiarConsulta(tblConsulta consulta)
            {
                using (AbstractEntityDataContext context = new AbstractEntityDataContext())
                {
                    // The procedure receives those three fields of the passed entity, so they must
                    // be set on it; its result is assigned but not used.
                    var idResultado = context.spLimpiarExamenMedicoCliente(consulta.strIdentificacionPaciente, consulta.strIdentificacionEmpleado, consulta.datFechaCita);
                }
            }
    }
}
