/*
 * Wraps a GridView that binds to a DataTable handed in by the host page through TableSource,
 * binding only on the first load. Each data row's four image buttons are tagged with the row
 * index, and a click turns that index into the row's "Id" data key. Only the edit command acts, by
 * redirecting to the class plan page with that id.
 */
using NorriVo.Core;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.UserControls
{
    public partial class ucGridView : System.Web.UI.UserControl
    {
        public int prue { get; set; }

        /// <summary>
        /// Holds only what the host assigned during the current request; this control does not keep
        /// it across postbacks.
        /// </summary>
        private System.Data.DataTable sourceData;
        public System.Data.DataTable TableSource
        {
            get
            {
                return this.sourceData;
            }
            set
            {
                this.sourceData = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {


            // The host must set TableSource before this control's Page_Load runs, otherwise the
            // grid binds to null on the first load.
            if (!this.Page.IsPostBack)
            {
                Datos();
            }
        }
        private void Datos()
        {
            gvPrueba.DataSource = this.sourceData;
            gvPrueba.DataBind();
        }




        /// <summary>
        /// Every data row is expected to contain all four named ImageButtons, since each one's
        /// CommandArgument is set without a null check.
        /// </summary>
        protected void gvPrueba_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                ImageButton gvidEditar = new ImageButton();
                gvidEditar = (ImageButton)e.Row.FindControl("btnEditarClase");
                // RowIndex counts within the displayed page, which matches how DataKeys is
                // indexed. On page 2 the first visible row gets "0", and DataKeys[0] is that same
                // row.
                gvidEditar.CommandArgument = e.Row.RowIndex.ToString();

                ImageButton gvidHorario = new ImageButton();
                gvidHorario = (ImageButton)e.Row.FindControl("btnHorariosClase");
                gvidHorario.CommandArgument = e.Row.RowIndex.ToString();

                ImageButton gvidPlan = new ImageButton();
                gvidPlan = (ImageButton)e.Row.FindControl("btnPlanesClase");
                gvidPlan.CommandArgument = e.Row.RowIndex.ToString();

                ImageButton gvidAnular = new ImageButton();
                gvidAnular = (ImageButton)e.Row.FindControl("btnAnularClase");
                gvidAnular.CommandArgument = e.Row.RowIndex.ToString();
            }

          
        }

        protected void gvPrueba_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "btnEditarClase")
            {
                // Example: a click on the third visible row sends "2", DataKeys[2]["Id"] gives
                // that row's Id, and the browser goes to PlanClase.aspx with it as cdclase.
                string cdclase = gvPrueba.DataKeys[Convert.ToInt32(e.CommandArgument)]["Id"].ToString();
                Response.Redirect(ResolveUrl("~/Empleado/Administracion/PlanClase.aspx?cdclase=" + cdclase.ToString()), false);
            }
            else if (e.CommandName == "btnHorariosClase")
            {
                string cdclase = gvPrueba.DataKeys[Convert.ToInt32(e.CommandArgument)]["Id"].ToString();
            }
            else if (e.CommandName == "btnPlanesClase")
            {
                string cdclase = gvPrueba.DataKeys[Convert.ToInt32(e.CommandArgument)]["Id"].ToString();
            }
            else if (e.CommandName == "btnAnularClase")
            {
                string cdclase = gvPrueba.DataKeys[Convert.ToInt32(e.CommandArgument)]["Id"].ToString();
            }

        }
        /// <summary>
        /// Datos rebinds from sourceData, which on a postback holds whatever the host assigned in
        /// this request. The second DataBind after setting PageIndex is the one that renders the
        /// new page.
        /// </summary>
        protected void gvPrueba_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Datos();
            this.gvPrueba.PageIndex = e.NewPageIndex;
            this.gvPrueba.DataBind();
        }
    }
}
