/*
 * Serves a staff report page that lists class schedules in a date range, each with its number of
 * reservations and attendances, and lists the clients behind either count. On the first GET,
 * Page_Load fills the class drop-down and presets the date inputs to the current month. After
 * that, the browser calls the static WebMethods. Each one reads the employee session to get the
 * gym ID, then calls a lista* builder. The builders run the consultar* queries and turn each
 * DataTable row into a HorariosClase or Clientes object. The client-list builders also look up the
 * instructor name for every row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Solnotra.NorriVo.Informes
{
    public class ReservasyAsistencias : System.Web.UI.Page
    {
        /// <summary>
        /// Cleared at the start of every Page_Load; if loading fails, it receives "Error," followed
        /// by the exception message.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected System.Web.UI.WebControls.HiddenField hdEjercicios;
        protected System.Web.UI.WebControls.HiddenField hdidedit;
        protected System.Web.UI.HtmlControls.HtmlInputText dtDesde;
        protected System.Web.UI.HtmlControls.HtmlInputText dtHasta;
        protected System.Web.UI.WebControls.DropDownList ddlClases;

        private global::NorriVo.Core.BLL.FuncionesGenerales func = new global::NorriVo.Core.BLL.FuncionesGenerales();
        public static string descripMaestroSeleccionado = string.Empty;

        #region "PROPIEDADES"

        /// <summary>
        /// One row of the schedule report. The two counts hold the row counts of the reservation
        /// and attendance queries as strings, and fechaIni/fechaFin hold the schedule's own dates
        /// formatted as dd/MM/yyyy.
        /// </summary>
        [Serializable]
        public class HorariosClase
        {
            public int IdClase { get; set; }
            public int IdHorarioClase { get; set; }
            public string NombreClase { get; set; }
            public string Dia { get; set; }
            public string HoraInicio { get; set; }
            public string HoraFin { get; set; }
            public string fechaIni { get; set; }
            public string fechaFin { get; set; }
            public string cantidadreserva { get; set; }
            public string cantidadasistencias { get; set; }
        }

        /// <summary>
        /// One client row for the reservation or attendance detail. FechaClase is formatted as
        /// dd/MM/yyyy HH:mm, and Instructor stays null when no regular or replacement teacher name
        /// is found.
        /// </summary>
        [Serializable]
        public class Clientes
        {
            public string Identificacion { get; set; }
            public string Nombre { get; set; }
            public string FechaClase { get; set; }
            public string Estado { get; set; }
            public string Instructor { get; set; }
        }

        [Serializable]
        public class Clases
        {
            public string Id { get; set; }
            public string Nombre { get; set; }
        }

        #endregion

        #region "EVENTOS"

        /// <summary>
        /// Does its work only on the first request; postbacks just reset the error field. The
        /// report data itself is fetched later through the WebMethods, not here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError.Value = "";
                global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
                // The session object is read before the session check, but it is only used inside
                // the !IsPostBack branch after ValidarSiHaySesion has returned true.
                objsession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

                if (!IsPostBack)
                {
                    if (!AppCode.RegistrarSesion.ValidarSiHaySesion()) return;

                    // The gym and branch IDs of the logged-in employee limit which classes the
                    // drop-down offers.
                    cargarClases(objsession.cdgimnasio, objsession.IdSucursal);

                    DateTime fechaact = DateTime.Now;
                    DateTime fechaFin;
                    DateTime siguienteMes = DateTime.Now;
                    siguienteMes = siguienteMes.AddMonths(1);

                    // Adding a month and then going back today's day number lands on the last day
                    // of the current month. For example, on the 15th of a 31-day month,
                    // AddMonths(1) gives the 15th of the next month, and subtracting 15 days gives
                    // day 31.
                    fechaFin = siguienteMes.AddDays(-DateTime.Now.Day);

                    // The inputs get a year-month-day string with the month unpadded, starting on
                    // day 01 and ending on the computed last day.
                    dtDesde.Value = fechaact.Date.Year + "-" + fechaact.Date.Month + "-01";
                    dtHasta.Value = fechaact.Date.Year + "-" + fechaact.Date.Month + "-" + fechaFin.Day;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #endregion

        #region "FUNCIONES"

        /// <summary>
        /// Fills ddlClases from the gym/branch class query, always leaving a "Seleccionar" item
        /// with value "0" at index 0 as the no-selection choice.
        /// </summary>
        public void cargarClases(int cdgimnasio, int IdSucursal)
        {
            global::NorriVo.Core.BLL.ClasesBll objClases = new global::NorriVo.Core.BLL.ClasesBll();
            DataTable dtClase = new DataTable();

            dtClase = objClases.consultarClasesCombo(cdgimnasio, IdSucursal);
            // With no classes, the list is not cleared; only the placeholder is added in front of
            // any existing items.
            if (dtClase.Rows.Count == 0)
            {
                ddlClases.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Seleccionar", "0"));
                ddlClases.DataBind();
            }
            else
            {
                ddlClases.Items.Clear();
                foreach (DataRow dtRow in dtClase.Rows)
                {
                    Clases objClase = new Clases();
                    objClase.Id = Convert.ToString(dtRow["cdclase"].ToString());
                    objClase.Nombre = Convert.ToString(dtRow["nombre"].ToString());

                    // Inserting each row at index 0 reverses the query order. Rows A, B, C end up
                    // as C, B, A, and the placeholder then goes above them.
                    ddlClases.Items.Insert(0, new System.Web.UI.WebControls.ListItem(objClase.Nombre, objClase.Id));
                }

                ddlClases.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Seleccionar", "0"));
                ddlClases.DataBind();
            }
        }

        /// <summary>
        /// Parses the two date strings with Convert.ToDateTime under the current culture, so a
        /// string that does not parse throws FormatException back to the caller. This query takes
        /// the branch ID rather than a class ID.
        /// </summary>
        public static DataTable consultarHorariosClase(int cdgimnasio, string FechaDesde, string FechaHasta, int IdSucursal)
        {
            DataTable DatosConsulta = new DataTable();
            global::NorriVo.Core.BLL.HorariosClaseBll Consultar = new global::NorriVo.Core.BLL.HorariosClaseBll();
            DatosConsulta = Consultar.consultarHorarioClasePorGimnasioYfechaADMTORO(cdgimnasio, Convert.ToDateTime(FechaDesde), Convert.ToDateTime(FechaHasta), IdSucursal);
            return DatosConsulta;
        }

        /// <summary>
        /// The same as consultarHorariosClase but narrowed to one class ID, with no branch ID.
        /// </summary>
        public static DataTable consultarHorariosUnaClase(int cdgimnasio, int idclase, string FechaDesde, string FechaHasta)
        {
            DataTable DatosConsulta = new DataTable();
            global::NorriVo.Core.BLL.HorariosClaseBll Consultar = new global::NorriVo.Core.BLL.HorariosClaseBll();
            DatosConsulta = Consultar.consultarHorarioClasePorGimnasioYfecha(cdgimnasio, idclase, Convert.ToDateTime(FechaDesde), Convert.ToDateTime(FechaHasta));
            return DatosConsulta;
        }

        /// <summary>
        /// Returns one row per reservation for the schedule within desde..hasta.
        /// listaHorariosPorClase and listaHorariosClase use its row count, and
        /// listaClientesConReservas maps its rows.
        /// </summary>
        public static DataTable consultarClientesConReservas(int cdgimnasio, int cdclase, int cdhorarioclase, DateTime desde, DateTime hasta)
        {
            DataTable DatosConsulta = new DataTable();
            global::NorriVo.Core.BLL.ReservasBll Consultar = new global::NorriVo.Core.BLL.ReservasBll(cdgimnasio);
            DatosConsulta = Consultar.GetReservasPorHorarioClase(cdgimnasio, cdclase, cdhorarioclase, desde, hasta);
            return DatosConsulta;
        }

        /// <summary>
        /// Returns one row per attendance for the schedule within the dates. Unlike the reservation
        /// query, its ReservasBll is built without the gym ID.
        /// </summary>
        public static DataTable consultarClientesConAsistencias(int cdgimnasio, int cdclase, int cdhorarioclase, DateTime desde, DateTime hasta)
        {
            DataTable DatosConsulta = new DataTable();
            global::NorriVo.Core.BLL.ReservasBll Consultar = new global::NorriVo.Core.BLL.ReservasBll();
            DatosConsulta = Consultar.GetAsistenciasPorHorarioClase(cdgimnasio, cdclase, cdhorarioclase, desde, hasta);
            return DatosConsulta;
        }

        /// <summary>
        /// Builds the report rows for one class. Each schedule row costs two more queries, so 3
        /// schedules means 1 + 6 database calls. Returns null rather than an empty list when the
        /// class has no schedules.
        /// </summary>
        public static List<HorariosClase> listaHorariosPorClase(int cdgimnasio, int idclase, string FechaDesde, string FechaHasta)
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
            List<HorariosClase> lista = new List<HorariosClase>();
            DataTable DatosConsulta = new DataTable();

            DatosConsulta = consultarHorariosUnaClase(cdgimnasio, idclase, FechaDesde, FechaHasta);
            if (DatosConsulta.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow dtRow in DatosConsulta.Rows)
                {
                    HorariosClase objHorarios = new HorariosClase();
                    objHorarios.IdHorarioClase = Convert.ToInt32(dtRow["cdhorario_clase"].ToString());
                    objHorarios.IdClase = Convert.ToInt32(dtRow["cdclase"].ToString());
                    objHorarios.NombreClase = Convert.ToString(dtRow["Clase"].ToString());
                    objHorarios.HoraInicio = Convert.ToString(dtRow["Hora_inicio"].ToString());
                    objHorarios.HoraFin = Convert.ToString(dtRow["Hora_fin"].ToString());
                    objHorarios.Dia = Convert.ToString(dtRow["dia"].ToString());
                    objHorarios.fechaIni = Convert.ToDateTime(dtRow["fechaIni"].ToString()).ToString("dd/MM/yyyy");// nos servirá para en caso no hayan datos en las horas de reserva, nos sirvan para cargar las fechas.
                    objHorarios.fechaFin = Convert.ToDateTime(dtRow["fechaFin"].ToString()).ToString("dd/MM/yyyy");

                    // The counting range starts as the schedule's own dates. It is replaced by the
                    // caller's bounds only when those strings are non-blank, so the counts cover
                    // the requested period.
                    int idclas = Convert.ToInt32(dtRow["cdclase"].ToString());
                    int idhorario = Convert.ToInt32(dtRow["cdhorario_clase"].ToString());
                    DateTime iniciohorario = Convert.ToDateTime(dtRow["fechaIni"].ToString());
                    DateTime finhorario = Convert.ToDateTime(dtRow["fechaFin"].ToString());
                    if (FechaDesde.Trim() != "")
                    {
                        iniciohorario = Convert.ToDateTime(FechaDesde);
                    }
                    if (FechaHasta.Trim() != "")
                    {
                        finhorario = Convert.ToDateTime(FechaHasta);
                    }
                    DataTable DatosConsulta2 = new DataTable();

                    // The reservation count is just the number of returned rows, stored as text;
                    // both branches give the same string, "0" included.
                    DatosConsulta2 = consultarClientesConReservas(cdgimnasio, idclas, idhorario, iniciohorario, finhorario);
                    if (DatosConsulta2.Rows.Count > 0)
                    {
                        objHorarios.cantidadreserva = DatosConsulta2.Rows.Count.ToString();
                    }
                    else
                    {
                        objHorarios.cantidadreserva = "0";
                    }

                    DataTable DatosConsulta3 = new DataTable();

                    // The attendance count uses the same schedule ID and range as the reservation
                    // count, so the two numbers cover the same period.
                    DatosConsulta3 = consultarClientesConAsistencias(cdgimnasio, idclas, idhorario, iniciohorario, finhorario);
                    if (DatosConsulta3.Rows.Count > 0)
                    {
                        objHorarios.cantidadasistencias = DatosConsulta3.Rows.Count.ToString();
                    }
                    else
                    {
                        objHorarios.cantidadasistencias = "0";
                    }


                    lista.Add(objHorarios);
                }

                return lista;
            }
        }

        /// <summary>
        /// Has the same per-row logic as listaHorariosPorClase, but the schedules come from the gym
        /// and branch query instead of a single class. A change to one of the two loops normally
        /// has to be mirrored in the other.
        /// </summary>
        public static List<HorariosClase> listaHorariosClase(int cdgimnasio, string FechaDesde, string FechaHasta, int IdSucursal)
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
            List<HorariosClase> lista = new List<HorariosClase>();
            DataTable DatosConsulta = new DataTable();

            DatosConsulta = consultarHorariosClase(cdgimnasio, FechaDesde, FechaHasta, IdSucursal);
            if (DatosConsulta.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow dtRow in DatosConsulta.Rows)
                {
                    HorariosClase objHorarios = new HorariosClase();
                    objHorarios.IdHorarioClase = Convert.ToInt32(dtRow["cdhorario_clase"].ToString());
                    objHorarios.IdClase = Convert.ToInt32(dtRow["cdclase"].ToString());
                    objHorarios.NombreClase = Convert.ToString(dtRow["Clase"].ToString());
                    objHorarios.HoraInicio = Convert.ToString(dtRow["Hora_inicio"].ToString());
                    objHorarios.HoraFin = Convert.ToString(dtRow["Hora_fin"].ToString());
                    objHorarios.Dia = Convert.ToString(dtRow["dia"].ToString());
                    objHorarios.fechaIni = Convert.ToDateTime(dtRow["fechaIni"].ToString()).ToString("dd/MM/yyyy");// nos servirá para en caso no hayan datos en las horas de reserva, nos sirvan para cargar las fechas.
                    objHorarios.fechaFin = Convert.ToDateTime(dtRow["fechaFin"].ToString()).ToString("dd/MM/yyyy");

                    int idclas = Convert.ToInt32(dtRow["cdclase"].ToString());
                    int idhorario = Convert.ToInt32(dtRow["cdhorario_clase"].ToString());
                    DateTime iniciohorario = Convert.ToDateTime(dtRow["fechaIni"].ToString());
                    DateTime finhorario = Convert.ToDateTime(dtRow["fechaFin"].ToString());
                    if (FechaDesde.Trim() != "")
                    {
                        iniciohorario = Convert.ToDateTime(FechaDesde);
                    }
                    if (FechaHasta.Trim() != "")
                    {
                        finhorario = Convert.ToDateTime(FechaHasta);
                    }
                    DataTable DatosConsulta2 = new DataTable();

                    DatosConsulta2 = consultarClientesConReservas(cdgimnasio, idclas, idhorario, iniciohorario, finhorario);
                    if (DatosConsulta2.Rows.Count > 0)
                    {
                        objHorarios.cantidadreserva = DatosConsulta2.Rows.Count.ToString();
                    }
                    else
                    {
                        objHorarios.cantidadreserva = "0";
                    }

                    DataTable DatosConsulta3 = new DataTable();

                    DatosConsulta3 = consultarClientesConAsistencias(cdgimnasio, idclas, idhorario, iniciohorario, finhorario);
                    if (DatosConsulta3.Rows.Count > 0)
                    {
                        objHorarios.cantidadasistencias = DatosConsulta3.Rows.Count.ToString();
                    }
                    else
                    {
                        objHorarios.cantidadasistencias = "0";
                    }


                    lista.Add(objHorarios);
                }

                return lista;
            }
        }

        /// <summary>
        /// Maps each reservation row to a client and resolves its instructor. The regular teacher
        /// is taken from the schedule's profesor field, and a non-empty replacement name for that
        /// class date overrides it.
        /// </summary>
        public static List<Clientes> listaClientesConReservas(int cdgimnasio, int cdclase, int cdhorarioclase, DateTime desde, DateTime hasta)
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
            List<Clientes> lista = new List<Clientes>();
            DataTable DatosConsulta = new DataTable();

            DatosConsulta = consultarClientesConReservas(cdgimnasio, cdclase, cdhorarioclase, desde, hasta);
            if (DatosConsulta.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow dtRow in DatosConsulta.Rows)
                {
                    Clientes objCliente = new Clientes();
                    objCliente.Identificacion = Convert.ToString(dtRow["Identificacion"].ToString());
                    objCliente.Nombre = Convert.ToString(dtRow["nombreCliente"].ToString());
                    objCliente.FechaClase = Convert.ToDateTime(dtRow["Fecha"].ToString()).ToString("dd/MM/yyyy HH:mm");
                    objCliente.Estado = Convert.ToString(dtRow["Estado"].ToString());

                    // The unformatted reservation date, with its full time, is what the
                    // replacement lookup below matches against.
                    var dateClase = Convert.ToDateTime(dtRow["Fecha"].ToString());

                    // The schedule and its teacher do not change between rows, so these two
                    // lookups repeat with the same arguments for every reservation. Only the
                    // replacement check depends on the row.
                    var bllProfesional = new global::NorriVo.Core.BLL.HorariosClaseBll(cdgimnasio);
                    var profesional = new global::NorriVo.Core.DAL.gim_horarios_clase();
                    profesional = bllProfesional.GetByIdClassGym(cdhorarioclase, cdclase, cdgimnasio);
                    if (profesional != null)
                    {
                        var teacher = new global::NorriVo.Core.BLL.EmpleadosBll(cdgimnasio);
                        var teacherFind = new global::NorriVo.Core.DAL.gim_empleados();
                        teacherFind = teacher.GetEmpleadoById(Convert.ToInt32(profesional.profesor), cdgimnasio);
                        if (teacherFind != null)
                        {
                            // The full name is built as first name, first surname and second
                            // surname, separated by single spaces.
                            objCliente.Instructor = teacherFind.emp_nombre + " " + teacherFind.emp_primer_apellido + " " + teacherFind.emp_segundo_apellido;
                        }
                    }

                    var teacherClass = new global::NorriVo.Core.BLL.ReemplazoClaseBll(cdgimnasio);
                    var nameTeacher = string.Empty;
                    // An empty or null result keeps the regular teacher set above.
                    nameTeacher = teacherClass.GetReplacementTeacher(cdgimnasio, cdclase, cdhorarioclase, dateClase);
                    if (!string.IsNullOrEmpty(nameTeacher))
                    {
                        objCliente.Instructor = nameTeacher;
                    }
                    lista.Add(objCliente);
                }
                return lista;
            }
        }

        /// <summary>
        /// Works like listaClientesConReservas, but finds the replacement differently. It fetches
        /// one replacement record for the class and schedule and applies it only when the
        /// attendance falls inside that record's date range.
        /// </summary>
        public static List<Clientes> listaClientesConAsistencias(int cdgimnasio, int cdclase, int cdhorarioclase, DateTime desde, DateTime hasta)
        {
            Solnotra.NorriVo.AppCode.Funciones func = new Solnotra.NorriVo.AppCode.Funciones();
            List<Clientes> lista = new List<Clientes>();
            DataTable DatosConsulta = new DataTable();

            DatosConsulta = consultarClientesConAsistencias(cdgimnasio, cdclase, cdhorarioclase, desde, hasta);
            if (DatosConsulta.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow dtRow in DatosConsulta.Rows)
                {
                    Clientes objCliente = new Clientes();
                    objCliente.Identificacion = Convert.ToString(dtRow["Identificacion"].ToString());
                    objCliente.Nombre = Convert.ToString(dtRow["nombreCliente"].ToString());
                    objCliente.FechaClase = Convert.ToDateTime(dtRow["Fecha"].ToString()).ToString("dd/MM/yyyy HH:mm");
                    objCliente.Estado = Convert.ToString(dtRow["Estado"].ToString());
                    var bllProfesional = new global::NorriVo.Core.BLL.HorariosClaseBll(cdgimnasio);
                    var profesional = new global::NorriVo.Core.DAL.gim_horarios_clase();
                    profesional = bllProfesional.GetByIdClassGym(cdhorarioclase, cdclase, cdgimnasio);
                    if (profesional != null)
                    {
                        var teacher = new global::NorriVo.Core.BLL.EmpleadosBll(cdgimnasio);
                        var teacherFind = new global::NorriVo.Core.DAL.gim_empleados();
                        teacherFind = teacher.GetEmpleadoById(Convert.ToInt32(profesional.profesor), cdgimnasio);
                        if (teacherFind != null)
                        {
                            objCliente.Instructor = teacherFind.emp_nombre + " " + teacherFind.emp_primer_apellido + " " + teacherFind.emp_segundo_apellido;
                        }
                    }

                    // GetByIds takes no date, so the record's fecha_inicio/fecha_fin window
                    // decides below whether it applies to this attendance.
                    var teacherClass = new global::NorriVo.Core.BLL.ReemplazoClaseBll(cdgimnasio);
                    var teacherFound = new global::NorriVo.Core.DAL.Professional_replacement_in_classes();
                    teacherFound = teacherClass.GetByIds(cdclase, cdhorarioclase, cdgimnasio);
                    if (teacherFound != null)
                    {
                        var teacher = new global::NorriVo.Core.BLL.EmpleadosBll(cdgimnasio);
                        global::NorriVo.Core.DAL.gim_empleados teacherFind = null;
                        // Comparar la fecha en la que se hizo el reemplazo del maestro con la fecha de esta asistencia.
                        DateTime dateAsistencia = Convert.ToDateTime(Convert.ToDateTime(dtRow["Fecha"].ToString()).ToString("dd/MM/yyyy HH:mm"));
                        // Both bounds are inclusive, and the attendance time is reduced to whole
                        // minutes first. With a window from 10:00 to 12:00, an attendance at 12:00
                        // gets the replacement, and one at 12:01 keeps the regular teacher.
                        if (Convert.ToDateTime(teacherFound.fecha_inicio) <= dateAsistencia && Convert.ToDateTime(teacherFound.fecha_fin) >= dateAsistencia)
                            teacherFind = teacher.GetEmpleadoById(Convert.ToInt32(teacherFound.profesor), cdgimnasio);
                        // teacherFind stays null when the date check skipped the lookup, so the
                        // regular instructor is kept.
                        if (teacherFind != null)
                        {
                            objCliente.Instructor = teacherFind.emp_nombre + " " + teacherFind.emp_primer_apellido + " " + teacherFind.emp_segundo_apellido;
                        }
                    }
                    // A row is added whether or not an instructor name was resolved.
                    lista.Add(objCliente);
                }

                return lista;
            }
        }

        #endregion

        #region "WEBMETHODS"

        /// <summary>
        /// Callable from page script. The gym and branch always come from Session["Empleado"],
        /// never from the request. A missing session, no schedules and any exception all return
        /// null, so the caller cannot tell them apart.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<HorariosClase> RetornarHorariosClases(string FechaDesde, string FechaHasta)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
                objsession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (objsession == null) return null;

                return listaHorariosClase(objsession.cdgimnasio, FechaDesde, FechaHasta, objsession.IdSucursal);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The per-class version of RetornarHorariosClases. It has the same session source and the
        /// same null results, and idclase comes from the client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<HorariosClase> RetornarHorariosClasesPorClase(int idclase, string FechaDesde, string FechaHasta)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
                objsession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (objsession == null) return null;

                return listaHorariosPorClase(objsession.cdgimnasio, idclase, FechaDesde, FechaHasta);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses the date strings here, before calling the builder, so a bad date ends in the
        /// catch and returns null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Clientes> RetornarClientesConReservas(int cdclase, int cdhorarioclase, string FechaDesde, string FechaHasta)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
                objsession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (objsession == null) return null;

                DateTime desde = Convert.ToDateTime(FechaDesde);
                DateTime hasta = Convert.ToDateTime(FechaHasta);

                return listaClientesConReservas(objsession.cdgimnasio, cdclase, cdhorarioclase, desde, hasta);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The attendance version of RetornarClientesConReservas, with the same parsing and the
        /// same null results; the method name is used by callers as it is spelled.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Clientes> RetornarClientesConAsisencias(int cdclase, int cdhorarioclase, string FechaDesde, string FechaHasta)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
                objsession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (objsession == null) return null;

                DateTime desde = Convert.ToDateTime(FechaDesde);
                DateTime hasta = Convert.ToDateTime(FechaHasta);

                // The instructor shown for each attendance depends on whether that attendance time
                // falls inside the replacement window.
                return listaClientesConAsistencias(objsession.cdgimnasio, cdclase, cdhorarioclase, desde, hasta);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion
    }
}
