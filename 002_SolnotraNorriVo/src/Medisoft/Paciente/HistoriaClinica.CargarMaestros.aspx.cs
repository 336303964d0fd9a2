/*
 * Serves the clinical-history page. Static loaders call business-layer classes that return a
 * DataTable, then copy each row into small result objects. The [WebMethod] endpoints first read
 * the "Empleado" object from the ASP.NET session and throw "DeadSession" when it is missing. They
 * then pass its gym code (cdgimnasio) and, in some cases, its branch and identification to those
 * loaders. The private helpers at the end build patient lists, keeping only patients with a
 * tblConsulta row where asked, and build the patient header through a LINQ data context. The
 * session entry is the only shared state, so it must be set before any endpoint is called.
 */
using System;
using System.Data;
using System.Collections.Generic;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Net.Mail;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Reporting.WebForms;
using System.Web.Services;
using System.Linq;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {
        /// <summary>
        /// Returns one Informe per row of the summary query, copying only the DESCRIPCION column.
        /// Rows come back in the order the query returns them.
        /// </summary>
        public static List<Informe> informacionResumen(string informe, int cdgimnasio, int idSucursal, string idCita, int tipo)
        {
            try
            {
                List<Informe> listInforme = new List<Informe>();
                InformeBll consulta = new InformeBll();
                DataTable dt = new DataTable();

                // Both branches make the same call with tipo as an argument. Any tipo other than 1
                // or 2 skips the query, leaves dt as the empty table created above, and so returns
                // an empty list.
                if (tipo.Equals(1))
                {
                    dt = consulta.GetDatosResumenint(informe, cdgimnasio, idSucursal, idCita, tipo);
                }
                else if (tipo.Equals(2))
                {
                    dt = consulta.GetDatosResumenint(informe, cdgimnasio, idSucursal, idCita, tipo);
                }


                int i = 0;
                // The guard is needed because a do-while runs its body once before testing.
                // Without it, an empty table would fail on Rows[0].
                if (dt.Rows.Count > 0)
                {
                    do
                    {

                        Informe dato = new Informe();
                        // A database null comes back as DBNull, which is not null, so the ToString
                        // branch is the one that runs for it.
                        dato.Descripcion = dt.Rows[i]["DESCRIPCION"] == null ? "" : dt.Rows[i]["DESCRIPCION"].ToString();
                        listInforme.Add(dato);

                        ++i;
                    } while (i < dt.Rows.Count);
                }

                return listInforme;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps each back-risk row recorded for the appointment to an Elemento, with Id in intPk
        /// and Valor in txtNota, both as strings.
        /// </summary>
        public static List<Elemento> CargarRiesgosEspalda(int cdgimnasio, int idcita)
        {
            try
            {
                RiesgoEspaldaBll riesgoesp = new RiesgoEspaldaBll();
                DataTable dt = new DataTable();
                List<Elemento> listRiesgos = new List<Elemento>();

                dt = riesgoesp.consultarRiesgosEspaldaConsulta(cdgimnasio, idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.txtNota = row["Valor"].ToString();
                    dato.intPk = row["Id"].ToString();
                    listRiesgos.Add(dato);
                }

                return listRiesgos;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same shape as CargarRiesgosEspalda, but reads the lower-hip risks of the appointment
        /// from its own business class.
        /// </summary>
        public static List<Elemento> CargarRiesgosCaderaInferior(int cdgimnasio, int idcita)
        {
            try
            {
                RiesgoCaderaInferiorBll riesgocadinf = new RiesgoCaderaInferiorBll();
                DataTable dt = new DataTable();
                List<Elemento> listRiesgos = new List<Elemento>();

                dt = riesgocadinf.consultarRiesgosCaderaInferiorConsulta(cdgimnasio, idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["Id"].ToString();
                    dato.txtNota = row["valor"].ToString();
                    listRiesgos.Add(dato);
                }

                return listRiesgos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same shape again, for the upper-hip risks of the appointment.
        /// </summary>
        public static List<Elemento> CargarRiesgosCaderaSuperior(int cdgimnasio, int idcita)
        {
            try
            {
                RiesgoCaderaSuperiorBll riesgocadsuper = new RiesgoCaderaSuperiorBll();
                DataTable dt = new DataTable();
                List<Elemento> listRiesgos = new List<Elemento>();

                dt = riesgocadsuper.consultarRiesgosCaderaSuperiorConsulta(cdgimnasio, idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["Id"].ToString();
                    dato.txtNota = row["valor"].ToString();
                    listRiesgos.Add(dato);
                }

                return listRiesgos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Somatotype catalog: intPKSomatotipo goes to intPk and strDescripcion to txtElemento. No
        /// gym code is passed, unlike the muscle-group, joint and segment lists below.
        /// </summary>
        public static List<Elemento> ListarSomatotipos()
        {
            try
            {
                SomatotipoBll somatotipo = new SomatotipoBll();
                DataTable dt = new DataTable();
                List<Elemento> listSomatotipos = new List<Elemento>();

                dt = somatotipo.consultarSomatotipos();
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["intPKSomatotipo"].ToString();
                    dato.txtElemento = row["strDescripcion"].ToString();
                    listSomatotipos.Add(dato);
                }
                return listSomatotipos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retraction catalog, mapped the same way as the somatotypes.
        /// </summary>
        public static List<Elemento> ListarRetracciones()
        {
            try
            {
                RetraccionesBll retracciones = new RetraccionesBll();
                DataTable dt = new DataTable();
                List<Elemento> listRetracciones = new List<Elemento>();

                dt = retracciones.consultarRetracciones();
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["intPKRetraccion"].ToString();
                    dato.txtElemento = row["strDescripcion"].ToString();
                    listRetracciones.Add(dato);
                }
                return listRetracciones;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// View catalog, mapped the same way. The CargarPostura rows refer to these ids through
        /// idvista.
        /// </summary>
        public static List<Elemento> ListarVistas()
        {
            try
            {
                VistasBll vistas = new VistasBll();
                DataTable dt = new DataTable();
                List<Elemento> listVistas = new List<Elemento>();

                dt = vistas.consultarVistas();
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["intPKVista"].ToString();
                    dato.txtElemento = row["strDescripcion"].ToString();
                    listVistas.Add(dato);
                }
                return listVistas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Muscle-group catalog for the given gym. CargarFlexibilidad pairs these ids with
        /// retraction ids per appointment.
        /// </summary>
        public static List<Elemento> ListarGruposMusculares(int cdgimnasio)
        {
            try
            {
                GruposMuscularesBll grupos = new GruposMuscularesBll();
                DataTable dt = new DataTable();
                List<Elemento> listGrupos = new List<Elemento>();

                dt = grupos.consultarGruposMusculares(cdgimnasio);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["intPKGrupoMuscular"].ToString();
                    dato.txtElemento = row["strDescripcion"].ToString();
                    listGrupos.Add(dato);
                }
                return listGrupos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Joint catalog for the given gym. CargarArticulacion refers to these ids through
        /// idarticulacion.
        /// </summary>
        public static List<Elemento> ListarArticulaciones(int cdgimnasio)
        {
            try
            {
                ArticulacionesBll articulaciones = new ArticulacionesBll();
                DataTable dt = new DataTable();
                List<Elemento> listArticulaciones = new List<Elemento>();

                dt = articulaciones.consultarArticulaciones(cdgimnasio);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["intPKArticulacion"].ToString();
                    dato.txtElemento = row["strDescripcion"].ToString();
                    listArticulaciones.Add(dato);
                }
                return listArticulaciones;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Body-segment catalog for the given gym. CargarPostura refers to these ids through
        /// idsegmento.
        /// </summary>
        public static List<Elemento> ListarSegmentos(int cdgimnasio)
        {
            try
            {
                SegmentosCorporalesBll segmentos = new SegmentosCorporalesBll();
                DataTable dt = new DataTable();
                List<Elemento> listSegmentos = new List<Elemento>();

                dt = segmentos.consultarSegmentosCorporales(cdgimnasio);
                foreach (DataRow row in dt.Rows)
                {
                    Elemento dato = new Elemento();
                    dato.intPk = row["intPKSegmentoCorporal"].ToString();
                    dato.txtElemento = row["strDescripcion"].ToString();
                    listSegmentos.Add(dato);
                }
                return listSegmentos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the muscle-group and retraction id pairs recorded for the appointment.
        /// </summary>
        public static List<Flexibilidad> CargarFlexibilidad(int idcita)
        {
            try
            {
                List<Flexibilidad> listFlexibilidad = new List<Flexibilidad>();
                DataTable dt = new DataTable();
                ConsultaXGrupoMuscularXRetraccionBll cgmr = new ConsultaXGrupoMuscularXRetraccionBll();
                dt = cgmr.consultarRegistros(idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Flexibilidad dato = new Flexibilidad();
                    // Each id is parsed from its text form, so a database null (empty text) or
                    // non-numeric text throws a FormatException, which the catch rethrows.
                    dato.idGrupo = Convert.ToInt32(row["idgrupo"].ToString());
                    dato.idretraccion = Convert.ToInt32(row["idretraccion"].ToString());
                    listFlexibilidad.Add(dato);
                }

                return listFlexibilidad;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the physical exam rows of the appointment. The loop overwrites intPk on every row,
        /// so the last row wins. With no rows, the Elemento is returned as its constructor leaves
        /// it.
        /// </summary>
        public static Elemento CargarSomatotipo(int idcita)
        {
            try
            {
                Elemento elemento = new Elemento();
                DataTable dt = new DataTable();
                ExamenFisicoBll examenFisico = new ExamenFisicoBll();

                dt = examenFisico.consultarExamenConsulta(idcita);

                foreach (DataRow row in dt.Rows)
                {
                    elemento.intPk = row["intFKSomatotipo"].ToString();
                }

                return elemento;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns each joint recorded for the appointment, with its limitation and observation
        /// text. The id parse throws on null or non-numeric values, as in CargarFlexibilidad.
        /// </summary>
        public static List<Articulacion> CargarArticulacion(int idcita)
        {
            try
            {
                List<Articulacion> listArticulaciones = new List<Articulacion>();
                DataTable dt = new DataTable();
                ConsultaXArticulacionBll arxc = new ConsultaXArticulacionBll();

                dt = arxc.consultarRegistros(idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Articulacion elemento = new Articulacion();
                    elemento.idarticulacion = Convert.ToInt32(row["idarticulacion"].ToString());
                    elemento.limitacion = row["limitacion"].ToString();
                    elemento.observacion = row["observacion"].ToString();
                    listArticulaciones.Add(elemento);
                }

                return listArticulaciones;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns each segment and view pair recorded for the appointment, with its observation.
        /// Both ids must parse as integers or the call throws.
        /// </summary>
        public static List<Postura> CargarPostura(int idcita)
        {
            try
            {
                List<Postura> listPosturas = new List<Postura>();
                DataTable dt = new DataTable();
                ConsultaXSegmentoXVistaBll segxvistcon = new ConsultaXSegmentoXVistaBll();

                dt = segxvistcon.consultarRegistros(idcita);
                foreach (DataRow row in dt.Rows)
                {
                    Postura elemento = new Postura();
                    elemento.idsegmento = Convert.ToInt32(row["idsegmento"].ToString());
                    elemento.idvista = Convert.ToInt32(row["idvista"].ToString());
                    elemento.observacion = row["observacion"].ToString();
                    listPosturas.Add(elemento);
                }

                return listPosturas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts the rows the query returns for the client and adds one. For example, three rows
        /// give 4 and an empty table gives 1.
        /// </summary>
        public static int CargarNumeroCitas(string idcliente, int cdgimnasio)
        {
            try
            {
                DataTable dt = new DataTable();
                ConsultaBll consultabll = new ConsultaBll();

                dt = consultabll.consultarNumeroCitas(idcliente, cdgimnasio);

                int numero = dt.Rows.Count + 1;

                return numero;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same physical exam query as CargarSomatotipo, and again the last row wins. txtElemento
        /// gets the text form of bitAdams and txtNota the Adams observation.
        /// </summary>
        public static Elemento CargarAdams(int idcita)
        {
            try
            {
                Elemento elemento = new Elemento();
                DataTable dt = new DataTable();
                ExamenFisicoBll examenFisico = new ExamenFisicoBll();

                dt = examenFisico.consultarExamenConsulta(idcita);

                foreach (DataRow row in dt.Rows)
                {
                    elemento.txtElemento = row["bitAdams"].ToString();
                    elemento.txtNota = row["strObservacionAdams"].ToString();
                }

                return elemento;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /* Funciones WebMethod */
        /* CARGA DIFERENTES LISTAS DE ACUERDO A UN MAESTRO */
        [WebMethod()]
        public static List<Maestros> cargarMaestros(string dato)
        {
            // Endpoint that returns the entries of the master list named by dato, for the
            // session's gym.
            try
            {
                ObjSession empleado = new ObjSession();
                // The session entry is cast directly, so an object of another type throws
                // InvalidCastException. A missing entry yields null and leads to the DeadSession
                // exception below.
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                List<Maestros> listaMaestros = new List<Maestros>();

                listaMaestros = listMaestros(dato, empleado.cdgimnasio);


                return listaMaestros;
            }
            catch (Exception ex)
            {
                // Concatenating ex calls its ToString, so the new message carries the inner
                // exception's type, message and stack trace. "DeadSession" ends up inside this
                // longer text, not as the whole message.
                throw new Exception("Error en cargarMaestros: " + ex);
            }
        }

        /* Carga los pacientes para la lista desplegable */
        [System.Web.Services.WebMethod()]
        public static List<PacienteDTO> cargarPacientes()
        {
            // Endpoint that returns every client of the session's gym for the dropdown, with no
            // text filter.
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                List<PacienteDTO> listaPacientes = new List<PacienteDTO>();

                listaPacientes = listPacientes(empleado.cdgimnasio);

                return listaPacientes;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /* Carga los pacientes para la lista desplegable */
        [System.Web.Services.WebMethod()]
        public static List<PacienteDTO> cargarPacientes2(string strCedNombre, int intConsultaOHistorial)
        {
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);


                if (empleado == null) throw new Exception("DeadSession");
                
                // A value of 0 keeps only clients who have a consultation at the gym. Any other
                // value returns every client matching the text.
                if(intConsultaOHistorial == 0)
                {
                    return listSoloPacientes(empleado.cdgimnasio, strCedNombre);
                }

                return listPacientes(empleado.cdgimnasio, strCedNombre);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /* Carga los pacientes para la lista desplegable */
        [System.Web.Services.WebMethod()]
        public static List<PacienteDTO> cargarPacientesConsulta()
        {
            // Endpoint like cargarPacientes, but limited to clients with at least one tblConsulta
            // row at the gym.
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                List<PacienteDTO> listaPacientes = new List<PacienteDTO>();

                listaPacientes = listPacientesConsulta(empleado.cdgimnasio);

                return listaPacientes;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /* CARGA INFORMACION DEL PACIENTE */
        [System.Web.Services.WebMethod()]
        public static List<historiaClinica> cargarInformacionPaciente(string dato, bool promedioentradas)
        {
            // Endpoint for the patient header. dato is the patient's identification. The session
            // supplies the gym, the branch id and name, and the staff member's identification.
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");

                List<historiaClinica> listHistoria = new List<historiaClinica>();

                listHistoria = informacionPaciente(empleado.cdgimnasio, empleado.IdSucursal, empleado.NombreSucursal, dato, empleado.IdentificacionUsuario, promedioentradas);

                return listHistoria;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Endpoint that returns the anthropometry reference rows for a sex and age. Only the
        /// session check uses the employee object; the gym code is not passed on.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static List<tblMaestroAntropometria> maestroAntropometria(int Sexo, int Edad)
        {
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                MaestroAntropometriaBLL bll = new MaestroAntropometriaBLL();
                List<tblMaestroAntropometria> lista = new List<tblMaestroAntropometria>();
                // Edad is passed before Sexo here, the reverse of the endpoint's own parameter
                // order.
                lista = bll.Antropometria(Edad, Sexo);
                return lista;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [WebMethod()]
        public static List<listRiesgosEspalda> cargarRiesgoEspalda()
        {
            try
            {
                // Endpoint that lists the gym's back-risk catalog as id and description pairs.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                RiesgoEspaldaBll respaldaBll = new RiesgoEspaldaBll();
                DataTable dt = new DataTable();
                List<listRiesgosEspalda> listRespaldo = new List<listRiesgosEspalda>();

                dt = respaldaBll.consultarRiesgoEspalda(empleado.cdgimnasio);
                // An empty catalog returns null, not an empty list, so callers must handle null.
                // The same holds for every endpoint below that makes this check.
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    // Convert.ToInt32 on the raw column value throws if intPkRiesgoEspalda is a
                    // database null.
                    listRespaldo.Add(new listRiesgosEspalda
                    {
                        id = Convert.ToInt32(row["intPkRiesgoEspalda"]),
                        Descripcion = row["strDescripcion"].ToString()
                    });
                }
                return listRespaldo;
            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarRiesgoEspalda: " + ex);
            }
        }

        [WebMethod()]
        public static List<listRiesgosEspalda> cargarRiesgoCaderaInferior()
        {
            try
            {
                // Endpoint that lists the gym's lower-hip risk catalog. It reuses the
                // listRiesgosEspalda type as a plain id and description pair.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                RiesgoCaderaInferiorBll cadInfBll = new RiesgoCaderaInferiorBll();
                DataTable dt = new DataTable();
                List<listRiesgosEspalda> listRiesgos = new List<listRiesgosEspalda>();

                dt = cadInfBll.consultarRiesgoCaderaInferior(empleado.cdgimnasio);
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    listRiesgos.Add(new listRiesgosEspalda
                    {
                        id = Convert.ToInt32(row["intPkRiesgoCaderaInferior"]),
                        Descripcion = row["strDescripcion"].ToString()
                    });
                }
                return listRiesgos;
            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarRiesgoCaderaInferior: " + ex);
            }
        }

        [WebMethod()]
        public static List<listRiesgosEspalda> cargarRiesgoCaderaSuperior()
        {
            try
            {
                // Endpoint that lists the gym's upper-hip risk catalog, with the same pair type
                // and the same null on an empty result.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                RiesgoCaderaSuperiorBll cadSupBll = new RiesgoCaderaSuperiorBll();
                DataTable dt = new DataTable();
                List<listRiesgosEspalda> listRiesgos = new List<listRiesgosEspalda>();

                dt = cadSupBll.consultarRiesgoCaderaSuperior(empleado.cdgimnasio);
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    listRiesgos.Add(new listRiesgosEspalda
                    {
                        id = Convert.ToInt32(row["intPkRiesgoCaderaSuperior"]),
                        Descripcion = row["strDescripcion"].ToString()
                    });
                }
                return listRiesgos;
            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarRiesgoCaderaSuperior: " + ex);
            }
        }

        [WebMethod()]
        public static List<Maestros> cargarEvaluacionPorSistemas()
        {
            try
            {
                // Endpoint that lists the gym's system-evaluation catalog as Maestros, filling
                // only idMaestro and descripcion.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                EvaluacionPorSistemasBll evalsistBll = new EvaluacionPorSistemasBll();
                DataTable dt = new DataTable();
                List<Maestros> listEvalSist = new List<Maestros>();

                dt = evalsistBll.consultarEvaluacionesPorSistemas(empleado.cdgimnasio);
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    Maestros evalSys = new Maestros();
                    evalSys.idMaestro = Convert.ToInt32(row["intPkEvaluacionPorSistema"].ToString());
                    evalSys.descripcion = row["strDescripcion"].ToString();
                    listEvalSist.Add(evalSys);
                }
                return listEvalSist;
            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarEvaluacionPorSistemas: " + ex);
            }
        }

        [WebMethod()]
        public static List<DatosEvaluacionXSistemas> cargarEvaluacionPorSistemasXCita(string idCita)
        {
            try
            {
                // Endpoint that returns the system evaluations of one appointment, each with its
                // boolean answer.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                EvaluacionPorSistemasBll evsisBll = new EvaluacionPorSistemasBll();
                DataTable dt = new DataTable();
                List<DatosEvaluacionXSistemas> listEvalSis = new List<DatosEvaluacionXSistemas>();

                // idCita arrives as text. Convert.ToInt32 turns a null string into 0 and throws
                // FormatException on non-numeric text, which the catch wraps.
                dt = evsisBll.consultarEvaluacionesPorSistemasXCita(empleado.cdgimnasio, Convert.ToInt32(idCita));
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    DatosEvaluacionXSistemas evalSys = new DatosEvaluacionXSistemas();
                    evalSys.EvaluacionPorSistema = Convert.ToInt32(row["intPkEvaluacionPorSistema"].ToString());
                    evalSys.Descripcion = row["strDescripcion"].ToString();
                    // Convert.ToBoolean throws InvalidCastException on a database null, so every
                    // row needs a bitRespuesta value.
                    evalSys.Respuesta = Convert.ToBoolean(row["bitRespuesta"]);
                    listEvalSis.Add(evalSys);
                }
                return listEvalSis;

            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarEvaluacionPorSistemasXCita: " + ex);
            }
        }

        [WebMethod()]
        public static List<DatosConsumoMedicamentos> cargarComsumoMedicamentosXCita(string idCita)
        {
            try 
            {
                // Endpoint that returns the medications recorded for the appointment: name, time
                // taken, dose and treatment, all as text.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                MovimientoMedicamentoBll evsisBll = new MovimientoMedicamentoBll();
                DataTable dt = new DataTable();
                List<DatosConsumoMedicamentos> listEvalSis = new List<DatosConsumoMedicamentos>();

                dt = evsisBll.ConsultarMovimientoMedicamento(empleado.cdgimnasio, Convert.ToInt32(idCita));
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    DatosConsumoMedicamentos mov = new DatosConsumoMedicamentos();
                    mov.medicamento = row["medicamento"].ToString();
                    mov.tiempoconsumo = row["tiempoconsumo"].ToString();
                    mov.dosis = row["dosis"].ToString();
                    mov.tratamiento = row["tratamiento"].ToString();
                    listEvalSis.Add(mov);
                }
                return listEvalSis;

            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarComsumoMedicamentosXCita: " + ex);
            }
        }

        [WebMethod()]
        public static List<DatosConsumoComplementos> cargarComsumoComplementosXCita(string idCita)
        {
            try 
            {
                // Endpoint that returns the supplements recorded for the appointment: name, time
                // taken and dose.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                MovimientoComplementosNutriBll evsisBll = new MovimientoComplementosNutriBll();
                DataTable dt = new DataTable();
                List<DatosConsumoComplementos> listEvalSis = new List<DatosConsumoComplementos>();

                dt = evsisBll.ConsultarMovimientoComplemento(empleado.cdgimnasio, Convert.ToInt32(idCita));
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    DatosConsumoComplementos mov = new DatosConsumoComplementos();
                    mov.complemento = row["complemento"].ToString();
                    mov.tiempoconsumo = row["tiempoconsumo"].ToString();
                    mov.dosis = row["dosis"].ToString();
                    listEvalSis.Add(mov);
                }
                return listEvalSis;

            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarComsumoComplementosXCita: " + ex);
            }
        }

        [WebMethod()]
        public static List<DatosConsumoAlimento> cargarComsumoAlimentoXCita(string idCita)
        {
            try
            {
                // Endpoint that returns the meals recorded for the appointment as hour and food
                // text pairs.
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (empleado == null) throw new Exception("DeadSession");
                MovimientoHoraAlimentacionBll evsisBll = new MovimientoHoraAlimentacionBll();
                DataTable dt = new DataTable();
                List<DatosConsumoAlimento> listEvalSis = new List<DatosConsumoAlimento>();

                dt = evsisBll.ConsultarMovimientoAlimento(empleado.cdgimnasio, Convert.ToInt32(idCita));
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    DatosConsumoAlimento mov = new DatosConsumoAlimento();
                    mov.hora = row["hora"].ToString();
                    mov.alimento = row["alimento"].ToString();
                    listEvalSis.Add(mov);
                }
                return listEvalSis;

            }
            catch (Exception ex)
            {
                throw new Exception("Error en cargarComsumoAlimentoXCita: " + ex);
            }
        }

        /* Metodos de carga usados por los WebMethod anteriores */

        /// <summary>
        /// The entries of a master list (dato names it) for the page's lists: the same lists the
        /// Medisoft masters page serves, with the same null for an empty or unknown list.
        /// </summary>
        private static List<Maestros> listMaestros(string dato, int cdgimnasio)
        {
            // Calls the static listMaestros of the masters configuration page. A null result
            // passes through as null.
            var lista = global::Solnotra.NorriVo.Medisoft.Maestros.Medisoft_Maestros_ConfigurarMaestros.listMaestros(dato, cdgimnasio);
            if (lista == null)
                return null;
            // Each entry is copied into a new Maestros object, so the returned list holds none of
            // the source instances.
            return lista.Select(m => new Maestros
            {
                idMaestro = m.idMaestro,
                idFkMaestro = m.idFkMaestro,
                descripcion = m.descripcion,
                desTablaMaestro = m.desTablaMaestro,
                idEmpresa = m.idEmpresa,
                bitActivo = m.bitActivo
            }).ToList();
        }

        /// <summary>
        /// Every client (patient) of the gym, by name.
        /// </summary>
        private static List<PacienteDTO> listPacientes(int cdgimnasio)
        {
            // Every client of the gym, reduced to identification and name columns, then mapped by
            // pacientesDeTabla.
            return pacientesDeTabla(new ClientesBll(cdgimnasio).consularPacientesGetOnlyIdentificationAndName(cdgimnasio));
        }

        /// <summary>
        /// The clients (patients) of the gym whose identification or name contains the text.
        /// </summary>
        private static List<PacienteDTO> listPacientes(int cdgimnasio, string strCedNombre)
        {
            // Clients whose data matches strCedNombre through the business layer's filter, mapped
            // the same way.
            return pacientesDeTabla(new ClientesBll(cdgimnasio).consultarClientePorFiltro(cdgimnasio, strCedNombre));
        }

        /// <summary>
        /// Only the patients: the clients of the gym whose identification or name contains the
        /// text and who have a consultation (tblConsulta) at the gym.
        /// </summary>
        private static List<PacienteDTO> listSoloPacientes(int cdgimnasio, string strCedNombre)
        {
            // The set of identifications with a consultation is built once, then the client list
            // is filtered in memory.
            HashSet<string> conConsulta = identificacionesConConsulta(cdgimnasio);
            // The client identification is trimmed to match the trimmed set. For example, "123 "
            // in the client row matches "123" in tblConsulta. HashSet's default string comparer is
            // ordinal, so letter case must match exactly.
            return listPacientes(cdgimnasio, strCedNombre).Where(p => conConsulta.Contains(p.identificacionPaciente.Trim())).ToList();
        }

        /// <summary>
        /// The clients of the gym who have a consultation (tblConsulta) at the gym, by name.
        /// </summary>
        private static List<PacienteDTO> listPacientesConsulta(int cdgimnasio)
        {
            // Same filter as listSoloPacientes, applied to the unfiltered client list.
            HashSet<string> conConsulta = identificacionesConConsulta(cdgimnasio);
            return listPacientes(cdgimnasio).Where(p => conConsulta.Contains(p.identificacionPaciente.Trim())).ToList();
        }

        /// <summary>
        /// Builds the set of distinct patient identifications in tblConsulta for the gym, trimmed
        /// of surrounding spaces.
        /// </summary>
        private static HashSet<string> identificacionesConConsulta(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Nulls are excluded in the query so Trim cannot fail. Distinct runs in the
                // database before trimming, so values that differ only by spaces collapse into one
                // set entry only once trimmed here.
                return new HashSet<string>(db.tblConsulta.Where(c => c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente != null)
                                                         .Select(c => c.strIdentificacionPaciente).Distinct().ToList()
                                                         .Select(i => i.Trim()));
            }
        }

        /// <summary>
        /// Maps the cli_* columns to PacienteDTO. A database null becomes an empty string through
        /// ToString, so no field is null.
        /// </summary>
        private static List<PacienteDTO> pacientesDeTabla(DataTable dt)
        {
            List<PacienteDTO> lista = new List<PacienteDTO>();
            foreach (DataRow r in dt.Rows)
            {
                lista.Add(new PacienteDTO
                {
                    identificacionPaciente = r["cli_identifi"].ToString(),
                    nombrePaciente = r["cli_nombres"].ToString(),
                    primerApellidoPaciente = r["cli_primer_apellido"].ToString(),
                    segundoApellidoPaciente = r["cli_segundo_apellido"].ToString()
                });
            }
            return lista;
        }

        /// <summary>
        /// The header of the patient's clinical history (dato is the patient's identification): the
        /// client's data with the names of its lookups, the branch of the staff member, the latest
        /// consultation of the patient with this staff member (idCitaP, empty without one), the
        /// ideal values of the patient's latest active physical exam and, when promedioentradas,
        /// the average number of entries to the gym per month with entries. An empty list when the
        /// gym has no such client.
        /// </summary>
        private static List<historiaClinica> informacionPaciente(int cdgimnasio, int idSucursal, string nombreSucursal, string dato, string idEmpleado, bool promedioentradas)
        {
            List<historiaClinica> lista = new List<historiaClinica>();
            // A null dato becomes an empty string. The trimmed value is used for every lookup
            // below.
            string identificacion = (dato ?? "").Trim();
            gim_clientes c = new ClientesBll(cdgimnasio).GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
            // An unknown client gives an empty list rather than null, unlike the catalog endpoints
            // above.
            if (c == null)
                return lista;

            // Looks up the text for an id in a lookup list: the first entry with a matching id, or
            // "" when none matches. For example, a client with no EPS gets id 0 below, and the
            // description is "" unless the EPS list has an entry with id 0.
            Func<List<eGenericEntity>, int, string> descripcion = (l, id) => l.Where(x => x.id == id).Select(x => x.value).FirstOrDefault() ?? "";

            historiaClinica h = new historiaClinica();
            h.idSucursal = idSucursal;
            h.descripcionSucursal = nombreSucursal;
            h.cdGimnasio = cdgimnasio;
            h.identificacionPaciente = c.cli_identifi;
            // Each nullable foreign key becomes 0 when null, and that 0 is then passed to
            // descripcion.
            h.idTipoIdentificacionPaciente = c.cli_tipo_identifi ?? 0;
            h.descripcionIdentificacionPaciente = descripcion(new TipoIdentificacionBll(cdgimnasio).getTypeID(cdgimnasio), h.idTipoIdentificacionPaciente);
            h.nombrePaciente = c.cli_nombres;
            h.primerApellidoPaciente = c.cli_primer_apellido;
            h.segundoApellidoPaciente = c.cli_segundo_apellido;
            // In the custom format, "/" is the current culture's date separator, so the text can
            // differ by server culture. A missing date gives "".
            h.fechaNacimientoPaciente = c.cli_fecha_nacimien.HasValue ? c.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy") : "";
            h.fechaIngresoPaciente = c.cli_fecha_ingreso.HasValue ? c.cli_fecha_ingreso.Value.ToString("dd/MM/yyyy") : "";
            h.direccionPaciente = c.cli_direccio;
            h.correoPaciente = c.cli_mail;
            h.telefonoPaciente = c.cli_telefono;
            h.celularPaciente = c.cli_celular;
            h.RHPaciente = c.cli_rh;
            // A null cli_estado compares unequal to true, so it gives false. The same applies to
            // apto and altoRiesgo below.
            h.estadoPaciente = c.cli_estado == true;
            h.idSexoPaciente = c.cli_sexo ?? 0;
            h.descripcionSexoPaciente = descripcion(new SexosBll(cdgimnasio).getSex(cdgimnasio), h.idSexoPaciente);
            h.idSucursalPaciente = c.cli_sucursal ?? 0;
            h.descripcionSucursalPaciente = descripcion(new SucursalesBll(cdgimnasio).getBranchsByGym(cdgimnasio), h.idSucursalPaciente);
            h.idProfesionPaciente = c.cli_profesion ?? 0;
            h.descripcionProfesionPaciente = descripcion(new ProfesionesBll(cdgimnasio).getProfession(cdgimnasio), h.idProfesionPaciente);
            h.idBarrioPaciente = c.cli_barrio ?? 0;
            h.descripcionBarrioPaciente = descripcion(new BarriosBll(cdgimnasio).getNeighborhood(cdgimnasio), h.idBarrioPaciente);
            h.idEPSPaciente = c.cli_intepsc ?? 0;
            h.descripcionEPSPaciente = descripcion(new EPSBll(cdgimnasio).getEps(cdgimnasio), h.idEPSPaciente);
            h.idMedicinaPrepagadaPaciente = c.cli_intentmedicinaprepa ?? 0;
            h.descripcionMedicinaPrepagadaPaciente = descripcion(new MedicinaPrepagadaBll(cdgimnasio).getPrepaidHealth(cdgimnasio), h.idMedicinaPrepagadaPaciente);
            h.foto = new ClientesBll(cdgimnasio).getUrlImageClient(c.cli_identifi, cdgimnasio);
            h.tipoAfiliacion = c.cli_tipoAfiliacion;
            h.nombreContacto = c.cli_nombre_Allamar;
            h.telefonoContacto = c.cli_telefono_emergencia;
            h.parentesco = c.cli_Parentesco;
            // altoRiesgo is stored as the text "True" or "False", not as a bool.
            h.altoRiesgo = (c.cli_altoRiesgo == true).ToString();
            h.apto = c.cli_Apto == true;
            // These two start empty so the header still carries them when no consultation is found
            // or the average is not requested.
            h.idCitaP = "";
            h.promedioIngresos = "";

            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // The latest consultation by datFechaCita, limited to the gym, this patient and
                // the staff member in session. It fills idCitaP only when one exists.
                tblConsulta ultima = db.tblConsulta.Where(q => q.intEmpresa == cdgimnasio && q.strIdentificacionPaciente == identificacion && q.strIdentificacionEmpleado == idEmpleado)
                                                   .OrderByDescending(q => q.datFechaCita).FirstOrDefault();
                if (ultima != null)
                    h.idCitaP = ultima.intPkConsulta.ToString();

                // The latest active physical exam of the patient at the gym, ordered by the date
                // of its consultation. Unlike the query above, it ignores which staff member held
                // the consultation.
                tblExamenFisico examen = (from e in db.tblExamenFisico
                                          join q in db.tblConsulta on e.intFkConsulta equals q.intPkConsulta
                                          where q.intEmpresa == cdgimnasio && q.strIdentificacionPaciente == identificacion && e.bitActivo
                                          orderby q.datFechaCita descending
                                          select e).FirstOrDefault();
                // Without an active exam, the ideal weight, BMI, fat, days and hours fields stay
                // as the constructor left them.
                if (examen != null)
                {
                    h.pesoIdeal = examen.strIdealPeso;
                    h.pesoIdealMagro = examen.strIdealPesoMagro;
                    h.imcIdeal = examen.strIdealIMC;
                    h.porcentajeGrasaIdeal = examen.strIdealPorcentajeGrasa;
                    h.diasIdeal = examen.strIdealDias;
                    h.horasIdeal = examen.strIdealHorasSemanales;
                }

                if (promedioentradas)
                {
                    // Entry dates are loaded into memory and grouped by year and month, giving one
                    // count per month that has entries. Months with no entries are not counted as
                    // zero.
                    var porMes = db.gim_entradas_usuarios.Where(en => en.cdgimnasio == cdgimnasio && en.enusu_identifi == identificacion && en.enusu_fecha_entrada != null)
                                                         .Select(en => en.enusu_fecha_entrada.Value).ToList()
                                                         .GroupBy(f => new { f.Year, f.Month }).Select(g => g.Count()).ToList();
                    // The average of those monthly counts, to at most two decimals. For example, 4
                    // entries in January and 2 in February give 3, and counts 3, 2 and 2 give
                    // "2.33". No entries at all give "0".
                    h.promedioIngresos = porMes.Count > 0 ? porMes.Average().ToString("0.##") : "0";
                }
            }

            // The list always holds exactly one header when the client exists.
            lista.Add(h);
            return lista;
        }
    }
}
