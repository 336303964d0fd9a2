/*
 * Backs an employee reservations page. On each request with a valid session it copies the
 * employee's gym id into a session-backed static property. On the first load it builds an HTML
 * `<option>` list of that gym's branches. Private helpers match reservations to a class date and
 * build a seat-grid `HtmlTable`. `EnvioCorreoReserva` fills a "Reserva Clase" mail template with
 * booking details and sends it to the client.
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        /// <summary>
        /// Backing field for `cdplusu`; it starts at 0 on each new page instance.
        /// </summary>
        private int icdplusu = 0;
        /// <summary>
        /// The property is static, but its value is stored under the "Staticcdgimnasio" key of the
        /// current `HttpContext` session, so each session keeps its own gym id. A missing key reads
        /// as 0. A value whose text is not an integer makes `int.Parse` throw `FormatException`.
        /// </summary>
        private static int Staticcdgimnasio { get { return int.Parse((System.Web.HttpContext.Current.Session["Staticcdgimnasio"] ?? 0).ToString()); } set { System.Web.HttpContext.Current.Session["Staticcdgimnasio"] = value; } }
        public int cdplusu { get { return icdplusu; } set { icdplusu = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {


            // Without a valid session the rest of `Page_Load` is skipped, so neither the gym id
            // nor the branch list is set.
            if (!RegistrarSesion.ValidarSiHaySesion())
            {
                return;
            }

            ObjSession sesEmpleado = new ObjSession();
            // The cast yields null when "Empleado" is absent from the session, and the next
            // statement would then throw `NullReferenceException`.
            sesEmpleado = (ObjSession)Session["Empleado"];

            // This runs on every request, postbacks included, so the stored gym id follows the
            // logged-in employee before any branch lookup.
            Staticcdgimnasio = sesEmpleado.cdgimnasio;

            // The branch list is built only on the first GET; postbacks leave `ListSucursal` as
            // this code does not rebuild it.
            if (!IsPostBack)
            {
                SucursalesBll vsucur = new SucursalesBll(Staticcdgimnasio);
                List<gim_sucursales> ObjSucursal = new List<gim_sucursales>();
                ObjSucursal = vsucur.listaSucursalesByGym(Staticcdgimnasio);
                // The "SELECCIONE" placeholder comes first and is preselected. With two branches
                // the markup holds three options.
                ListSucursal = "<option value='SELECCIONE' selected='selected'>SELECCIONE</option>";
                foreach (var item in ObjSucursal)
                {
                    // The option value is the branch's suc_intpkIdentificacion.
                    ListSucursal += "<option value='" + item.suc_intpkIdentificacion + "'>" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
                }
            }
        }

        /// <summary>
        /// Loads the reservation list for the session gym and keeps entries whose `fecha_clase`
        /// equals `fechaClase` exactly and whose `ubi_reserva` is not the string "0". `DateTime`
        /// equality includes time of day, so a class at 10:00 does not match a midnight date.
        /// </summary>
        private void RenderizarReservas(DateTime fechaClase)
        {

            ObjSession sesEmpleado = new ObjSession();
            sesEmpleado = (ObjSession)Session["Empleado"];

            List<gim_reservas> listareservas = new List<gim_reservas>();
            ReservasBll reservabll = new ReservasBll();
            listareservas = reservabll.GetListaReservas(sesEmpleado.cdgimnasio);


            if (listareservas.Count > 0)
            {
                foreach (var item in listareservas)
                {
                    if (fechaClase == item.fecha_clase)
                    {
                        if (item.ubi_reserva != "0")
                        {
                            Panel myposicion = new Panel();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a table with a title row, then an instructor-icon row, then `Filas` × `Columnas`
        /// numbered seat cells. For `Filas`=2 and `Columnas`=3, the seat labels run lbl1..lbl6: row
        /// one holds 1–3 and row two holds 4–6.
        /// </summary>
        private void RenderizarUbicaciones(int Filas, int Columnas)
        {
            // `i2` is still 0 when the instructor panel takes its id, and then counts seats across
            // all rows.
            int i2 = 0;
            HtmlTable Tabla_controles = new HtmlTable();
            Tabla_controles.CellSpacing = 0;
            Tabla_controles.CellPadding = 0;
            Tabla_controles.Style.Add("overflow-y", "scroll");
            Tabla_controles.Style.Add("border", "0px solid rgba(0,0,0,0.2)");
            Tabla_controles.Attributes.Add("class", "posiciones");
            Tabla_controles.Style.Add("text-align", "center");
            Tabla_controles.Style.Add("width", "20%");
            //--- Fila para el encabezado -----------------
            HtmlTableRow FilaEncbezado = new HtmlTableRow();
            FilaEncbezado.Style.Add("border", "1px solid black");
            //--- Titulo -------------------------------
            HtmlTableCell Celda1 = new HtmlTableCell();
            Celda1.Align = "Center";
            // Spanning `Columnas` makes the title cell as wide as one full seat row.
            Celda1.ColSpan = Columnas;

            Celda1.Style.Add("text-align", "center");
            //Agregar título
            Label lbl = new Label();
            lbl.Text = "Puesto de Ubicación N°";

            lbl.ID = "lblUbicacion";
            lbl.Attributes.Add("class", "lblUbicacion");


            Label lblDes = new Label();
            lblDes.ID = "lblUbicacionDes";
            lblDes.Attributes.Add("class", "lblUbicacion2");
            lblDes.Attributes.Add("runat", "server");
            Celda1.Controls.Add(lbl);
            Celda1.Controls.Add(lblDes);
            FilaEncbezado.Cells.Add(Celda1);
            //----------------------------

            Tabla_controles.Rows.Add(FilaEncbezado);

            //--- Fila del Encbezado -----------------------------
            HtmlTableRow FilaEncbezado2 = new HtmlTableRow();
            FilaEncbezado2.Style.Add("border", "1px solid black");
            //--- Titulo -------------------------------
            HtmlTableCell Celda3 = new HtmlTableCell();
            Celda3.Align = "Center";
            Celda3.ColSpan = Columnas;
            Celda3.Style.Add("text-align", "center");
            Celda3.Attributes.Add("title", "Profesor");

            Panel panelccontroles = new Panel();
            // The id becomes "btn0" because seat numbering has not started yet.
            panelccontroles.ID = "btn" + i2.ToString();
            panelccontroles.BackImageUrl = "~/images/Iconos/MenBlue.png";
            panelccontroles.Style.Add("background-repeat", "no-repeat");
            panelccontroles.Style.Add("background-position", "center");
            panelccontroles.Style.Add("cursor", "pointer");
            panelccontroles.Height = 56;
            panelccontroles.Width = 56;

            Celda3.Controls.Add(panelccontroles);

            FilaEncbezado2.Cells.Add(Celda3);
            //----------------------------


            Tabla_controles.Rows.Add(FilaEncbezado2);
            //--- Fila para las Ubicaciones -----------------
            for (int i = 1; i <= Filas; i++)
            {

                HtmlTableRow Fila = new HtmlTableRow();

                for (int j = 1; j <= Columnas; j++)
                {
                    HtmlTableCell Celda = new HtmlTableCell();
                    // The counter is incremented before use, so the first seat is 1 and not 0.
                    i2 = i2 + 1;

                    //--- Titulo de la Ubicación -------------------------------
                    Celda.Align = "Left";

                    Celda.Style.Add("text-align", "center");
                    // Every seat cell starts with the "free" tooltip; nothing here marks a seat as
                    // taken.
                    Celda.Attributes.Add("title", "Ubicación libre");
                    Celda.Style.Add("width", "30px");
                    Celda.Style.Add("height", "30px");


                    Label lb = new Label();
                    lb.ID = "lbl" + i2.ToString();
                    lb.Text = i2.ToString();
                    lb.ForeColor = System.Drawing.ColorTranslator.FromHtml("White");
                    Celda.Controls.Add(lb);


                    Fila.Cells.Add(Celda);
                }
                Tabla_controles.Rows.Add(Fila);

            }
        }

        /// <summary>
        /// Returns true only when there is an employee session, the client is found, the "Reserva
        /// Clase" template is active and the send call returns. Any exception inside yields false.
        /// </summary>
        protected bool EnvioCorreoReserva(string IdentificacionUsuario, int cdgimnasio, gim_reservas reserva, string clase, DateTime fecha, string hora, string horaf, string profesor, string sede)
        {
            bool enviocorreo = false;
            try
            {

                ObjSession sesEmpleado = new ObjSession();
                sesEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];

                // Without an employee session no lookup or mail happens.
                if (sesEmpleado == null)
                {
                    return false;
                }

                gim_clientes clientes = new gim_clientes();
                ClientesBll vClientesbll = new ClientesBll(sesEmpleado.cdgimnasio);
                // The client is matched by identification and the `cdgimnasio` argument, while the
                // BLL is built with the session gym.
                clientes = vClientesbll.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);

                if (clientes != null)
                {
                    EnvioMail EnvM = new EnvioMail();
                    FormatoCorreoBll formatobll = new FormatoCorreoBll();
                    var status = formatobll.GetCuerpoFormatoActivo("Reserva Clase", cdgimnasio);

                    // An inactive template means no mail is sent and false is returned.
                    if (status== true)
                    {

                        // The body is fetched with the client's own `cdgimnasio`, not the
                        // argument.
                        string formato = formatobll.GetCuerpoFormato("Reserva Clase", clientes.cdgimnasio);

                        if (formato != null)
                        {
                            // The three name parts are joined with single spaces. A blank second
                            // surname leaves a trailing space that only the lower- and upper-case
                            // replacements trim.
                            string cliente = clientes.cli_nombres + " " + clientes.cli_primer_apellido + " " + clientes.cli_segundo_apellido;


                            // Each placeholder is replaced in three spellings: as written, all
                            // lowercase and all uppercase. A mixed spelling such as
                            // "##Nombrecliente##" stays in the text.
                            formato = formato.Replace("##NombreCliente##", cliente).Replace("##NombreCliente##".ToLower(), cliente.Trim()).Replace("##NombreCliente##".ToUpper(), cliente.Trim());
                            formato = formato.Replace("##NombreClase##", clase.Trim()).Replace("##NombreClase##".ToLower(), clase.Trim()).Replace("##NombreClase##".ToUpper(), clase.Trim());

                            // `ToShortDateString` uses the current culture, so the date format
                            // follows the server culture.
                            formato = formato.Replace("##FechaClase##", fecha.ToShortDateString().Trim()).Replace("##FechaClase##".ToLower(), fecha.ToShortDateString().Trim()).Replace("##FechaClase##".ToUpper(), fecha.ToShortDateString().Trim());
                            formato = formato.Replace("##HoraInicio##", hora.Trim()).Replace("##HoraInicio##".ToLower(), hora.Trim()).Replace("##HoraInicio##".ToUpper(), hora.Trim());

                            formato = formato.Replace("##HoraFin##", horaf.Trim()).Replace("##HoraFin##".ToLower(), horaf.Trim()).Replace("##HoraFin##".ToUpper(), horaf.Trim());
                            formato = formato.Replace("##Instructor##", profesor.Trim()).Replace("##Instructor##".ToLower(), profesor.Trim()).Replace("##Instructor##".ToUpper(), profesor.Trim());
                            formato = formato.Replace("##Sede##", sede.Trim()).Replace("##Sede##".ToLower(), sede.Trim()).Replace("##Sede##".ToUpper(), sede.Trim());
                        }
                        else
                        {
                            // This fallback body is used when no template text exists. It lists
                            // class, date, times and branch, but not the instructor.
                            formato = "Cordial saludo, <br/> <br/> Ha realizado una reserva para la clase: <b>" + clase + "</b><br/> " +
                                                                "<b>Fecha: </b> " + fecha.ToShortDateString() + "<br/> " +
                                                                "<b>Hora inicio:</b> " + hora + "<br/> " +
                                                                "<b>Hora Fin:</b> " + horaf + "<br/>  " +
                                                                "<b>Sede:</b> " + sede +
                                                                "<br/> Por favor no responder este email, es informativo.";
                        }

                        // The subject is prefixed with the gym name from the session, and the mail
                        // goes to the client's `cli_mail`.
                        EnvM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, clientes.cli_mail, sesEmpleado.NombreGimnasio + " - ¡Confirmación de reserva!", formato);
                        // The flag is set only after the send call returns without throwing.
                        enviocorreo = true;

                    }
                }


                return enviocorreo;

            }
            catch
            {
                // Any exception from lookup, formatting or sending is swallowed and reported as
                // false.
                return false;
            }
        }


    }
}
