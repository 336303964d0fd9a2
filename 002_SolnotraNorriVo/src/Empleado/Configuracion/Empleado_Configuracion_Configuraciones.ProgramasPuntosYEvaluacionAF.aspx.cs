/*
 * Web methods let a logged-in employee read and save gym configuration: points programs, age
 * ranges, evaluation results, physical aptitude evaluations and support documents. Each web method
 * first reads the "Empleado" session object and throws "DeadSession" when it is missing. It then
 * hands the session's gym code (cdgimnasio) to a business-layer object, so the client never
 * chooses which gym's data it touches. Points programs are either projected into flat DTOs or
 * bundled with their branches and extra charges. Evaluation headers and details are fetched
 * separately and joined in memory by unirListasEvaluacionAF, while support documents are upserted
 * item by item and the gym's full list is returned.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are static, so one value is shared by every request and user in the
        /// application domain rather than kept per page or session.
        /// </summary>
        public static string TerminoSistema = "", simbolodemoneda = "";
        public static string Vrs = "";

        #region Programa PUNTOS


        /// <summary>
        /// Lists the session gym's points programs as flat CargarDatosProgramaPuntos rows, copying
        /// seven fields from each tblConfiguracion_Programa_Puntos record in the order the business
        /// layer returned them.
        /// </summary>
        [WebMethod]
        public static List<CargarDatosProgramaPuntos> cargarProgramasPuntos()
        {
            ObjSession SessionUsuario = new ObjSession();
            // The cast yields null when the session has no "Empleado" entry, and the exception
            // message "DeadSession" is what the caller receives in that case.
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("DeadSession");
            }

            ProgramaPuntosBLL ObjProgaPuntosBLL = new ProgramaPuntosBLL();

            List<CargarDatosProgramaPuntos> eLlenarAdminProPuntos = new List<CargarDatosProgramaPuntos>();

            List<tblConfiguracion_Programa_Puntos> eDatosGenerales = new List<tblConfiguracion_Programa_Puntos>();
            eDatosGenerales = ObjProgaPuntosBLL.getProgramasPuntos(SessionUsuario.cdgimnasio);
            // A null or empty result from the business layer skips the loop, leaving the output
            // list empty rather than failing.
            if (eDatosGenerales != null && eDatosGenerales.Count > 0)
            {
                for (int i = 0; i < eDatosGenerales.Count; i++)
                {
                    CargarDatosProgramaPuntos eLlenarAdminPuntos = new CargarDatosProgramaPuntos();

                    eLlenarAdminPuntos.id = eDatosGenerales[i].id;
                    eLlenarAdminPuntos.nombrePrograma = eDatosGenerales[i].nombrePrograma;
                    eLlenarAdminPuntos.fechaInicio = eDatosGenerales[i].fechaInicio;
                    eLlenarAdminPuntos.fechaFinal = eDatosGenerales[i].fechaFinal;
                    eLlenarAdminPuntos.bitacumularPuntosFactura = eDatosGenerales[i].bitAcumularPuntosXfactura;
                    eLlenarAdminPuntos.bitacumularPuntosIngresos = eDatosGenerales[i].bitAcumularPuntosXIngresos;
                    eLlenarAdminPuntos.estado = eDatosGenerales[i].Estado;
                    eLlenarAdminProPuntos.Add(eLlenarAdminPuntos);
                }
            }
            // The list was created above, so a gym with no programs gets an empty list back, not
            // null.
            if (eLlenarAdminProPuntos != null)
            {
                return eLlenarAdminProPuntos;
            }
            return null;
        }

        /// <summary>
        /// Holds the JSON shape sent to the client; fechaFinal and estado stay nullable to match
        /// the nullable source columns.
        /// </summary>
        public class CargarDatosProgramaPuntos
        {
            public int id { get; set; }
            public string nombrePrograma { get; set; }
            public DateTime fechaInicio { get; set; }
            public DateTime? fechaFinal { get; set; }
            public bool bitacumularPuntosFactura { get; set; }
            public bool bitacumularPuntosIngresos { get; set; }
            public bool? estado { get; set; }
        }

        /// <summary>
        /// Loads one program's full detail by running three separate queries and wrapping the
        /// results in a single-element list.
        /// </summary>
        [WebMethod]
        public static List<CargarDetalleProgramaPuntos> cargarDetallePuntos(string idPrograma)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("DeadSession");
            }

            ProgramaPuntosBLL ObjProgramaPuntosBLL = new ProgramaPuntosBLL();

            List<CargarDetalleProgramaPuntos> eCargarDetallePrograma = new List<CargarDetalleProgramaPuntos>();
            List<tblConfiguracion_Programa_Puntos> eCargarDet = new List<tblConfiguracion_Programa_Puntos>();
            CargarDetalleProgramaPuntos eCargarDetalleGeneral = new CargarDetalleProgramaPuntos();
            // Convert.ToInt32 runs once per query; a null idPrograma converts to 0, while
            // non-numeric text throws FormatException before any list is filled.
            eCargarDetalleGeneral.listaCobrosPuntos = ObjProgramaPuntosBLL.GetListaCobrosAdicionalesPuntosId(SessionUsuario.cdgimnasio, Convert.ToInt32(idPrograma));
            eCargarDetalleGeneral.listaSedePuntos = ObjProgramaPuntosBLL.listaSucursalesByGymPuntos(SessionUsuario.cdgimnasio, Convert.ToInt32(idPrograma));
            eCargarDetalleGeneral.listaDetalleGeneral = ObjProgramaPuntosBLL.getProgramaPuntosByID(Convert.ToInt32(idPrograma), SessionUsuario.cdgimnasio);
            eCargarDetallePrograma.Add(eCargarDetalleGeneral);

            if (eCargarDetallePrograma != null)
            {
                return eCargarDetallePrograma;
            }
            return null;
        }

        /// <summary>
        /// Groups the three detail lists for one program; listaDetalleGeneral is itself a list even
        /// though it is fetched by a single program id.
        /// </summary>
        public class CargarDetalleProgramaPuntos
        {
            public List<tblConfiguracion_Programa_Puntos> listaDetalleGeneral { get; set; }
            public List<tblConfiguracion_Programa_Puntos_Sedes_Det> listaSedePuntos { get; set; }
            public List<eCobrosAdicionalesPuntos> listaCobrosPuntos { get; set; }

        }
        #endregion

        /// <summary>
        /// Returns the gym's active age ranges, passing the gym code both to the constructor and to
        /// the query.
        /// </summary>
        [WebMethod]
        public static List<tblRangoEdades> getRangoEdad()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll ObjConfigBll = new ConfiguracionBll(SessionUsuario.cdgimnasio);
            return ObjConfigBll.listaRangoEdadActivo(SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Returns the gym's evaluation result definitions, built the same way as the age-range
        /// lookup.
        /// </summary>
        [WebMethod]
        public static List<tblResultadoEvaluacion> getResultadoEvaluacion()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll ObjConfigBll = new ConfiguracionBll(SessionUsuario.cdgimnasio);
            return ObjConfigBll.listaResultadoEvaluacion(SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Headers and details come from two independent queries for the same gym and are only
        /// related afterwards by unirListasEvaluacionAF.
        /// </summary>
        [WebMethod]
        public static List<eTblConfiguracion_EvaluacionAF> getDatosEvaluacionAF()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll ObjConfigBll = new ConfiguracionBll(SessionUsuario.cdgimnasio);
            List<tblConfiguracionAptitud_Enc> eEncabezado = ObjConfigBll.obtenerEncabezadoEvaluacion(SessionUsuario.cdgimnasio);
            List<tblConfiguracionAptitud_Det> eDetalle = ObjConfigBll.obtenerDetalleEvaluacion(SessionUsuario.cdgimnasio);

            return unirListasEvaluacionAF(eEncabezado, eDetalle);
        }

        /// <summary>
        /// Nests details under their headers by matching detalle.idAptitud to encabezado.id. For
        /// example, headers 1 and 2 with details whose idAptitud is 1, 1 and 2 produce two entries
        /// with two and one details. Details matching no header are dropped, and any exception,
        /// such as a null list, makes the method return null instead of throwing.
        /// </summary>
        public static List<eTblConfiguracion_EvaluacionAF> unirListasEvaluacionAF(List<tblConfiguracionAptitud_Enc> encabezado, List<tblConfiguracionAptitud_Det> detalle)
        {
            try
            {
                List<eTblConfiguracion_EvaluacionAF> resultado = new List<eTblConfiguracion_EvaluacionAF>();
                eTblConfiguracion_EvaluacionAF evaluacion = new eTblConfiguracion_EvaluacionAF();

                foreach (tblConfiguracionAptitud_Enc encab in encabezado)
                {
                    evaluacion.id = encab.id;
                    evaluacion.cdgimnasio = encab.cdgimnasio;
                    evaluacion.nombre = encab.nombre;
                    evaluacion.bitEstado = encab.bitEstado;
                    evaluacion.idModuloMedico = encab.idModuloMedico;

                    List<tblConfiguracionAptitud_Det> detalleMap = new List<tblConfiguracionAptitud_Det>();
                    // This filter scans the whole detail list once per header, so the work grows
                    // with headers times details.
                    detalleMap = detalle.Where(y => y.idAptitud == encab.id).ToList();

                    List<eTblConfiguracionEvaluacionAF_Det> detEval = new List<eTblConfiguracionEvaluacionAF_Det>();
                    eTblConfiguracionEvaluacionAF_Det nuevoDet = new eTblConfiguracionEvaluacionAF_Det();
                    foreach (tblConfiguracionAptitud_Det detalleItem in detalleMap)
                    {
                        nuevoDet.id = detalleItem.id;
                        nuevoDet.idAptitud = detalleItem.idAptitud;
                        nuevoDet.cdgimnasio = detalleItem.cdgimnasio;
                        nuevoDet.idRangoEdad = detalleItem.idRangoEdad;
                        nuevoDet.nombreRango = detalleItem.nombreRango;
                        nuevoDet.repeticiones = detalleItem.repeticiones;
                        nuevoDet.idResultado = detalleItem.idResultado;
                        nuevoDet.nombreResultado = detalleItem.nombreResultado;
                        // Every loaded detail gets local ids of 0 and bitBorrar false; only rows
                        // coming from the database pass through here.
                        nuevoDet.idLocalDetalle = 0;
                        nuevoDet.idLocalPadre = 0;
                        nuevoDet.bitBorrar = false;

                        detEval.Add(nuevoDet);
                        // A fresh object is needed after each Add; reusing one instance would make
                        // every list entry point to the same, last-written detail.
                        nuevoDet = new eTblConfiguracionEvaluacionAF_Det();
                    }

                    evaluacion.idLocal = 0;
                    evaluacion.lstDetalles = detEval;
                    resultado.Add(evaluacion);

                    // Same reason as for details: without a new header object, every entry in
                    // resultado would share one reference.
                    evaluacion = new eTblConfiguracion_EvaluacionAF();
                }

                return resultado;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the client's whole evaluation list, with nested details, to insertAndUpdateEAF for
        /// the session gym; nothing is returned, so the client must reload to see stored ids.
        /// </summary>
        [WebMethod]
        public static void guardarEvaluacionAF(List<eTblConfiguracion_EvaluacionAF> dataReq)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null) throw new Exception("DeadSession");

            ConfiguracionBll ObjConfigBll = new ConfiguracionBll(SessionUsuario.cdgimnasio);
            ObjConfigBll.insertAndUpdateEAF(dataReq, SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Upserts each support document and then returns the gym's complete list, so the client
        /// can refresh from one call.
        /// </summary>
        [WebMethod]
        public static List<tblDocumentosSoporte_Configuracion> administrarDocumentosSoporte(List<tblDocumentosSoporte_Configuracion> dataReq)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null) throw new Exception("DeadSession");

            int gimnasio = SessionUsuario.cdgimnasio;
            tblDocumentosSoporteBLL ObjDocSoporteBll = new tblDocumentosSoporteBLL();
            foreach (tblDocumentosSoporte_Configuracion item in dataReq)
            {
                // Gym and branch come from the session and overwrite whatever the client sent for
                // these two fields.
                item.cdgimnasio = gimnasio;
                item.intIdSucursal = SessionUsuario.IdSucursal;

                // An id of 0 means a new record. For example, items with ids 0 and 7 cause one
                // guardar call and one actualizar call, in list order.
                if (item.intPkIdDocumentoSoporte == 0)
                {
                    //Inserta
                    ObjDocSoporteBll.guardar(gimnasio, item);
                }
                else
                {
                    //Actualiza
                    ObjDocSoporteBll.actualizar(gimnasio, item);
                }
            }

            // A null dataReq fails in the foreach above with NullReferenceException before
            // reaching this query.
            return ObjDocSoporteBll.obtenerTodos(gimnasio);
        }

        [WebMethod]
        public static List<tblDocumentosSoporte_Configuracion> obtenerDocumentosSoporte()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null) throw new Exception("DeadSession");

            int gimnasio = SessionUsuario.cdgimnasio; 
            tblDocumentosSoporteBLL ObjDocSoporteBll = new tblDocumentosSoporteBLL();
            
            return ObjDocSoporteBll.obtenerTodos(gimnasio);
        }

        /// <summary>
        /// Looks up a single document by id, still scoped to the session gym through the gym code
        /// passed alongside it.
        /// </summary>
        [WebMethod]
        public static tblDocumentosSoporte_Configuracion obtenerDocumentoSoporteById(int id)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null) throw new Exception("DeadSession");

            int gimnasio = SessionUsuario.cdgimnasio;
            tblDocumentosSoporteBLL ObjDocSoporteBll = new tblDocumentosSoporteBLL();

            return ObjDocSoporteBll.obtenerById(gimnasio, id);
        }

        #region Meses
        /// <summary>
        /// Pairs a month number with a selected flag for JSON exchange.
        /// </summary>
        public class eMonths
        {
            public int monthId { get; set; }
            public bool monthSelected { get; set; }
        }
        #endregion

        #region Remplazo de termino
        /// <summary>
        /// Carries string ids for a replacement entry and the term it replaces, with its
        /// description.
        /// </summary>
        public class eTerminoSistemaReemplazo
        {
            public string idReemplazo { get; set; }
            public string idTermino { get; set; }
            public string Descripcion { get; set; }
        }
        #endregion

        #region Para el remplazo de la ventana
        /// <summary>
        /// Holds a window replacement entry with its name in Spanish and English, all as strings.
        /// </summary>
        public class eVentanaAppReemplazo
        {
            public string IDRemplazoVentana { get; set; }
            public string IDNameVentana { get; set; }
            public string nombreEsp { get; set; }
            public string nombreIng { get; set; }
        }
        #endregion
    }
}
