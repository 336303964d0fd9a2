/*
 * Serves the trainer's screen for running one exercise of a client's routine day. On first load,
 * cargarDatosEjercicio reads the client, routine, day and exercise from the query string, works
 * out how long the client has been in since the latest entry, and fills the public properties with
 * the chosen exercise's video path, title and counts. The static web methods serve later calls
 * without a postback: cargarEjercicioClienteDia picks the exercise that follows the last id in a
 * comma-separated list, cargarTips and cargarTipoMedicionEjercicio return details of one exercise,
 * and guardarRegistroEntrenamiento stores a result. Every web method returns null when there is no
 * "Empleado" session.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

using NorriVo.Core.Session;
using NorriVo.Core.BLL;

using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_RealizarEjercicio : System.Web.UI.Page
    {
        #region "Eventos Pagina"
        /// <summary>
        /// Loads only on the first request. Any exception from cargarDatosEjercicio is caught here
        /// and its message written to hdMensajeError after "Error,". This includes a missing or
        /// non-numeric Rutina, Dia or Ejercicio reaching int.Parse.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Without a valid session nothing is loaded, so the properties keep their
                    // defaults.
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;

                    ObjSession objsession = new ObjSession();
                    objsession = (ObjSession)Session["Empleado"];

                    cargarDatosEjercicio();
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }

        }
        #endregion

        #region "Metodos"
        /// <summary>
        /// Filled once by cargarDatosEjercicio on the first request; on a postback the load is
        /// skipped and they stay at their defaults.
        /// </summary>
        public string rutaVideo { get; set; }
       
        public string titulo { get; set; }
        public int series { get; set; }
        public int repeticiones { get; set; }
        public int duracion { get; set; }
        public int circuito { get; set; }
        public string descripcion { get; set; }
        public int tiempoHora { get; set; }
        public int tiempoMinuto { get; set; }
        public int tiempoSegundo { get; set; }
        public int tiempoDescanso { get; set; }
        public string strIdentificacion { get; set; }
        public string strRutina { get; set; }
        public string strDia { get; set; }
        public string ejerciciosRealizados { get; set; }
        public string id { get; set; }
        public string nombre { get; set; }

        /// <summary>
        /// Reads each query parameter only when present, taking its first value, then fills the
        /// elapsed time and the exercise properties. The session object is used directly, so this
        /// relies on Page_Load having validated it first.
        /// </summary>
        private void cargarDatosEjercicio()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (Request.QueryString.GetValues("identificacion") != null)
            {
                strIdentificacion = Request.QueryString.GetValues("identificacion")[0];
            }

            if (Request.QueryString.GetValues("Rutina") != null)
            {
                strRutina = Request.QueryString.GetValues("Rutina")[0];
            }
            if (Request.QueryString.GetValues("Dia") != null)
            {
                strDia = Request.QueryString.GetValues("Dia")[0];
            }
            if (Request.QueryString.GetValues("Ejercicio") != null)
            {
                ejerciciosRealizados = Request.QueryString.GetValues("Ejercicio")[0];
            }
            if (Request.QueryString.GetValues("id") != null)
            {
                id = Request.QueryString.GetValues("id")[0];
            }
            if (Request.QueryString.GetValues("nombre") != null)
            {
                nombre = Request.QueryString.GetValues("nombre")[0];
            }

            EntradasUsuarioBll objEntradasUsuarioBll = new EntradasUsuarioBll(objsession.cdgimnasio);
            //obtiene las ultimas marcaciones
            List<string> lstIngresoSalida = objEntradasUsuarioBll.GetUltimoIngresoSalidaCliente(strIdentificacion, objsession.cdgimnasio);
            // Element 0 of the list is parsed as the latest entry time. Only the Hours, Minutes
            // and Seconds parts of the difference are kept, so whole days are dropped: an entry at
            // 08:15:00 seen at 09:40:30 gives 1, 25 and 30.
            if (lstIngresoSalida != null && lstIngresoSalida.Count > 0)
            {
                //horas
                DateTime dtFechaEntrada = DateTime.Parse(lstIngresoSalida[0]);
                TimeSpan restahoras = DateTime.Now - dtFechaEntrada;
                tiempoHora = restahoras.Hours;
                tiempoMinuto = restahoras.Minutes;
                tiempoSegundo = restahoras.Seconds;
            }
            else
            {
                // No entry found, so the clock starts at zero.
                tiempoHora = 0;
                tiempoMinuto = 0;
                tiempoSegundo = 0;
            }


            RutinaEjercicioClienteBll objRutinaEjercicioClienteBll;
            objRutinaEjercicioClienteBll = new RutinaEjercicioClienteBll(objsession.cdgimnasio);
            // Rutina and Dia must both be numeric, otherwise int.Parse throws and Page_Load
            // reports the message.
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteFoto> listRutinaEjercicioClienteFoto = objRutinaEjercicioClienteBll.ObtenerEjerciciosPorRutinaFoto(int.Parse(strRutina), int.Parse(strDia));


            // Looks for the exercise whose id equals the Ejercicio parameter. If several match,
            // the last one wins; if none does, the exercise properties stay at their defaults.
            foreach (RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteFoto ejercicio in listRutinaEjercicioClienteFoto)
            {

                if (ejercicio.rutina.intFKEjercicio == int.Parse(ejerciciosRealizados))
                {
                    // The video path is relative, two folders up from this page, into
                    // Videos/Ejercicios.
                    rutaVideo = "../../" + "Videos/Ejercicios/" + ejercicio.nombreArchivoVideo;
                    titulo = ejercicio.nombreTipoEjer + " / " + ejercicio.nombreEjercicio;
                    series = int.Parse(ejercicio.rutina.intSeries.ToString());
                    repeticiones = int.Parse(ejercicio.rutina.intRepeticiones.ToString());
                    duracion = int.Parse(ejercicio.rutina.intTiempo.ToString());
                    descripcion = ejercicio.observaciones;
                    tiempoDescanso = int.Parse(ejercicio.rutina.intDescanso.ToString());
                    circuito = int.Parse(ejercicio.rutina.intCircuito.ToString());

                }
            }
        }



        /// <summary>
        /// Returns the strTips column of the first row found for the exercise id in the session's
        /// gym, or an empty string when no row comes back. The id must be numeric for int.Parse.
        /// </summary>
        [WebMethod]
        public static string cargarTips(string ejercicio)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return null;
            }
            else
            {
                EjerciciosBll objEjerciciosBll = new EjerciciosBll();

                DataTable dt = objEjerciciosBll.consultarEjerciciosDatos(objsession.cdgimnasio, int.Parse(ejercicio));

                if (dt != null && dt.Rows.Count > 0)
                {
                    return (dt.Rows[0]["strTips"].ToString());
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Finds the exercise to show after the current one, which is the last id in strEjercicios;
        /// circuito is the current exercise's circuit, 0 meaning none. Returns "OK" when nothing
        /// follows. Otherwise it returns eleven fields joined by "!!!": video path, title, series,
        /// repetitions, time, observations, rest, id, circuit, then nextEnable and nextCircuito as
        /// "1" or "0". Example: with circuits [0,2,2,2,0], ids [10,20,30,40,50] and current 40 in
        /// circuit 2, index 1 is remembered as the circuit start. At index 3 the next exercise is
        /// the last, so nextCircuito is set and 50 is returned.
        /// </summary>
        [WebMethod]
        public static string cargarEjercicioClienteDia(string strRutina, string strDia, string strEjercicios, int circuito)
        {

            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return null;
            }

            string strTexto = "";

            RutinaEjercicioClienteBll objRutinaEjercicioClienteBll;
            objRutinaEjercicioClienteBll = new RutinaEjercicioClienteBll(objsession.cdgimnasio);
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteFoto> listRutinaEjercicioClienteFoto = objRutinaEjercicioClienteBll.ObtenerEjerciciosPorRutinaFoto(int.Parse(strRutina), int.Parse(strDia));

            String[] strEje = strEjercicios.Split(",".ToCharArray());
            bool nextEnable = false;
            bool nextCircuito = false;
            // posicion is the index to return, and -1 means none has been chosen yet.
            int posicion = -1;
            int contador = 0;


            // The loop is ended early by setting contador to Count once the current exercise has
            // been handled.
            for (; contador < listRutinaEjercicioClienteFoto.Count; contador++)
            {
                RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteFoto ejercicio = listRutinaEjercicioClienteFoto[contador];

                if (int.Parse(strEje[strEje.Length - 1]) == ejercicio.rutina.intFKEjercicio)
                {

                    // The current exercise is the last of the day and no earlier exercise of its
                    // circuit was seen, so the routine day is complete.
                    if (contador == listRutinaEjercicioClienteFoto.Count - 1 && posicion == -1)
                    {
                        return "OK";
                    }
                    if (circuito > 0)
                    {
                        //busco el siguiente
                        if (contador != listRutinaEjercicioClienteFoto.Count - 1)
                        {
                            // Checks whether the following exercise is the last of the day, or
                            // whether its circuit differs from the one after it. The first test
                            // short-circuits the second, so contador + 2 is only read while it
                            // lies inside the list.
                            if ((contador + 1 == listRutinaEjercicioClienteFoto.Count - 1) || listRutinaEjercicioClienteFoto[contador + 1].rutina.intCircuito != listRutinaEjercicioClienteFoto[contador + 2].rutina.intCircuito)
                            {
                                nextCircuito = true;
                            }

                            if (nextCircuito)
                            {
                                posicion = contador + 1;
                            }
                            else
                            {
                                // The following exercise shares its circuit with the one after it,
                                // and a circuit start was found earlier. In that case posicion
                                // keeps that first index and nextEnable is set: with circuits
                                // [0,2,2,2,2,0] and current index 2, index 1 is returned.
                                if (posicion != -1)
                                {
                                    // por fuera del circuito
                                    nextEnable = true;
                                }
                                else
                                {
                                    posicion = contador + 1;
                                }
                            }
                        }
                        else
                        {
                            // The current exercise is last, but the return above did not fire, so
                            // posicion already points at the circuit's first exercise, which is
                            // returned with nextEnable set.
                            nextEnable = true;
                        }
                    }
                    else
                    {
                        // Outside a circuit posicion is still -1 here, because the search below
                        // only matches circuits above 0, and the last-exercise case has already
                        // returned. So contador + 1 is in range. nextEnable marks that the next
                        // exercise belongs to a circuit.
                        posicion = contador + 1;
                        if (listRutinaEjercicioClienteFoto[posicion].rutina.intCircuito > 0)
                        {
                            nextEnable = true;
                        }
                    }


                    contador = listRutinaEjercicioClienteFoto.Count;
                }
                else
                {
                    // Before the current exercise is reached, remembers the first exercise that
                    // shares the current non-zero circuit; the branches that keep posicion return
                    // it.
                    if (posicion == -1 && (ejercicio.rutina.intCircuito > 0 && ejercicio.rutina.intCircuito == circuito))
                    {
                        posicion = contador;
                    }
                }


            }

            if (posicion != -1)
            {
                strTexto = strTexto + "../../" + "Videos/Ejercicios/" + listRutinaEjercicioClienteFoto[posicion].nombreArchivoVideo;
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].nombreTipoEjer + " / " + listRutinaEjercicioClienteFoto[posicion].nombreEjercicio;
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].rutina.intSeries.ToString();
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].rutina.intRepeticiones.ToString();
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].rutina.intTiempo.ToString();
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].observaciones;
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].rutina.intDescanso.ToString();
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].rutina.intFKEjercicio;
                strTexto = strTexto + "!!!" + listRutinaEjercicioClienteFoto[posicion].rutina.intCircuito;
                strTexto = strTexto + "!!!" + ((nextEnable) ? "1" : "0");
                strTexto = strTexto + "!!!" + ((nextCircuito) ? "1" : "0");

                return strTexto;
            }
            else
            {
                // No matching id and no circuit start found also count as finished.
                return "OK";
            }



        }


        /// <summary>
        /// Takes the last id in strEjercicio and returns its tipoMedicion column from the first row
        /// found, or "0" when no row comes back.
        /// </summary>
        [WebMethod]
        public static string cargarTipoMedicionEjercicio(string strEjercicio)
        {
            string Respuesta = "";

            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return null;
            }
            else
            {
                String[] strEje = strEjercicio.Split(",".ToCharArray());
                EjerciciosBll objEjerciciosBll = new EjerciciosBll(objsession.cdgimnasio);


                DataTable dt = objEjerciciosBll.consultarEjericioXCodigoCGM(objsession.cdgimnasio, int.Parse(strEje[strEje.Length - 1]));


                if (dt != null && dt.Rows.Count > 0)
                {
                    return (dt.Rows[0]["tipoMedicion"].ToString());
                }

                return "0";
            }
        }

        /// <summary>
        /// Stores one result for the last exercise id in strEjercicio, linked to the client,
        /// routine, day and session gym. The week number is fixed at 1 and the date is the server's
        /// current time. Returns an empty string after Insert.
        /// </summary>
        [WebMethod]
        public static string guardarRegistroEntrenamiento(string identificacion, int intRutina, string strEjercicio, int intDia, int intTiempo, int intPeso, int intDistancia, int intRepeticiones)
        {

            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return null;
            }
            else
            {
                String[] strEje = strEjercicio.Split(",".ToCharArray());

                RegistroEntrenamientoBll objRegistroEntrenamientoBll = new RegistroEntrenamientoBll(objsession.cdgimnasio);
                tblRegistroEntrenamiento objRegistro = new tblRegistroEntrenamiento();
                objRegistro.strIdentificacionClienteReg = identificacion;
                objRegistro.cdGimnasio = objsession.cdgimnasio;
                objRegistro.intfkRutina = intRutina;
                objRegistro.intFKEjercicio = int.Parse(strEje[strEje.Length - 1]);
                objRegistro.intNumeroSemana = 1;
                objRegistro.intDia = intDia;
                objRegistro.dtmFecha = DateTime.Now;
                objRegistro.intTiempo = intTiempo;
                objRegistro.intPeso = intPeso;
                objRegistro.intDistancia = intDistancia;
                objRegistro.intRepeticiones = intRepeticiones;

                objRegistroEntrenamientoBll.Insert(objRegistro);

                return "";

            }
        }
        #endregion
    }
}
