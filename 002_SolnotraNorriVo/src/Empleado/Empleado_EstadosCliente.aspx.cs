/*
 * For one class session named in the query string (class, schedule, date and an optional class
 * name), lists the clients who booked it and colors each row by the client's standing. On the
 * first request Page_Load checks the parameters and loads the gym's potential clients and every
 * reservation of the schedule. It keeps the reservations whose fecha_clase equals the session date
 * plus its start time and binds them to the grid. While the grid binds, the row event reads both
 * static collections: potential clients turn grey, and for the rest the plan end date and grace
 * days choose green, orange or red.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System.Drawing;
using System.Data;

namespace Solnotra.NorriVo.Empleado
{
    public class Empleado_EstadosCliente : System.Web.UI.Page
    {
        #region CONTROLES
        protected Label lbl_NombreClase;
        protected Label lbl_FechaClase;
        protected Label lblMensaje;
        protected Panel panelEstadosCliente;
        protected GridView grd_EstadosCliente;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Session date exactly as received in cdfecha_clase; both filtering and row coloring parse
        /// it with Convert.ToDateTime, so it must be readable under the server's culture.
        /// </summary>
        private String fechaClase { get; set; }

        private int cdhorarioClase { get; set; }

        private String nombreClase { get; set; }

        private int IdClase { get; set; }


        /// <summary>
        /// Potential clients of the gym, filled in Page_Load before the grid is bound. Being
        /// static, the value outlives the request and is shared by every instance of this page, and
        /// RowDataBound1 reads it during binding.
        /// </summary>
        private static List<global::NorriVo.Core.DAL.gim_clientes> listEstadosCliente { get; set; }

        /// <summary>
        /// All reservations of the schedule for every date, as returned by CargarAsistencia;
        /// RowDataBound1 searches it by cedula and date, so it must be assigned before DataBind
        /// runs.
        /// </summary>
        private static DataTable dtReservas { get; set; }

        #endregion

        #region EVENTOS DE LA PÁGINA
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento que carga las asistencias de las clases.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSesion = new ObjSession();
            Funciones function = new Funciones();

            try
            {
                // Without a session the handler returns before reading the query string, so
                // nothing is loaded.
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;

                // Convert.ToInt32 turns a missing parameter (null) into 0, which the check below
                // rejects; a non-numeric value throws FormatException, which the catch at the end
                // of the method handles.
                IdClase = Convert.ToInt32(Request.QueryString["cdclase"]);
                cdhorarioClase = Convert.ToInt32(Request.QueryString["cdhorario_clase"]);
                fechaClase = Request.QueryString["cdfecha_clase"];
                nombreClase = Request.QueryString["claseNombre"];

                if (String.IsNullOrEmpty(fechaClase))
                    throw new Exception("El parámetro de fecha clase está vacío");

                if (IdClase == 0 || cdhorarioClase == 0)
                    throw new Exception("El parámtero de clase está vacío");

                // The employee session supplies cdgimnasio, the gym passed to every business
                // object below.
                objSesion = (ObjSession)Session["Empleado"];

                // Data is loaded only on the first request; postbacks do not reload the grid or
                // refill the static fields.
                if (!IsPostBack)
                {
                    // When claseNombre is absent, the name is read from the class record found by
                    // IdClase.
                    if (String.IsNullOrEmpty(nombreClase))
                    {
                        ClasesBll objClaseBll = new ClasesBll(objSesion.cdgimnasio);
                        nombreClase = objClaseBll.GetClaseById(IdClase).nombre;
                    }

                    panelEstadosCliente.Visible = true;
                    //Obtener lista de estados de cliente
                    ClientesBll clienteBll = new ClientesBll(objSesion.cdgimnasio);
                    // This must be filled before CargarGrid, because binding raises the row event
                    // that reads this list.
                    listEstadosCliente = clienteBll.consultarClientesPotenciales(objSesion.cdgimnasio);

                    // The name comes from the query string or the database and the date from the
                    // query string, so both are HTML-encoded before display.
                    lbl_NombreClase.Text = HttpUtility.HtmlEncode(nombreClase);
                    lbl_FechaClase.Text = HttpUtility.HtmlEncode(fechaClase);

                    // The order matters: CargarAsistencia fills dtReservas with every reservation,
                    // filtrarAsistencia keeps those at this date and start time, and CargarGrid
                    // binds them or throws if none remain.
                    CargarGrid(filtrarAsistencia(CargarAsistencia(IdClase, objSesion.cdgimnasio, cdhorarioClase), fechaClase, cdhorarioClase));


                }
            }
            catch (Exception ex)
            {
                // Any exception above, including the validation messages thrown in this method, is
                // shown through Mostrar_Mensaje with the type 2 used throughout the page.
                lblMensaje.Text = function.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        /// <summary>
        /// Colors a whole data row by its estado column: 1, 2, 3 and 4 each get their own
        /// background, and any other value leaves the row unchanged. Header and footer rows are
        /// skipped.
        /// </summary>
        protected void grd_EstadosCliente_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                switch (Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "estado")))
                {
                    case 1:
                        e.Row.BackColor = Color.FromName("#00FF00");
                        break;
                    case 2:
                        e.Row.BackColor = Color.FromName("#FFCC99");
                        break;
                    case 3:
                        e.Row.BackColor = Color.FromName("#E64D4D");
                        break;
                    case 4:
                        e.Row.BackColor = Color.White;
                        break;
                    default:
                        break;
                }
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Styles the first five cells of each data row by the client's standing. If the cedula in
        /// cell 0 belongs to a potential client, the cells turn grey. Otherwise the first
        /// reservation with that cedula on the session date decides between green, orange and red,
        /// and if none matches the cells keep their default style. Errors are written to lblMensaje
        /// so binding continues.
        /// </summary>
        protected void grd_EstadosCliente_RowDataBound1(object sender, GridViewRowEventArgs e)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                objSesion = (ObjSession)Session["Empleado"];


                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Cell 0 must hold the client's identification, and the styling below assumes
                    // the row has at least five cells.
                    String cedula = e.Row.Cells[0].Text;
                    Boolean encontrado = false;

                    //Verificar si el cliente pertenece a Clientes potenciales
                    if (listEstadosCliente.Count != 0)
                    {
                        for (int i = 0; i < listEstadosCliente.Count; i++)
                        {
                            // The comparison with cli_identifi is exact and case-sensitive, and
                            // the first match ends the search.
                            if (cedula.Equals(listEstadosCliente[i].cli_identifi))
                            {
                                e.Row.Cells[0].ForeColor = Color.Black;
                                e.Row.Cells[0].Attributes["style"] = "background-color: rgba(0,0,0,0.1)";
                                e.Row.Cells[1].ForeColor = Color.Black;
                                e.Row.Cells[1].Attributes["style"] = "background-color: rgba(0,0,0,0.1)";
                                e.Row.Cells[2].ForeColor = Color.Black;
                                e.Row.Cells[2].Attributes["style"] = "background-color: rgba(0,0,0,0.1)";
                                e.Row.Cells[3].ForeColor = Color.Black;
                                e.Row.Cells[3].Attributes["style"] = "background-color: rgba(0,0,0,0.1)";
                                e.Row.Cells[4].ForeColor = Color.Black;
                                e.Row.Cells[4].Attributes["style"] = "background-color: rgba(0,0,0,0.1)";
                                encontrado = true;
                                break;
                            }
                        }
                    }
                    //Verificar si el cliente está o no vigente
                    if (!encontrado)
                    {

                        foreach (DataRow row in dtReservas.Rows)
                        {
                            if (cedula == row["cli_identifi"].ToString())
                            {
                                DateTime fechaClaseTemporal = Convert.ToDateTime(row["fecha_clase"].ToString());

                                // Only a reservation on the session's date counts. Every branch
                                // below breaks the loop, so the first matching reservation alone
                                // sets the color.
                                if (fechaClaseTemporal.Date == Convert.ToDateTime(fechaClase).Date)
                                {

                                    DateTime fechaVigenciaPlan = Convert.ToDateTime(row["fecha_vigencia_plan"].ToString());
                                    // An empty dias_gracia becomes 0, which sends any expired plan
                                    // straight to red.
                                    int diasGracia = Convert.ToInt32(((row["dias_gracia"].ToString() == "") ? "0" : row["dias_gracia"].ToString()));


                                    // Example: the plan is valid until day 10 with 3 grace days. A
                                    // class on day 10 or earlier is green, day 11 to 13 is orange
                                    // (10 + 3 = 13 is still inside), and day 14 or later is red.
                                    if (fechaClaseTemporal.Date > fechaVigenciaPlan.Date)
                                    {
                                        if (diasGracia > 0)
                                        {
                                            if (fechaClaseTemporal.Date >= fechaVigenciaPlan.Date && fechaClaseTemporal.Date <= fechaVigenciaPlan.AddDays(diasGracia).Date)
                                            {
                                                e.Row.Cells[0].ForeColor = Color.Black;
                                                e.Row.Cells[0].Attributes["style"] = "background-color: rgba(250,187,86,1)";
                                                e.Row.Cells[1].ForeColor = Color.Black;
                                                e.Row.Cells[1].Attributes["style"] = "background-color: rgba(250,187,86,1)";
                                                e.Row.Cells[2].ForeColor = Color.Black;
                                                e.Row.Cells[2].Attributes["style"] = "background-color: rgba(250,187,86,1)";
                                                e.Row.Cells[3].ForeColor = Color.Black;
                                                e.Row.Cells[3].Attributes["style"] = "background-color: rgba(250,187,86,1)";
                                                e.Row.Cells[4].ForeColor = Color.Black;
                                                e.Row.Cells[4].Attributes["style"] = "background-color: rgba(250,187,86,1)";
                                                break;
                                            }
                                            else
                                            {
                                                e.Row.Cells[0].ForeColor = Color.Black;
                                                e.Row.Cells[0].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                                e.Row.Cells[1].ForeColor = Color.Black;
                                                e.Row.Cells[1].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                                e.Row.Cells[2].ForeColor = Color.Black;
                                                e.Row.Cells[2].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                                e.Row.Cells[3].ForeColor = Color.Black;
                                                e.Row.Cells[3].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                                e.Row.Cells[4].ForeColor = Color.Black;
                                                e.Row.Cells[4].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            e.Row.Cells[0].ForeColor = Color.Black;
                                            e.Row.Cells[0].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                            e.Row.Cells[1].ForeColor = Color.Black;
                                            e.Row.Cells[1].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                            e.Row.Cells[2].ForeColor = Color.Black;
                                            e.Row.Cells[2].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                            e.Row.Cells[3].ForeColor = Color.Black;
                                            e.Row.Cells[3].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                            e.Row.Cells[4].ForeColor = Color.Black;
                                            e.Row.Cells[4].Attributes["style"] = "background-color: rgba(255,0,0,1)";
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        // The class date is on or before the plan end date, so the
                                        // plan is still valid.
                                        e.Row.Cells[0].ForeColor = Color.Black;
                                        e.Row.Cells[0].Attributes["style"] = "background-color: rgba(40,177,38,1)";
                                        e.Row.Cells[1].ForeColor = Color.Black;
                                        e.Row.Cells[1].Attributes["style"] = "background-color: rgba(40,177,38,1)";
                                        e.Row.Cells[2].ForeColor = Color.Black;
                                        e.Row.Cells[2].Attributes["style"] = "background-color: rgba(40,177,38,1)";
                                        e.Row.Cells[3].ForeColor = Color.Black;
                                        e.Row.Cells[3].Attributes["style"] = "background-color: rgba(40,177,38,1)";
                                        e.Row.Cells[4].ForeColor = Color.Black;
                                        e.Row.Cells[4].Attributes["style"] = "background-color: rgba(40,177,38,1)";
                                        break;
                                    }
                                }
                            }
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                Funciones oFunciones = new Funciones();
                lblMensaje.Text = oFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        #endregion eventos

        #region METODOS

        #region LOGICA DE NEGOCIO
        /// <summary>
        /// Busca la asistencia a las clases de acuerdo al gimnasio y clase seleccionada
        /// </summary>
        /// <param name="cdclase">Id de la clase</param>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="cdHorario">Id del horario</param>
        /// <returns>DataTable con las reservas de la clase seleccionada por la fecha y hora</returns>
        private DataTable CargarAsistencia(int cdclase, int cdgimnasio, int cdHorario)
        {
            // A zero schedule id is not checked here, but Page_Load already rejects it before
            // calling.
            if (cdgimnasio == 0)
                throw new Exception("El parametro del gimnasio está vacío");

            if (cdclase == 0)
                throw new Exception("El paramtero de clase está vacío");

            ReservasBll objReservasBll = new ReservasBll(cdgimnasio);
            gim_reservas objReservas = new gim_reservas();


            // The result is also kept unfiltered in dtReservas, so row coloring can see every date
            // of the schedule while the grid shows only one session.
            dtReservas = objReservasBll.GetReservasHorario(cdgimnasio, cdclase, cdHorario);

            return dtReservas;
        }

        /// <summary>
        /// Filtra la asistencia de acuerdo a la fecha y hora seleccionada del combo
        /// </summary>
        /// <param name="asistencia"></param>
        /// <param name="fecha"></param>
        /// <param name="cdhorario_clase"></param>
        /// <returns></returns>
        private DataTable filtrarAsistencia(DataTable asistencia, string fecha, int cdhorario_clase)
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)Session["Empleado"];

            // A null table means the lookup returned nothing. An empty table passes this check and
            // is rejected later by CargarGrid.
            if (asistencia == null)
                throw new Exception("La clase no tiene asistencia");

            if (String.IsNullOrEmpty(fecha))
                throw new Exception("No existe una fecha para filtrar la asistencia");

            if (cdhorario_clase == 0)
                throw new Exception("No existe una hora para filtrar la asistencia");

            // The session start is the date part of fecha plus the time of day of the schedule
            // record found by the page's cdhorarioClase; a schedule at 18:30 gives that date at
            // 18:30:00.
            HorariosClaseBll horarioBll = new HorariosClaseBll(objSesion.cdgimnasio);
            TimeSpan horarioClase = horarioBll.GetById(cdhorarioClase).hora.TimeOfDay;
            DateTime sesion = Convert.ToDateTime(fecha).Date + horarioClase;


            // se asigna la estructura de la lista
            DataTable lstReturn = new DataTable();

            // Clone copies only the columns, so the rows of the session's date and hour are
            // imported one by one.
            lstReturn = asistencia.Clone();

            foreach (DataRow dr in asistencia.Rows)
            {
                // The comparison uses the full date and time, so a row whose fecha_clase differs
                // from the computed start by even one second is left out.
                if (Convert.ToDateTime(dr["fecha_clase"]) == sesion)
                    lstReturn.ImportRow(dr);
            }

            return lstReturn;
        }


        #endregion

        #region PRESENTACIÓN

        private void CargarGrid(DataTable dt)
        {
            // An empty result hides the panel and throws, so Page_Load's catch shows the message
            // instead of an empty grid.
            if (dt.Rows.Count == 0)
            {
                this.panelEstadosCliente.Visible = false;
                throw new Exception("No existen reservas para esta clase");
            }

            grd_EstadosCliente.DataSource = dt;
            grd_EstadosCliente.DataBind();
        }
        #endregion

        #endregion

    }
}
