/*
 * Serves the client's group-class booking page. On load it turns the gym's active branches into
 * HTML option markup held in ListSucursal. Client script then calls the page methods: CargarClases
 * for a branch's classes sorted by name, GetEvens for upcoming calendar events of a class and
 * month, and date for the server date. Every path reads the client from Session["Cliente"]; a
 * postback path on txtSucursales also fills ddl_Clases.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using NorriVo.Core;
using Solnotra.NorriVo.AppCode;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Services;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;


namespace Solnotra.NorriVo.Cliente.ClasesGrupales
{
    public partial class Cliente_Mis_Reservas_Reservar : System.Web.UI.Page
    {
        #region definiciones de variables
        #endregion
        /// <summary>
        /// Public so the page can emit them; ListSucursal receives the branch option markup built
        /// in Page_Load.
        /// </summary>
        public String ListClases = "";
        public String ListSucursal = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    // Without a session the client goes to the login page, and the incoming id
                    // query value is carried along.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Cliente"];
                                
                SucursalesBll sucbll = new SucursalesBll(session.cdgimnasio);
                List<gim_sucursales> listasuc = new List<gim_sucursales>();
                 

                listasuc = sucbll.listaSucursalesByGymAct(session.cdgimnasio);

                // Value 0 is the "nothing chosen" entry that the client-side script is expected to
                // treat as no branch. The branch names are HTML-encoded before being concatenated
                // into the option markup.
                ListSucursal = "<option value='0' selected='selected'>Seleccione</option>";

                foreach (gim_sucursales g in listasuc)
                {
                    ListSucursal = ListSucursal + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(g.suc_intpkIdentificacion)) + "'>" + HttpUtility.HtmlEncode(g.suc_strNombre) + "</option>";
                }
            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Returns the branch's classes as description/value pairs sorted by name, e.g. "Yoga" and
        /// "Box" come back as "Box", "Yoga". A missing session throws with the message
        /// "DeadSession".
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarClases(int idsucursal)
        {
            ObjSession session = new ObjSession();
            
            session = (ObjSession)HttpContext.Current.Session["Cliente"];
            
            if (session == null){
                throw new Exception("DeadSession");
            }

            var lisClass = new List<DropDownInfoEntityString>();
            var OrderRataPlan = new List<DropDownInfoEntityString>();
            ClasesBll logic = new ClasesBll(session.cdgimnasio);

            List<gim_clases> lst_clases = new List<gim_clases>();

            lst_clases = logic.GetListadoClasesV2BySucursal2(session.cdgimnasio,idsucursal);
            
            foreach (var p in lst_clases)
            {
                    DropDownInfoEntityString idrow = new DropDownInfoEntityString();

                    idrow.Description = p.nombre;
                    idrow.Value = p.cdclase.ToString();
                    lisClass.Add(idrow);
            }

            OrderRataPlan = lisClass.OrderBy(o => o.Description).ToList();

            return OrderRataPlan;
        }

        #region <Metodos>

        /// <summary>
        /// Fills txtSucursales from SucursalesBll, relabels its first entry as "SELECCIONE" with
        /// value "0", then inserts another "SELECCIONE"/"0" entry at the top.
        /// </summary>
        private void llenarDDL()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Cliente"];
             
              
                SucursalesBll logic = new SucursalesBll();
                this.txtSucursales = logic.llenarDDL(this.txtSucursales, session.cdgimnasio);
                this.txtSucursales.Items[0].Text = "SELECCIONE";
                this.txtSucursales.Items[0].Value = "0";
                this.txtSucursales.DataBind();
                this.txtSucursales.Items.Insert(0, new ListItem("SELECCIONE", "0"));

            }
            catch (Exception er) { throw er; }
           }

        /// <summary>
        /// Loads the class calendar for the given month, year and branch and keeps only events
        /// whose start is not before now. An event at 08:00 today is dropped when the call runs at
        /// 10:00.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> GetEvens(int cdclass, int mes, int year,int intsucursal)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Cliente"];


            List<CalendarEvents> lstCalendar = new List<CalendarEvents>();


            try
            {
                // A missing session fails here inside the try, so it too ends in the catch below.
                HorariosClaseBll logic = new HorariosClaseBll(session.cdgimnasio);
                lstCalendar = logic.GetCalendar2(session.cdgimnasio, cdclass, true, Convert.ToInt32(mes), year, intsucursal);

                List<CalendarEvents> lstFiltered = lstCalendar.FindAll(x => Convert.ToDateTime(x.start) >= DateTime.Now);

                return lstFiltered;

            }
            catch (Exception ex)
            {
                // Any failure returns the events loaded so far, without the date filter, plus an
                // event whose title is "error" followed by the message.
                var reg = new CalendarEvents { title = "error" + ex.Message };
                lstCalendar.Add(reg);
                return lstCalendar;
            }

        }


        [WebMethod]
        public static string date()
        {
            // The server's current date in the server culture's short date format.
            return DateTime.Now.ToShortDateString();
        }

        #endregion




        /// <summary>
        /// Rebinds ddl_Clases to the classes of the selected branch and puts a "SELECCIONE" entry
        /// first. Without a session it returns silently and leaves the list unchanged.
        /// </summary>
        protected void txtSucursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (session == null)
            {
                return;
            }


            ClasesBll cllogic = new ClasesBll();
            cllogic = new ClasesBll();
            ddl_Clases.DataSource = cllogic.GetListadoClasesV2BySucursal(session.cdgimnasio, Convert.ToInt32(txtSucursales.SelectedValue.ToString()));
            ddl_Clases.DataTextField = "nombre";
            ddl_Clases.DataValueField = "cdclase";
            ddl_Clases.DataBind();
            ddl_Clases.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
        }
    }
}
