/*
 * Lets an employee choose which gym plans are linked to one class, identified by the cdclase query
 * value. On the first request it shows the class name and fills a grid with every plan of the
 * session's gym and branch, ticking those already linked. Saving replaces the links only for plans
 * shown on the current grid page, so links to plans on other pages survive. Every handler reads
 * the employee session object stored under "Empleado" and reports errors through lblMensaje.
 */
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Administracion 
{
    public partial class Empleado_PlanClase : System.Web.UI.Page
    {
        /// <summary>
        /// Convert.ToInt32 turns a missing value into 0 and throws FormatException on non-numeric
        /// text; the handlers that use it inside a try show that exception as an error message.
        /// </summary>
        private int cdclase 
        {
            get { return Convert.ToInt32(Request.QueryString["cdclase"]); }
        }
        protected void Page_PreInit(object sender, EventArgs e)
        {
       
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession Objsesion = new ObjSession();
            Funciones objFunciones = new Funciones();
            try
            {
                // Returns at once, leaving the page untouched, when no session is found.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                // Cleared on every request so that a message lasts only one round trip.
                lblMensaje.Text = string.Empty;

                Objsesion = (ObjSession)Session["Empleado"];

                // The grid is bound only on the first request; on postbacks the rendered rows are
                // kept, and the handlers below rebind as needed.
                if (!IsPostBack)
                {
                    CargarInformacionClase(cdclase);
                    loadGridView();
                }

                // Calls the save handler directly when the posted form carries the value
                // "btnGuardar_Click" under the field named by this page's postback reference.
                var postEventSourceID = ClientScript.GetPostBackEventReference(this, string.Empty);
                if (Request.Form[postEventSourceID] == "btnGuardar_Click")
                {
                    btnGuardar_Click(this, new EventArgs());
                }

            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void imgbtn_Atras_Click(object sender, ImageClickEventArgs e)
        {
            // Passes on the "id" query value, not cdclase, so Clases.aspx receives whatever id
            // this page was opened with.
            string idClase = Request.QueryString["id"];

            Response.Redirect("Clases.aspx?id=" + idClase);
        }
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            ObjSession Objsesion = new ObjSession();
            Objsesion = (ObjSession)Session["Empleado"];
            Funciones objFunciones = new Funciones();
            try
            {
                PlanesClaseBll _PlanesClaseBll = new PlanesClaseBll(Objsesion.cdgimnasio);
                List<gim_planes_clase> _listaPlanesClase = new List<gim_planes_clase>();

                bool IsTrue = false;

               // These are the existing links for this class in the session's gym, read before any
               // deletion.
               _listaPlanesClase = _PlanesClaseBll.listaPlanesClaseTwo(cdclase, Objsesion.cdgimnasio);

                // Removes only links whose plan is rendered on the current grid page, because only
                // this page's rows exist to read back. Example: stored links for plans 3 and 7,
                // the page shows plans 3, 4 and 5, and the user ticks 4. The link for 3 is
                // deleted, the link for 7 stays, and a link for 4 is inserted below.
                foreach (gim_planes_clase plan_clase in _listaPlanesClase)
                {
                   if (PlanEnPaginaActual(Convert.ToString(plan_clase.cdplan)))
                       _PlanesClaseBll.DeleteById(plan_clase.cdplan_clase);
                }

                // Inserts one link per ticked row, taking the plan id from the lblId label. A
                // non-numeric label makes int.Parse throw into the catch after the earlier
                // deletions have already run.
                for (int i = 0; i < GridView_PlanesClase.Rows.Count; i++)
                {
                    var checkBox_Value = (CheckBox)GridView_PlanesClase.Rows[i].FindControl("ckSeleccione");
                    var Id = (Label)GridView_PlanesClase.Rows[i].FindControl("lblId");

                    if (checkBox_Value.Checked)
                    {
                        gim_planes_clase planClase = new gim_planes_clase();
                        planClase.cdclase = cdclase;
                        planClase.cdplan =  int.Parse(Id.Text);
                        planClase.cdgimnasio = Objsesion.cdgimnasio;
                        IsTrue = _PlanesClaseBll.Insert(planClase);
                    }
                       
                        
                }
                // The message is set once both loops finish; loadGridView then redraws the grid
                // from the links as now stored.
                lblMensaje.Text = objFunciones.Mostrar_Mensaje("Se ha insertado con exito", 1);
                loadGridView();

            }
            catch (Exception ex)
            {

                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        /// <summary>
        /// Builds one grid row per plan of the session's gym and branch and binds the grid. There
        /// is no try here, so exceptions surface in the calling handler's catch.
        /// </summary>
        public void loadGridView()
        {
            ObjSession Objsesion = new ObjSession();
            Objsesion = (ObjSession)Session["Empleado"];

            PlanesBll _PlanesBll = new PlanesBll(Objsesion.cdgimnasio);
            PlanesClaseBll _PlanesClaseBll = new PlanesClaseBll();
            List<gim_planes> _Planes_DALList = _PlanesBll.ListaDePlanesByGymBySucursalThree(Objsesion.cdgimnasio, Objsesion.IdSucursal);
            List<gim_planes_clase> _Planes_Clase = _PlanesClaseBll.listaPlanesClaseTwo(cdclase, Objsesion.cdgimnasio);
            List<eGymPlanesClase> _eGym = new List<eGymPlanesClase>();
            foreach(gim_planes item in _Planes_DALList)
            {
                eGymPlanesClase _PlanClase = new eGymPlanesClase();
                _PlanClase.IdPlan = item.cdplan;
                _PlanClase.Description = item.pla_descripc;
                _PlanClase.Type = item.pla_tipo;
                _PlanClase.Valid = Convert.ToInt32(item.pla_vigencia);
                _PlanClase.Value = Convert.ToDouble(item.pla_valor);
               // A plan counts as selected only when exactly one stored link matches it. With no
               // link, or with two links for the same plan, the box stays unticked.
               _PlanClase.isSelected = _Planes_Clase.FindAll(x => x.cdplan == item.cdplan).Count == 1 ? true : false;

                _eGym.Add(_PlanClase);
            }

            GridView_PlanesClase.DataSource = _eGym;
            GridView_PlanesClase.DataBind();
        }
        /// <summary>
        /// Supplies the LinqDataSource with the class's plans from GetPlanByClase by setting
        /// e.Result, so the data source runs no query of its own.
        /// </summary>
        protected void LinqDataSource_PlanesClase_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {
            ObjSession Objsesion = new ObjSession();
            Objsesion = (ObjSession)Session["Empleado"];
            PlanesClaseBll _PlanesClaseBll = new PlanesClaseBll();

            e.Result = _PlanesClaseBll.GetPlanByClase(cdclase);
        }
        /// <summary>
        /// The button's CommandArgument is read as a cdplan_clase id. It is deleted only if that id
        /// is among this class's links in the session's gym; any other id is ignored and no message
        /// is shown.
        /// </summary>
        protected void btnDesasociar_Click(object sender, ImageClickEventArgs e)
        {
            ObjSession Objsesion = new ObjSession();
            Objsesion = (ObjSession)Session["Empleado"];
            Funciones objFunciones = new Funciones();
            try
            {
                ImageButton btn = (ImageButton)sender;
                int idPlanClase = int.Parse(btn.CommandArgument);

                PlanesClaseBll _PlanesClaseBll = new PlanesClaseBll();
                List<gim_planes_clase> _Planes_Clase = _PlanesClaseBll.listaPlanesClaseTwo(cdclase, Objsesion.cdgimnasio);
                bool IsTrue = false;
                if (_Planes_Clase != null && _Planes_Clase.Exists(x => x.cdplan_clase == idPlanClase))
                {
                    IsTrue = _PlanesClaseBll.DeleteById(idPlanClase);
                }

                if (IsTrue)
                {
                    lblMensaje.Text = objFunciones.Mostrar_Mensaje("El resgistro ha sido eliminado",1);
                    GridView_PlanesClase.DataBind();
                }
               

            }
            catch (Exception ex)
            {

                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message,2);
            }
        }
        private void buscarPlanes() 
        { 
        
        } 

        /// <summary>
        /// Compares the trimmed label text with the plan id as the plain decimal string that
        /// Convert.ToString produces from the int.
        /// </summary>
        private bool PlanEnPaginaActual(string cdplan)
        {
            foreach (GridViewRow row in GridView_PlanesClase.Rows)
            {
                var Id = (Label)row.FindControl("lblId");
                if (Id != null && Id.Text.Trim() == cdplan) return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves the class name label unchanged when the id is 0 or negative, for example when
        /// cdclase is absent, or when no class is found.
        /// </summary>
        private void CargarInformacionClase(int IdClase)
        {
            if (IdClase > 0)
            {
                ClasesBll _ClasesBll = new ClasesBll();
                gim_clases _Clase = new gim_clases();
                _Clase = _ClasesBll.GetClaseById(IdClase);
                if (_Clase != null)
                    lbl_NombreClase.Text = _Clase.nombre;
            }
        }
        protected void GridView_PlanesClase_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            ObjSession Objsesion = new ObjSession();
            Objsesion = (ObjSession)Session["Empleado"];
            Funciones objFunciones = new Funciones();
            try
            {
                GridView_PlanesClase.PageIndex = e.NewSelectedIndex;
                loadGridView();

            }
            catch (Exception ex)
            {

                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message,2);
            }

        }

        /// <summary>
        /// Rebuilds the list from the stored links before switching page, then binds again so the
        /// new page is drawn from that fresh list. Ticks changed on the old page but not saved are
        /// discarded.
        /// </summary>
        protected void GridView_PlanesClase_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            ObjSession Objsesion = new ObjSession();
            Objsesion = (ObjSession)Session["Empleado"];
            Funciones objFunciones = new Funciones();
            try
            {
                loadGridView();
                GridView_PlanesClase.PageIndex = e.NewPageIndex;
                GridView_PlanesClase.DataBind();
            }
            catch (Exception ex)
            {

                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message,2);
            }
        }
    }
}
