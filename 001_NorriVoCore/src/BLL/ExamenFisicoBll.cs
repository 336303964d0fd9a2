/*
 * Reads and writes physical-exam records and runs chart and bulk-mail stored procedures, always
 * against a data context picked by the gym code given at construction. Every public method gets a
 * fresh context from instanciaOBJCn and disposes it before returning, so no connection or tracked
 * entity lives between calls. The LINQ reads join exams to consultations, filtered by company and
 * patient, and turn the rows into a DataTable through FuncionesGenerales.LINQToDataTable. The
 * stored-procedure methods only borrow the context's connection string and run their command on a
 * separate SqlConnection filled through a SqlDataAdapter.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NorriVo.Core.DAL;

#endregion

namespace NorriVo.Core.BLL
{
    public class ExamenFisicoBll
    {
        /// <summary>
        /// Decides which database is used, not which rows are read: 0 picks the parameterless
        /// context, any other value is passed to the context constructor. The cdgimnasio arguments
        /// of the query methods are separate and only filter rows by company.
        /// </summary>
        private int _cdgimnasio = 0;

        public ExamenFisicoBll()
        {
            _cdgimnasio = 0;
        }

        public ExamenFisicoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Called at the start of every public method; the caller owns the returned context and
        /// must dispose it, which each method does with a using block.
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

        public DataTable consultarExamenFisico(int cdgimnasio, string idPaciente)
        {
            using (var dataContext = instanciaOBJCn())
            {
                // Both the exam and its consultation must belong to the given company, and the
                // patient is matched on the consultation, since the exam rows are filtered here
                // only by company. Rows come out newest first by creation date.
                var lstExamenF = (from E in dataContext.tblExamenFisico
                                  join C in dataContext.tblConsulta on
                                      E.intFkConsulta equals C.intPkConsulta
                                  where E.intEmpresa == cdgimnasio && C.intEmpresa == cdgimnasio
                                                        && C.strIdentificacionPaciente == idPaciente
                                  orderby E.datFechaCreacion descending
                                  select E).AsEnumerable();
                var objExamenF = new DataTable();
                var objFunciones = new FuncionesGenerales();
                // The conversion runs inside the using block, so the deferred query is enumerated
                // while the context is still open.
                objExamenF = objFunciones.LINQToDataTable(lstExamenF);
                // Callers that put this table into a DataSet or serialize it see it under this
                // name; consultarExamenConsulta uses the same name.
                objExamenF.TableName = "ExamenFisico";
                return objExamenF;
            }
        }

        public tblExamenFisico consultarUltimoExamenFisico(int cdgimnasio, string idPaciente)
        {
            using (var dataContext = instanciaOBJCn())
            {
                // Same join, filter and ordering as consultarExamenFisico, but only the newest
                // exam is taken. For a patient with no exams under that company the result is
                // null.
                var lstExamenF = (from E in dataContext.tblExamenFisico
                                  join C in dataContext.tblConsulta on
                                      E.intFkConsulta equals C.intPkConsulta
                                  where E.intEmpresa == cdgimnasio && C.intEmpresa == cdgimnasio
                                                        && C.strIdentificacionPaciente == idPaciente
                                  orderby E.datFechaCreacion descending
                                  select E).FirstOrDefault();
                // The entity is handed back after its context is disposed, so it is no longer
                // tracked, and later changes to it are not saved unless it is attached to another
                // context.
                return lstExamenF;
            }
        }

        /// <summary>
        ///     Obtiene Información para Gráficas
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <param name="idPaciente">Identificación del Paciente</param>
        public DataTable consultarExamenFisicoFecha(int cdgimnasio, string idPaciente)
        {
            using (var dataContext = instanciaOBJCn())
            {
                var dtbFec = new DataTable();
                // Only the connection string is reused; the procedure runs on its own
                // SqlConnection, which the adapter opens for Fill and closes again.
                var strConexion = dataContext.Connection.ConnectionString;
                using (var cnConexion = new SqlConnection(strConexion))
                {
                    using (var cmcoman = new SqlCommand())
                    {
                        cmcoman.Connection = cnConexion;
                        cmcoman.CommandText = "spInformationGraphics";
                        cmcoman.CommandType = CommandType.StoredProcedure;
                        // Parameters are bound by name, so their order does not matter;
                        // getInformationGraphics adds the same two in the opposite order and
                        // reaches the same procedure.
                        cmcoman.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmcoman.Parameters.AddWithValue("@clientID", idPaciente);

                        using (var daAdapter = new SqlDataAdapter(cmcoman))
                        {
                                // Every column the procedure returns ends up in dtbFec as is; no
                                // names or types are checked here.
                                daAdapter.Fill(dtbFec);
                                return dtbFec;
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Información para Gráficas nuevo
        /// </summary>
        /// <param name="cdgimnasio">Gimnasio</param>
        /// <param name="clientID">ID Cliente</param>
        public DataTable getInformationGraphics(int cdgimnasio, string clientID)
        {
            using (var dataContext = instanciaOBJCn())
            {
                var strConexion = dataContext.Connection.ConnectionString;
                using (var cnConexion = new SqlConnection(strConexion))
                {
                    using (var cmcoman = new SqlCommand("spInformationGraphics", cnConexion))
                    {
                        cmcoman.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command run with no time limit, where
                        // consultarExamenFisicoFecha keeps the ADO.NET default. That default is
                        // the only difference between the two methods.
                        cmcoman.CommandTimeout = 0;
                        cmcoman.Parameters.AddWithValue("@clientID", clientID);
                        cmcoman.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);


                        using (var daAdaptador = new SqlDataAdapter(cmcoman))
                        {
                            var dtbFormula = new DataTable();
                            daAdaptador.Fill(dtbFormula);
                            return dtbFormula;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Obtiene toda la lista de gimnasios activos para realizar el envio masivo por MAIL de todos los clientes a los que e
        ///     STE GIMNASIO les haga UN SOLO ENVIO no se repetira el cliente.
        /// </summary>
        public DataSet GetGimnasioActivAutomMAILMasivo()
        {
            using (var dataContext = instanciaOBJCn())
            {
                var strConexion = dataContext.Connection.ConnectionString;
                using (var cnConexion = new SqlConnection(strConexion))
                {
                    using (var cmcoman = new SqlCommand())
                    {
                        cmcoman.Connection = cnConexion;
                        cmcoman.CommandText = "sp_ModComActivAutomEnviosMasivos";
                        cmcoman.CommandType = CommandType.StoredProcedure;
                        // The procedure is told which action to run through this text value; this
                        // method only asks for the GimnasioMAILMasivo action.
                        cmcoman.Parameters.AddWithValue("@strTipoAccion", "GimnasioMAILMasivo");

                        using (var daAdapter = new SqlDataAdapter(cmcoman))
                        {
                            using (var dtbResultado = new DataSet())
                            {
                                // A DataSet is used because the procedure may return more than one
                                // result set, and each one becomes its own table in the order
                                // returned.
                                daAdapter.Fill(dtbResultado);
                                return dtbResultado;
                            }
                        }
                    }
                }
            }
        }

        public DataTable consultarExamenConsulta(int idcita)
        {
            using (var dataContext = instanciaOBJCn())
            {
                // Only the consultation id filters here, with no company or patient condition, so
                // every exam linked to that consultation is returned.
                var lstExamenF = (from E in dataContext.tblExamenFisico
                                  where E.intFkConsulta == idcita
                                  select E).AsEnumerable();
                var objExamenF = new DataTable();
                var objFunciones = new FuncionesGenerales();
                objExamenF = objFunciones.LINQToDataTable(lstExamenF);
                objExamenF.TableName = "ExamenFisico";
                return objExamenF;
            }
        }

        public Object consultarExamenFisicoApp(int cita, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                // The two from clauses plus the equality on intFKSomatotipo act as an inner join,
                // so an exam whose somatotype id matches no tblSomatotipo row is not returned at
                // all.
                var Infosoma = (from ef in db.tblExamenFisico
                                from s in db.tblSomatotipo
                                where
                                    ef.intFkConsulta == cita && ef.intEmpresa == cdgimnasio &&
                                    ef.intFKSomatotipo == s.intPKSomatotipo
                                select new
                                {
                                    // The projection is an anonymous type, and the method returns
                                    // it as Object, so a caller can read its members only through
                                    // reflection, dynamic or serialization. strDescripcion comes
                                    // from the somatotype and the rest from the exam.
                                    ef.bitActivo,
                                    ef.bitAdams,
                                    ef.CaloriasBasales,
                                    ef.datFechaCreacion,
                                    ef.datFechaModificacion,
                                    ef.FuerzaAbdominal,
                                    ef.GrasaVisceral,
                                    ef.intEmpresa,
                                    ef.intFkConsulta,
                                    s.strDescripcion,
                                    ef.intPkExamenFisico,
                                    ef.ObseracionSentadillaP,
                                    ef.ObservacionCore,
                                    ef.ObservacionFuerzaAbdominal,
                                    ef.ObservacionSentadillaB,
                                    ef.PorcentajeMasaMuscular,
                                    ef.SentadillaBasica,
                                    ef.SentadillaProfunda,
                                    ef.strAHA,
                                    ef.strDensidadCorporalDurinWomersley,
                                    ef.strDensidadCorporalJacksonPollock,
                                    ef.strDistribucionCorporalDurinWomersleyGraso,
                                    ef.strDistribucionCorporalDurinWomersleyMagro,
                                    ef.strDistribucionCorporalJacksonPollockGraso,
                                    ef.strDistribucionCorporalJacksonPollockMagro,
                                    ef.strDobleProducto,
                                    ef.strFrecuenciaCardiaca,
                                    ef.strIdealDias,
                                    ef.strIdealHorasSemanales,
                                    ef.strIdealIMC,
                                    ef.strIdealPeso,
                                    ef.strIdealPesoMagro,
                                    ef.strIdealPorcentajeGrasa,
                                    ef.strIMC,
                                    ef.strIndiceAdiposidad,
                                    ef.strObservacionAdams,
                                    ef.strPeso,
                                    ef.strPesoGraso,
                                    ef.strPesoProporcional,
                                    ef.strPorcentajeDurinWomersley,
                                    ef.strPorcentajeGrasa,
                                    ef.strPorcentajeGrasaJacksonPollock,
                                    ef.strPresionArterialDiastolica,
                                    ef.strPresionArterialMedia,
                                    ef.strPresionArterialSistolica,
                                    ef.strRecomendacionRiesgoCaderaInferior,
                                    ef.strRecomendacionRiesgoCaderaSuperior,
                                    ef.strRecomendacionRiesgoEspalda,
                                    ef.strRelacionCinturaCadera,
                                    ef.strTalla,
                                    ef.strTemperatura,
                                    ef.strUsuarioCreacion,
                                    ef.strUsuarioModificacion,
                                    ef.strYuhasz,
                                    ef.ValoracionCore
                                }).FirstOrDefault();


                // Holds the first match or null when the consultation, company and somatotype
                // conditions match nothing; with several matches and no ordering, which row comes
                // first is left to the database.
                return Infosoma;
            }
        }

        public int insertarExamenFisico(tblExamenFisico entidad)
        {
            using (var dataContext = instanciaOBJCn())
            {
                // The entity is queued and then written by SubmitChanges; if the insert fails, the
                // exception reaches the caller and nothing is caught here.
                dataContext.tblExamenFisico.InsertOnSubmit(entidad);
                dataContext.SubmitChanges();
                // The key is read from the entity after SubmitChanges, which is where a key
                // generated by the database shows up when the mapping writes it back.
                return entidad.intPkExamenFisico;
            }
        }
    }
}
