/*
 * Serves the HistoriaClinica page's client script through static WebMethod page methods, which
 * return lists that ASP.NET serializes to JSON. Each method first reads the ObjSession stored
 * under "Empleado" in HttpContext.Current.Session and throws an exception with message DeadSession
 * when it is absent. Most then pass the session's cdgimnasio, with ids converted from the request
 * strings, to a BLL object or a helper of the class. The BLL DataTables are mapped row by row into
 * DTOs. The methods share no state besides the session, so the client may call them in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;


namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : Page
    {
        #region Ejercicios Recomendados

        /// <summary>
        /// The client posts identificacion and idCita as strings. After the session check,
        /// EjerciciosRecomendadosBll returns the rows for that identification, appointment and the
        /// session's cdgimnasio, and each row becomes a DatosEjercicioRecomendado. An empty table
        /// gives null, not an empty list, so callers must test for null before iterating.
        /// </summary>
        [WebMethod]
        public static List<DatosEjercicioRecomendado> obtenerEjerciciosRecomendados(string identificacion, string idCita)
        {
            // Every failure inside the block is caught below and rethrown wrapped, including
            // DeadSession and conversion errors. The client therefore always sees a message that
            // begins with "Error en obtenerEjerciciosRecomendados: ".
            try
            {

                ObjSession DatosEmpleado = new ObjSession();
                // A missing "Empleado" entry yields null and leads to the DeadSession branch. An
                // entry of another type makes this cast throw InvalidCastException before the
                // check runs.
                DatosEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (DatosEmpleado == null)
                {
                    // The DeadSession text does not reach the client alone here; the catch below
                    // embeds it inside the wrapped message.
                    throw new Exception("DeadSession");
                }

                DataTable listado = new DataTable();
                List<DatosEjercicioRecomendado> listaTmp = new List<DatosEjercicioRecomendado>();
                EjerciciosRecomendadosBll EjerciciosRecomendadosBll = new EjerciciosRecomendadosBll();

                // Convert.ToInt32 turns "15" into 15 and a null string into 0, which is still
                // queried. It throws FormatException for "" or "abc". cdgimnasio comes from the
                // session rather than from the request.
                listado = EjerciciosRecomendadosBll.obtenerEjerciciosRecomendadosXCedulaYCita(identificacion, Convert.ToInt32(idCita), DatosEmpleado.cdgimnasio);

                // Zero rows returns null, which reaches the client as a null result instead of an
                // empty array.
                if (listado.Rows.Count == 0)
                    return null;

                // Rows are mapped in the order the DataTable returns them, so the client receives
                // them in that same order.
                foreach (DataRow fila in listado.Rows)
                {
                    DatosEjercicioRecomendado obj = new DatosEjercicioRecomendado();
                    // The integer columns go through ToString before Convert.ToInt32. A DBNull
                    // cell becomes "" and throws FormatException, so one bad row aborts the whole
                    // list.
                    obj.EjerciciosRecomendados = Convert.ToInt32(fila["intPkEjerciciosRecomendados"].ToString());
                    obj.Ejercicio = Convert.ToInt32(fila["intPkEjercicio"].ToString());
                    obj.Consulta = Convert.ToInt32(fila["intPkConsulta"].ToString());
                    // Text columns use ToString, so a DBNull cell arrives at the client as an
                    // empty string rather than null.
                    obj.DescripcionEjercicio = fila["strDescripcion"].ToString();
                    obj.NotaEjercicioRecomendado = fila["strNota"].ToString();
                    listaTmp.Add(obj);
                }

                return listaTmp;

            }
            catch (Exception ex)
            {
                // Concatenating ex puts ex.ToString() into the new message, which carries the
                // original type, message and stack trace. The original is not attached as
                // InnerException, so callers can only inspect the text.
                throw new Exception("Error en obtenerEjerciciosRecomendados: " + ex);
            }
        }

        #endregion Ejercicios Recomendados

        #region Ejercicios Contraindicados

        /// <summary>
        /// Works like obtenerEjerciciosRecomendados but for contraindicated exercises. It has the
        /// same session check, the same idCita conversion and the same null-on-empty result, and it
        /// maps rows from EjerciciosContraindicadosBll into DatosEjercicioContraindicado.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosEjercicioContraindicado> obtenerEjerciciosContraindicados(string identificacion, string idCita)
        {
            try
            {
                ObjSession DatosEmpleado = new ObjSession();
                DatosEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (DatosEmpleado == null)
                {
                    throw new Exception("DeadSession");
                }

                DataTable listado = new DataTable();
                List<DatosEjercicioContraindicado> listaTmp = new List<DatosEjercicioContraindicado>();
                EjerciciosContraindicadosBll EjerciciosContraindicadosBll = new EjerciciosContraindicadosBll();

                // The conversion runs inside the try. A non-numeric idCita therefore surfaces as
                // "Error en obtenerEjerciciosContraindicados: " followed by the FormatException
                // text.
                listado = EjerciciosContraindicadosBll.obtenerEjerciciosContraindicadosXCedulaYCita(identificacion, Convert.ToInt32(idCita), DatosEmpleado.cdgimnasio);

                if (listado.Rows.Count == 0)
                    return null;

                foreach (DataRow fila in listado.Rows)
                {
                    DatosEjercicioContraindicado obj = new DatosEjercicioContraindicado();
                    // The returned table must contain intPkEjerciciosContraindicados and the other
                    // named columns. An absent column makes the DataRow indexer throw
                    // ArgumentException, which is wrapped like any other error.
                    obj.EjerciciosContraindicados = Convert.ToInt32(fila["intPkEjerciciosContraindicados"].ToString());
                    obj.Ejercicio = Convert.ToInt32(fila["intPkEjercicio"].ToString());
                    obj.Consulta = Convert.ToInt32(fila["intPkConsulta"].ToString());
                    obj.DescripcionEjercicio = fila["strDescripcion"].ToString();
                    obj.NotaEjercicioContraindicado = fila["strNota"].ToString();
                    listaTmp.Add(obj);
                }

                // Reached only when at least one row was read, so the list is never empty here.
                return listaTmp;

            }
            catch (Exception ex)
            {
                throw new Exception("Error en obtenerEjerciciosContraindicados: " + ex);
            }

        }

        #endregion Ejercicios Contraindicados

        #region Informe Perímetros

        /// <summary>
        /// Takes a consultation id instead of a patient identification.
        /// MovimientoPerimetroBll.obtenerPerimetros1 returns the rows for that id and the session's
        /// cdgimnasio, and each row becomes one DatosMovimientoPerimetro. Unlike the exercise
        /// methods, an empty table returns an empty list, never null.
        /// </summary>
        [WebMethod]
        public static List<DatosMovimientoPerimetro> obtenerPerimetros(string idConsulta)
        {
            try
            {
                ObjSession DatosEmpleado = new ObjSession();
                DatosEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (DatosEmpleado == null)
                {
                    throw new Exception("DeadSession");
                }

                List<DatosMovimientoPerimetro> lista = new List<DatosMovimientoPerimetro>();
                MovimientoPerimetroBll dbMP = new MovimientoPerimetroBll();
                DataTable listado = new DataTable();
                // An idConsulta of "7" becomes 7. A null string becomes 0 and is still passed to
                // the query.
                listado = dbMP.obtenerPerimetros1(Convert.ToInt32(idConsulta), DatosEmpleado.cdgimnasio);
                // This check only skips the loop; lista stays empty and is still returned.
                if (listado.Rows.Count > 0)
                {
                    foreach (DataRow fila in listado.Rows)
                    {
                        DatosMovimientoPerimetro datos = new DatosMovimientoPerimetro();
                        // Convert.ToInt32 receives the cell object directly here. A numeric cell
                        // converts, while a DBNull cell throws InvalidCastException rather than
                        // FormatException.
                        datos.Consulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.Descripcion = fila["strDescripcion"].ToString();
                        datos.PkPerimetro = Convert.ToInt32(fila["intPKPerimetro"]);
                        datos.DescripcionPerimetro = fila["DescripcionPerimetro"].ToString();
                        // ToString and float.Parse both use the thread's current culture, so the
                        // text they produce and read agrees. A cell holding 12.5 prints as "12.5",
                        // or as "12,5" under a comma culture, and parses back to 12.5 either way.
                        // A DBNull cell gives "", and float.Parse then throws FormatException.
                        datos.Valor = float.Parse(fila["intValor"].ToString());
                        datos.PkExamenFisico = Convert.ToInt32(fila["intPkExamenFisico"]);
                        datos.FkConsulta = Convert.ToInt32(fila["intFkConsulta"]);
                        // From here on, every exam-level and computed column is copied as text
                        // from the row into this element. Each element holds whatever its own row
                        // contains, even when several rows carry the same values.
                        datos.Peso = fila["strPeso"].ToString();
                        datos.Talla = fila["strTalla"].ToString();
                        datos.FrecuenciaCardiaca = fila["strFrecuenciaCardiaca"].ToString();
                        datos.PresionArterialSistolica = fila["strPresionArterialSistolica"].ToString();
                        datos.PresionArterialDiastolica = fila["strPresionArterialDiastolica"].ToString();
                        datos.Temperatura = fila["strTemperatura"].ToString();
                        datos.RecomendacionRiesgoEspalda = fila["strRecomendacionRiesgoEspalda"].ToString();
                        datos.RecomendacionRiesgoCaderaInferior = fila["strRecomendacionRiesgoCaderaInferior"].ToString();
                        datos.RecomendacionRiesgoCaderaSuperior = fila["strRecomendacionRiesgoCaderaSuperior"].ToString();
                        datos.IMC = fila["strIMC"].ToString();
                        datos.PorcentajeGrasa = fila["strPorcentajeGrasa"].ToString();
                        datos.AHA = fila["strAHA"].ToString();
                        datos.Yuhasz = fila["strYuhasz"].ToString();
                        datos.IndiceAdiposidad = fila["strIndiceAdiposidad"].ToString();
                        datos.DensidadCorporalJacksonPollock = fila["strDensidadCorporalJacksonPollock"].ToString();
                        datos.DensidadCorporalDurinWomersley = fila["strDensidadCorporalDurinWomersley"].ToString();
                        datos.PorcentajeGrasaJacksonPollock = fila["strPorcentajeGrasaJacksonPollock"].ToString();
                        datos.PorcentajeDurinWomersley = fila["strPorcentajeDurinWomersley"].ToString();
                        datos.DistribucionCorporalJacksonPollockMagro = fila["strDistribucionCorporalJacksonPollockMagro"].ToString();
                        datos.DistribucionCorporalJacksonPollockGraso = fila["strDistribucionCorporalJacksonPollockGraso"].ToString();
                        datos.DistribucionCorporalDurinWomersleyMagro = fila["strDistribucionCorporalDurinWomersleyMagro"].ToString();
                        datos.DistribucionCorporalDurinWomersleyGraso = fila["strDistribucionCorporalDurinWomersleyGraso"].ToString();
                        datos.PesoProporcional = fila["strPesoProporcional"].ToString();
                        datos.PesoGraso = fila["strPesoGraso"].ToString();
                        datos.RelacionCinturaCadera = fila["strRelacionCinturaCadera"].ToString();
                        datos.PresionArterialMedia = fila["strPresionArterialMedia"].ToString();
                        datos.DobleProducto = fila["strDobleProducto"].ToString();
                        lista.Add(datos);
                    }
                }

                // The result is always a list, possibly empty; the client never receives null from
                // this method.
                return lista;
            }
            catch (Exception ex)
            {

                // Wrapped like the other report methods, so a lost session appears as DeadSession
                // inside the text, not as the whole message.
                throw new Exception("Error en obtenerPerimetros: " + ex);
            }
        }

        #endregion Informe Perímetros

        #region Informe Pliegues

        /// <summary>
        /// Has the same shape as obtenerPerimetros, but reads skinfold rows from
        /// MovimientoPliegueBll.obtenerPliegues1. The per-row key and label are intPKPliegue and
        /// DescripcionPliegue. No matching rows gives an empty list.
        /// </summary>
        [WebMethod]
        public static List<DatosMovimientoPliegue> obtenerPliegues(string idConsulta)
        {
            try
            {
                ObjSession DatosEmpleado = new ObjSession();
                DatosEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (DatosEmpleado == null)
                {
                    throw new Exception("DeadSession");
                }

                List<DatosMovimientoPliegue> lista = new List<DatosMovimientoPliegue>();
                MovimientoPliegueBll dbMP = new MovimientoPliegueBll();
                DataTable listado = new DataTable();
                // The session's cdgimnasio is passed with the converted idConsulta. A null
                // idConsulta reaches the query as 0.
                listado = dbMP.obtenerPliegues1(Convert.ToInt32(idConsulta), DatosEmpleado.cdgimnasio);
                if (listado.Rows.Count > 0)
                {
                    foreach (DataRow fila in listado.Rows)
                    {
                        DatosMovimientoPliegue datos = new DatosMovimientoPliegue();
                        datos.Consulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.Descripcion = fila["strDescripcion"].ToString();
                        datos.PkPliegue = Convert.ToInt32(fila["intPKPliegue"]);
                        datos.DescripcionPliegue = fila["DescripcionPliegue"].ToString();
                        // Valor is a float parsed from the text of intValor, under the same
                        // culture rules as the perimeter report. Missing or empty cells fail the
                        // whole call.
                        datos.Valor = float.Parse(fila["intValor"].ToString());
                        datos.PkExamenFisico = Convert.ToInt32(fila["intPkExamenFisico"]);
                        datos.FkConsulta = Convert.ToInt32(fila["intFkConsulta"]);
                        datos.Peso = fila["strPeso"].ToString();
                        datos.Talla = fila["strTalla"].ToString();
                        datos.FrecuenciaCardiaca = fila["strFrecuenciaCardiaca"].ToString();
                        datos.PresionArterialSistolica = fila["strPresionArterialSistolica"].ToString();
                        datos.PresionArterialDiastolica = fila["strPresionArterialDiastolica"].ToString();
                        datos.Temperatura = fila["strTemperatura"].ToString();
                        datos.RecomendacionRiesgoEspalda = fila["strRecomendacionRiesgoEspalda"].ToString();
                        datos.RecomendacionRiesgoCaderaInferior = fila["strRecomendacionRiesgoCaderaInferior"].ToString();
                        datos.RecomendacionRiesgoCaderaSuperior = fila["strRecomendacionRiesgoCaderaSuperior"].ToString();
                        datos.IMC = fila["strIMC"].ToString();
                        datos.PorcentajeGrasa = fila["strPorcentajeGrasa"].ToString();
                        datos.AHA = fila["strAHA"].ToString();
                        datos.Yuhasz = fila["strYuhasz"].ToString();
                        datos.IndiceAdiposidad = fila["strIndiceAdiposidad"].ToString();
                        datos.DensidadCorporalJacksonPollock = fila["strDensidadCorporalJacksonPollock"].ToString();
                        datos.DensidadCorporalDurinWomersley = fila["strDensidadCorporalDurinWomersley"].ToString();
                        datos.PorcentajeGrasaJacksonPollock = fila["strPorcentajeGrasaJacksonPollock"].ToString();
                        datos.PorcentajeDurinWomersley = fila["strPorcentajeDurinWomersley"].ToString();
                        datos.DistribucionCorporalJacksonPollockMagro = fila["strDistribucionCorporalJacksonPollockMagro"].ToString();
                        datos.DistribucionCorporalJacksonPollockGraso = fila["strDistribucionCorporalJacksonPollockGraso"].ToString();
                        datos.DistribucionCorporalDurinWomersleyMagro = fila["strDistribucionCorporalDurinWomersleyMagro"].ToString();
                        datos.DistribucionCorporalDurinWomersleyGraso = fila["strDistribucionCorporalDurinWomersleyGraso"].ToString();
                        datos.PesoProporcional = fila["strPesoProporcional"].ToString();
                        datos.PesoGraso = fila["strPesoGraso"].ToString();
                        datos.RelacionCinturaCadera = fila["strRelacionCinturaCadera"].ToString();
                        datos.PresionArterialMedia = fila["strPresionArterialMedia"].ToString();
                        datos.DobleProducto = fila["strDobleProducto"].ToString();
                        lista.Add(datos);
                    }
                }

                // The result is always a list, possibly empty, as in obtenerPerimetros.
                return lista;
            }
            catch (Exception ex)
            {

                // Any exception, including DeadSession, is wrapped with the method name as text.
                throw new Exception("Error en obtenerPliegues: " + ex);
            }
        }

        #endregion Informe Pliegues

        #region Informe SignoVital

        /// <summary>
        /// Maps vital-sign rows from MovimientoSignosVitalesBll.obtenerSignosVitales into
        /// DatosMovimientoSignoVital. Each element gets the same exam columns as the perimeter and
        /// skinfold reports, plus body-composition and functional-test columns. No matching rows
        /// gives an empty list.
        /// </summary>
        [WebMethod]
        public static List<DatosMovimientoSignoVital> obtenerSignoVital(string idConsulta)
        {
            try
            {
                ObjSession DatosEmpleado = new ObjSession();
                DatosEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (DatosEmpleado == null)
                {
                    throw new Exception("DeadSession");
                }

                List<DatosMovimientoSignoVital> lista = new List<DatosMovimientoSignoVital>();
                MovimientoSignosVitalesBll dbMP = new MovimientoSignosVitalesBll();
                DataTable listado = new DataTable();
                // The call receives the converted idConsulta and the session's cdgimnasio.
                listado = dbMP.obtenerSignosVitales(Convert.ToInt32(idConsulta), DatosEmpleado.cdgimnasio);
                if (listado.Rows.Count > 0)
                {
                    foreach (DataRow fila in listado.Rows)
                    {
                        DatosMovimientoSignoVital datos = new DatosMovimientoSignoVital();
                        datos.Consulta = Convert.ToInt32(fila["intPkConsulta"]);
                        datos.Descripcion = fila["strDescripcion"].ToString();
                        datos.PkSignoVital = Convert.ToInt32(fila["intPkSignoVital"]);
                        datos.DescripcionSignoVital = fila["DescripcionSignoVital"].ToString();
                        // Unlike the other two reports, Valor uses Convert.ToInt32 on the cell
                        // instead of float.Parse. An integer cell passes through unchanged. A
                        // fractional cell rounds to the nearest even number, so 12.5 becomes 12
                        // and 13.5 becomes 14. A DBNull cell throws InvalidCastException.
                        datos.Valor = Convert.ToInt32(fila["intValor"]);
                        datos.PkExamenFisico = Convert.ToInt32(fila["intPkExamenFisico"]);
                        datos.FkConsulta = Convert.ToInt32(fila["intFkConsulta"]);
                        datos.Peso = fila["strPeso"].ToString();
                        datos.Talla = fila["strTalla"].ToString();
                        datos.FrecuenciaCardiaca = fila["strFrecuenciaCardiaca"].ToString();
                        datos.PresionArterialSistolica = fila["strPresionArterialSistolica"].ToString();
                        datos.PresionArterialDiastolica = fila["strPresionArterialDiastolica"].ToString();
                        datos.Temperatura = fila["strTemperatura"].ToString();
                        datos.RecomendacionRiesgoEspalda = fila["strRecomendacionRiesgoEspalda"].ToString();
                        datos.RecomendacionRiesgoCaderaInferior = fila["strRecomendacionRiesgoCaderaInferior"].ToString();
                        datos.RecomendacionRiesgoCaderaSuperior = fila["strRecomendacionRiesgoCaderaSuperior"].ToString();
                        datos.IMC = fila["strIMC"].ToString();
                        datos.PorcentajeGrasa = fila["strPorcentajeGrasa"].ToString();
                        datos.AHA = fila["strAHA"].ToString();
                        datos.Yuhasz = fila["strYuhasz"].ToString();
                        datos.IndiceAdiposidad = fila["strIndiceAdiposidad"].ToString();
                        datos.DensidadCorporalJacksonPollock = fila["strDensidadCorporalJacksonPollock"].ToString();
                        datos.DensidadCorporalDurinWomersley = fila["strDensidadCorporalDurinWomersley"].ToString();
                        datos.PorcentajeGrasaJacksonPollock = fila["strPorcentajeGrasaJacksonPollock"].ToString();
                        datos.PorcentajeDurinWomersley = fila["strPorcentajeDurinWomersley"].ToString();
                        datos.DistribucionCorporalJacksonPollockMagro = fila["strDistribucionCorporalJacksonPollockMagro"].ToString();
                        datos.DistribucionCorporalJacksonPollockGraso = fila["strDistribucionCorporalJacksonPollockGraso"].ToString();
                        datos.DistribucionCorporalDurinWomersleyMagro = fila["strDistribucionCorporalDurinWomersleyMagro"].ToString();
                        datos.DistribucionCorporalDurinWomersleyGraso = fila["strDistribucionCorporalDurinWomersleyGraso"].ToString();
                        datos.PesoProporcional = fila["strPesoProporcional"].ToString();
                        datos.PesoGraso = fila["strPesoGraso"].ToString();
                        datos.RelacionCinturaCadera = fila["strRelacionCinturaCadera"].ToString();
                        datos.PresionArterialMedia = fila["strPresionArterialMedia"].ToString();
                        datos.DobleProducto = fila["strDobleProducto"].ToString();
                        // These columns have no str prefix and must be read by exactly these
                        // names, ObservacionSentadillaB and ObseracionSentadillaP included. A
                        // column absent from the table throws ArgumentException and fails the
                        // whole call.
                        datos.PorcentajeMasaMuscular = fila["PorcentajeMasaMuscular"].ToString();
                        datos.CaloriasBasales = fila["CaloriasBasales"].ToString();
                        datos.GrasaVisceral = fila["GrasaVisceral"].ToString();
                        datos.FuerzaAbdominal = fila["FuerzaAbdominal"].ToString();
                        datos.ObsFuerzaAbdominal = fila["ObservacionFuerzaAbdominal"].ToString();
                        datos.ValoracionCore = fila["ValoracionCore"].ToString();
                        datos.ObsCore = fila["ObservacionCore"].ToString();
                        datos.SentadillaBasica = fila["SentadillaBasica"].ToString();
                        datos.ObsSentadillaB = fila["ObservacionSentadillaB"].ToString();
                        datos.SentadillaProfunda = fila["SentadillaProfunda"].ToString();
                        datos.ObsSentadillaP = fila["ObseracionSentadillaP"].ToString();
                        lista.Add(datos);
                    }
                }

                // The result is always a list, possibly empty.
                return lista;
            }
            catch (Exception ex)
            {

                throw new Exception("Error en obtenerSignoVital: " + ex);
            }
        }

        #endregion Informe SignoVital

        #region informe Riesgo

        #region CargarDatos
        /// <summary>
        /// Loads the back-risk list for one appointment. After the session check it parses idcita
        /// and delegates to CargarRiesgosEspalda with the session's cdgimnasio. An empty idcita
        /// returns null without calling the helper.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de riesgos de espalda por cita para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarDatosRiesgoEspalda(string idcita)
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                // Only the empty string is short-circuited. A null idcita passes this test and
                // int.Parse throws ArgumentNullException. Input such as "x" throws
                // FormatException, and "2147483648" throws OverflowException.
                if (idcita != "")
                {
                    int id = int.Parse(idcita);
                    return CargarRiesgosEspalda(objSesion.cdgimnasio, id);
                }
                return null;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object. A lost session therefore reaches the client
                // with the plain message DeadSession, unlike the wrapped messages of the report
                // methods.
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow as CargarDatosRiesgoEspalda and ends in
        /// CargarRiesgosCaderaInferior. Because int.Parse is used, a null id raises an exception
        /// instead of becoming 0 as Convert.ToInt32 would make it.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de riesgos de cadera inferior por cita para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarDatosRiesgoCaderaInferior(string idcita)
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                // An empty idcita returns null, so the client must handle a null list for this
                // section.
                if (idcita != "")
                {
                    int id = int.Parse(idcita);
                    return CargarRiesgosCaderaInferior(objSesion.cdgimnasio, id);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The third risk loader; it delegates to CargarRiesgosCaderaSuperior with cdgimnasio and
        /// the parsed id. The three loaders share no state, so the client can call them in any
        /// order.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de riesgos de cadera superior por cita para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarDatosRiesgoCaderaSuperior(string idcita)
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                if (idcita != "")
                {
                    int id = int.Parse(idcita);
                    return CargarRiesgosCaderaSuperior(objSesion.cdgimnasio, id);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A catalog call with no parameters. The session must exist, but nothing from it is passed
        /// on, and the result comes entirely from ListarSomatotipos.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de somatotipos para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarSomatotipos()
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }

                // The list from ListarSomatotipos is returned exactly as the helper produces it.
                return ListarSomatotipos();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like CargarSomatotipos, this is a session-gated catalog call to ListarRetracciones with
        /// no appointment or cdgimnasio input.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de retracciones para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarRetracciones()
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }

                return ListarRetracciones();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the somatotype and retraction catalogs, this one passes the session's cdgimnasio
        /// to ListarGruposMusculares.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de gupos musculares para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarGruposMusculares()
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }

                // cdgimnasio is read from the session that was just checked, so it cannot come
                // from the request.
                return ListarGruposMusculares(objSesion.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The catalog counterpart of CargarDatosArticulacion. This method returns Elemento items
        /// from ListarArticulaciones for the session's cdgimnasio, while that one returns
        /// Articulacion records for one appointment.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de articulaciones para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarArticulaciones()
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }

                return ListarArticulaciones(objSesion.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A session-gated call to ListarVistas, which takes no arguments.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de vistas para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarVistas()
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }

                return ListarVistas();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes cdgimnasio to ListarSegmentos. A lost session is rethrown unchanged as
        /// DeadSession.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de segmentos para el informe riesgo de la página HistoriaClinica
        public static List<Elemento> CargarSegmentos()
        {
            try
            {
                DataTable data = new DataTable();
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }

                return ListarSegmentos(objSesion.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A per-appointment loader that converts idcita with Convert.ToInt32 and passes only that
        /// id to CargarFlexibilidad. There is no empty-string guard as in the risk loaders: ""
        /// throws FormatException, while a null idcita becomes 0 and is passed on.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de flexibilidad por cita para el informe riesgo de la página HistoriaClinica
        public static List<Flexibilidad> CargarDatosFlexibilidad(string idcita)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                return CargarFlexibilidad(Convert.ToInt32(idcita));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a single Elemento rather than a list, taken from CargarSomatotipo for the
        /// converted idcita. The conversion rules of CargarDatosFlexibilidad apply.
        /// </summary>
        [WebMethod]
        //Obtiene el somatotipos por cita para el informe riesgos de la página HistoriaClinica
        public static Elemento CargarDatosSomatotipo(string idcita)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                return CargarSomatotipo(Convert.ToInt32(idcita));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the Articulacion records for one appointment through CargarArticulacion. An idcita
        /// of "9" becomes 9, and "" throws FormatException before any lookup.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de articulaciones por cita para el informe riesgo de la página HistoriaClinica
        public static List<Articulacion> CargarDatosArticulacion(string idcita)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                return CargarArticulacion(Convert.ToInt32(idcita));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the Postura list for one appointment through CargarPostura. Conversion errors
        /// raised inside the try are rethrown to the client unchanged.
        /// </summary>
        [WebMethod]
        //Obtiene la postura por cita para el informe riesgo de la página HistoriaClinica
        public static List<Postura> CargarDatosPostura(string idcita)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                return CargarPostura(Convert.ToInt32(idcita));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a single Elemento from CargarAdams for the converted appointment id. The session
        /// check runs before the conversion, so a lost session is reported as DeadSession even when
        /// idcita is invalid.
        /// </summary>
        [WebMethod]
        //Obtiene la prueba de adams por cita para el informe riesgo de la página HistoriaClinica
        public static Elemento CargarDatosPruebaAdams(string idcita)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                return CargarAdams(Convert.ToInt32(idcita));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #region informe Pliegues

        /// <summary>
        /// Returns the skinfold master list from consultarPLiegues after the session check. The
        /// client receives exactly the list consultarPLiegues returns.
        /// </summary>
        [WebMethod]
        //Obtiene el maestro de pliegues para el informe pliegues de la página HistoriaClinica
        public static List<tblMaestroPliegues> cargarMaestroPliegues()
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                List<tblMaestroPliegues> data = new List<tblMaestroPliegues>();
                // The empty list created just above is replaced by this result.
                data = consultarPLiegues();
                return data;
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        //consulta de maestro de pliegues
        private static List<tblMaestroPliegues> consultarPLiegues()
        {
            try
            {
                // A new MaestroPliegueBll is created per call, and GetAll takes no arguments, so
                // nothing from the session or the request narrows the result. This helper does no
                // session check of its own and relies on its callers for it.
                MaestroPliegueBll tb = new MaestroPliegueBll();
                return tb.GetAll();

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion

        #region informe perimetros

        /// <summary>
        /// The perimeter counterpart of cargarMaestroPliegues: a session check, then
        /// consultarPerimetros, whose result is returned unchanged.
        /// </summary>
        [WebMethod]
        //Obtiene el maestro de perimetros para el informe perimetros de la página HistoriaClinica
        public static List<tblMaestroPerimetros> cargarMaestroPerimetros()
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                List<tblMaestroPerimetros> data = new List<tblMaestroPerimetros>();
                data = consultarPerimetros();
                return data;
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        //consulta de maestro de perimetros
        private static List<tblMaestroPerimetros> consultarPerimetros()
        {
            try
            {
                // Follows the pattern of consultarPLiegues: a fresh BLL per call and no arguments,
                // so every caller receives the same master list regardless of session.
                MaestroPerimetrosBll tb = new MaestroPerimetrosBll();


                return tb.GetAll();

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion

        #region informe final

        /// <summary>
        /// Builds the final report header by passing the client's informe, idCita and tipo to
        /// informacionResumen, together with the session's cdgimnasio and IdSucursal. Because tipo
        /// is an int parameter, the JSON request must carry a value convertible to an integer,
        /// while idCita is forwarded as a string.
        /// </summary>
        [WebMethod]
        //Obtiene la iformación de la cabecera para el informe final de la página HistoriaClinica
        public static List<Informe> cargarInformacionResumen(string informe, string idCita, int tipo)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSesion == null)
                {
                    throw new Exception("DeadSession");
                }
                List<Informe> data = new List<Informe>();
                // This is the only method here that also uses IdSucursal from the session.
                data = informacionResumen(informe, objSesion.cdgimnasio, objSesion.IdSucursal, idCita, tipo);
                return data;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Reads the patient's saved goals from ObjetivosBll.ObtenerObjetivosxUsuarioxFecha, using
        /// the session's cdgimnasio and the given identification. Each row is mapped to a
        /// listObjetivosC with id, Descripcion and Nota, and every error is wrapped with the method
        /// name.
        /// </summary>
        [WebMethod]
        //Obtiene la lista de objetivos del paciente para el informe final de la página HistoriaClinica
        public static List<listObjetivosC> consultarObjetivosGuardados(string strIdentificacionPaciente)
        {
            try
            {
                ObjSession DatosEmpleado = new ObjSession();
                DatosEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (DatosEmpleado == null)
                {
                    throw new Exception("DeadSession");
                }
                ObjetivosBll db = new ObjetivosBll();
                DataTable data = new DataTable();
                List<listObjetivosC> registros = new List<listObjetivosC>();

                data = db.ObtenerObjetivosxUsuarioxFecha(DatosEmpleado.cdgimnasio, strIdentificacionPaciente);

                // An empty table returns null rather than an empty list, so the client must treat
                // a null result as having no saved goals.
                if (data.Rows.Count == 0)
                    return null;

                foreach (DataRow fila in data.Rows)
                {
                    // The object initializer reads intPkObjetivo from the cell object. A DBNull id
                    // therefore throws InvalidCastException and the whole call fails.
                    registros.Add(new listObjetivosC
                    {
                        id = Convert.ToInt32(fila["intPkObjetivo"]),
                        Descripcion = fila["strDescripcion"].ToString(),
                        Nota = fila["strNota"].ToString()
                    });
                }

                return registros;

            }
            catch (Exception ex)
            {
                // ex is appended as text, so a DeadSession or a conversion error arrives inside
                // "Error en consultarObjetivosGuardados: ...".
                throw new Exception("Error en consultarObjetivosGuardados: " + ex);
            }

        }


        #endregion
    }
}
