/*
 * Employee-side booking page that draws a seat map in Panel1, greys out seats already booked for a
 * class date, and emails booking confirmations to clients. On the first request of a valid
 * session, Page_Load copies the gym code from the "Empleado" session object into session state and
 * seeds the class and instructor dropdowns before calling llenarDDL. RenderizarUbicaciones creates
 * the table of numbered seats, and RenderizarReservas then looks for panels in it by ID, so it
 * depends on that table being built earlier in the same request. EnvioCorreoReserva fills a
 * per-gym email template or falls back to a fixed HTML body.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected DropDownList txtSucursales;
        protected DropDownList ddl_Clases;
        protected DropDownList ddl_Profesores;
        protected HiddenField hfPosicion;
        protected HiddenField hidden_cdclase;
        protected HiddenField hidden_cdhorario_clase;
        protected DropDownList DropDownList_PlanActual;
        protected DropDownList DropDownList_Intensidad;
        protected Panel Panel1;
        protected CheckBox chkReservaMasiva;

        /// <summary>
        /// Although declared static, the value lives in the current user's Session, so each session
        /// keeps its own gym code. A missing key reads as 0, and a stored value that is not an
        /// integer string makes Int32.Parse throw.
        /// </summary>
        private static int Staticcdgimnasio
        {
            get
            {
                return Int32.Parse((System.Web.HttpContext.Current.Session["Staticcdgimnasio"] ?? 0).ToString());
            }
            set
            {
                System.Web.HttpContext.Current.Session["Staticcdgimnasio"] = value;
            }
        }

        private int icdplusu;
        public int cdplusu
        {
            get { return icdplusu; }
            set { icdplusu = value; }
        }


        protected void Page_PreInit(object sender, EventArgs e)
        {
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Only with an employee session present is the gym code refreshed and, on the first
            // request, the dropdowns prepared.
            if (!RegistrarSesion.ValidarSiHaySesion())
            {

            }
            else {
                ObjSession ObjSes = new ObjSession();
                // The object stored under "Empleado" replaces the freshly constructed instance and
                // supplies cdgimnasio.
                ObjSes = (ObjSession)Session["Empleado"];
                Staticcdgimnasio = ObjSes.cdgimnasio;
                // Placeholders are inserted only on the first request, because on postbacks the
                // list items are kept and would otherwise stack duplicate placeholders.
                if (!IsPostBack)
                {
                    // The class placeholder uses the text "SELECCIONE" as its value, while the
                    // instructor placeholder uses "0", so "nothing chosen" is tested differently
                    // per list.
                    ddl_Clases.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
                    ddl_Profesores.Items.Insert(0, new ListItem("SELECCIONE", "0"));

                    // Runs after the inserts, so whatever it adds lands below the index-0
                    // placeholders.
                    llenarDDL();                    
                }
            }
        }

        /// <summary>
        /// Loads every reservation of the session's gym and compares full DateTime values, so a
        /// stored fecha_clase with a time part of 18:00 does not match a fechaClase at midnight of
        /// the same day.
        /// </summary>
        private void RenderizarReservas(DateTime fechaClase)
        {
            ObjSession Os = new ObjSession();
            Os = (ObjSession)Session["Empleado"];
            List<gim_reservas> ListaReservas = new List<gim_reservas>();
            ReservasBll ServicioReservas = new ReservasBll();

            ListaReservas = ServicioReservas.GetListaReservas(Os.cdgimnasio);

            if (ListaReservas.Count > 0)
            {
                foreach (var itemReservas in ListaReservas)
                {
                    if (fechaClase == itemReservas.fecha_clase)
                    {
                        // Place "0" is skipped, which keeps the instructor panel (ID "btn0") from
                        // ever being marked as reserved.
                        if (itemReservas.ubi_reserva!="0")
                        {
                            Panel btn;
                            // Looks for a control "btn" + ubi_reserva inside Panel1, so
                            // RenderizarUbicaciones must run first in the same request; places
                            // without such a control are skipped.
                            btn = Panel1.FindControl("btn" + itemReservas.ubi_reserva.ToString()) as Panel;
                            if (btn == null)
                                continue;
                            // Each matched place gets a tooltip, a disabled attribute, a red icon
                            // and Enabled = false, so it renders as taken.
                            btn.Attributes.Add("title", "Ubicacion reservada");
                            btn.Attributes.Add("disabled", "disabled");
                            btn.Attributes.Add("onclick", null);
                            btn.BackImageUrl = "~/images/Iconos/MenRed.png";          
													btn.Enabled = false;
                        }                 
                    }
                }

            }
        }

        /// <summary>
        /// Builds one table with a header row, an instructor row and Filas × Columnas seat cells
        /// numbered row by row. With Filas = 2 and Columnas = 3, the first row holds lbl1–lbl3 and
        /// the second lbl4–lbl6. Zero or negative dimensions produce only the two top rows.
        /// </summary>
        private void RenderizarUbicaciones(int Filas, int Columnas)
        {
            // Shared counter: 0 names the instructor panel, then it is incremented before each
            // seat so seat numbers start at 1.
            int i= 0;

            HtmlTable t = new HtmlTable();
            t.CellSpacing = 0;
            t.CellPadding = 0;
            
            t.Style.Add("overflow-y", "scroll");
            t.Style.Add("border", "0px solid rgba(0,0,0,0.2)");
            t.Attributes.Add("class", "posiciones");
            t.Style.Add("text-align", "center");
            t.Style.Add("width", "20%");

            //--------------NºUBICACIÓN----------------
            HtmlTableRow r1 = new HtmlTableRow();
            r1.Style.Add("border", "1px solid black");

            HtmlTableCell c1 = new HtmlTableCell();
            c1.Align = "Center";
            // Spanning all columns keeps the header centred over the whole seat grid.
            c1.ColSpan = Columnas;
            c1.Style.Add("text-align", "center");

            Label lblUbicacion = new Label();
            lblUbicacion.Text = @"Puesto de Ubicación N°";
            lblUbicacion.ID = "lblUbicacion";
            lblUbicacion.Attributes.Add("class", "lblUbicacion");

            Label lblUbicacionDes = new Label();
            lblUbicacionDes.ID = "lblUbicacionDes";
            lblUbicacionDes.Attributes.Add("class", "lblUbicacion2");
            lblUbicacionDes.Attributes.Add("runat", "server");

            c1.Controls.Add(lblUbicacion);
            c1.Controls.Add(lblUbicacionDes);

            r1.Cells.Add(c1);
            t.Rows.Add(r1);

            //-----------PANEL PROFESOR-----------
            HtmlTableRow r2 = new HtmlTableRow();
            r2.Style.Add("border", "1px solid black");

            HtmlTableCell c2 = new HtmlTableCell();
            c2.Align = "Center";
            // The instructor cell also spans every column so the single panel sits centred above
            // the seats.
            c2.ColSpan = Columnas;
            c2.Style.Add("text-align", "center");
            c2.Attributes.Add("title", "Profesor");

            Panel profesor = new Panel();
            profesor.ID = "btn" + i.ToString();
            profesor.BackImageUrl = @"~/images/Iconos/MenBlue.png";
            profesor.Style.Add("background-repeat", "no-repeat");
            profesor.Style.Add("background-position", "center");
            profesor.Style.Add("cursor", "pointer");
            profesor.Height = 56;
            profesor.Width = 56;

            c2.Controls.Add(profesor);

            r2.Cells.Add(c2);

            t.Rows.Add(r2);


            // Both loops are 1-based and inclusive, so exactly Filas rows of Columnas cells are
            // created.
            for (int filas = 1; filas <= Filas; filas++)
            {
                HtmlTableRow r = new HtmlTableRow();

                for (int columnas = 1; columnas <= Columnas; columnas++)
                {
                    HtmlTableCell c = new HtmlTableCell();
                    // Incrementing before naming keeps the seat label IDs and texts unique and
                    // continuous across rows.
                    i++;
                    c.Align = "Left";
                    c.Style.Add("text-align", "center");
                    c.Attributes.Add("title", "Ubicación libre");

                    c.Style.Add("width", "30px");
                    c.Style.Add("height", "30px");

                    Label lbl = new Label();
                    lbl.ID = "lbl" + i.ToString();
                    lbl.Text = i.ToString();
                    lbl.ForeColor = System.Drawing.ColorTranslator.FromHtml("White");

                    c.Controls.Add(lbl);

                    r.Cells.Add(c);
                }
                t.Rows.Add(r);
            }

            // Dynamically added controls are not recreated by ASP.NET on postback, so this method
            // must run on each request before any FindControl lookup on Panel1.
            Panel1.Controls.Add(t);

        }

        /// <summary>
        /// Returns true only when the employee session exists, the client is found, the "Reserva
        /// Clase" template is active and the send call returns without throwing. Every other path,
        /// including any exception, yields false.
        /// </summary>
        protected Boolean EnvioCorreoReserva(string IdentificacionUsuario, int cdgimnasio, gim_reservas reserva, string clase, DateTime fecha, string hora, string horaf, string profesor, string sede)
        {
            Boolean envioCorreo = false;

            try
            {
                ObjSession Os = new ObjSession();
                Os = (ObjSession)HttpContext.Current.Session["Empleado"];

                // Without an employee session, nothing is looked up or sent.
                if (Os == null)
                    return false;

                gim_clientes Cliente = new gim_clientes();
                ClientesBll Sr = new ClientesBll(Os.cdgimnasio);

                // The client is searched by identification within the cdgimnasio argument, not the
                // session's gym.
                Cliente = Sr.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);

                if (Cliente != null)
                {
                    EnvioMail mail = new EnvioMail();
                    FormatoCorreoBll Frmt = new FormatoCorreoBll();

                    // The active flag is checked for the cdgimnasio argument, while the template
                    // body below is fetched for the client's own gym.
                    bool Activo = Frmt.GetCuerpoFormatoActivo("Reserva Clase", cdgimnasio);

                    if (Activo)
                    {
                        string formato = Frmt.GetCuerpoFormato("Reserva Clase", Cliente.cdgimnasio);

                        if (formato != null)
                        {
                            string nombre = Cliente.cli_nombres + " " + Cliente.cli_primer_apellido + " " + Cliente.cli_segundo_apellido;

                            // Each placeholder is replaced as written, then in all-lower and
                            // all-upper case, so "##nombrecliente##" and "##NOMBRECLIENTE##" also
                            // match; mixed casings such as "##Nombrecliente##" stay untouched.
                            formato = formato.Replace("##NombreCliente##", (nombre)).Replace("##NombreCliente##".ToLower(), (nombre).Trim()).Replace("##NombreCliente##".ToUpper(), (nombre).Trim());
                            formato = formato.Replace("##NombreClase##", clase.Trim()).Replace("##NombreClase##".ToLower(), clase.Trim()).Replace("##NombreClase##".ToUpper(), clase.Trim());
                            // ToShortDateString follows the current thread culture, so the date
                            // format in the email depends on server settings.
                            formato = formato.Replace("##FechaClase##", fecha.ToShortDateString().Trim()).Replace("##FechaClase##".ToLower(), fecha.ToShortDateString().Trim()).Replace("##FechaClase##".ToUpper(), fecha.ToShortDateString().Trim());
                            formato = formato.Replace("##HoraInicio##", hora.Trim()).Replace("##HoraInicio##".ToLower(), hora.Trim()).Replace("##HoraInicio##".ToUpper(), hora.Trim());
                            formato = formato.Replace("##HoraFin##", horaf.Trim()).Replace("##HoraFin##".ToLower(), horaf.Trim()).Replace("##HoraFin##".ToUpper(), horaf.Trim());
                            formato = formato.Replace("##Instructor##", profesor.Trim()).Replace("##Instructor##".ToLower(), profesor.Trim()).Replace("##Instructor##".ToUpper(), profesor.Trim());
                            formato = formato.Replace("##Sede##", sede.Trim()).Replace("##Sede##".ToLower(), sede.Trim()).Replace("##Sede##".ToUpper(), sede.Trim());
                        }
                        else
                        {
                            // Fallback body used when the active template has no content; it lists
                            // class, date, start and end time and site, but not the instructor.
                            formato = "Cordial saludo, <br/> <br/> Ha realizado una reserva para la clase: <b>" + clase + "</b><br/> <b>Fecha: </b> " + fecha.ToShortDateString() + "<br/> <b>Hora inicio:</b> "
                                + hora + "<br/> <b>Hora Fin:</b> " + horaf + "<br/>  <b>Sede:</b> " + sede + "<br/> Por favor no responder este email, es informativo.";
                        }

                        // The subject combines the gym name from the employee session with a fixed
                        // confirmation text.
                        mail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, Cliente.cli_mail, Os.NombreGimnasio + " - ¡Confirmación de reserva!", formato);
                        envioCorreo = true;
                    }
                    else
                        envioCorreo = false;
                }
                return envioCorreo;
            }
            catch
            {
                // Any failure in lookup, templating or sending is swallowed and reported only as
                // false.
                return false;
            }
        }
    }
}
