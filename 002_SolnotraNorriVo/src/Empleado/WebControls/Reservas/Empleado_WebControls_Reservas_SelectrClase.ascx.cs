/*
 * Fills a drop-down list with every class of the session's gym and exposes the selected class as
 * an integer.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.WebControls.Reservas
{
    public class Empleado_WebControls_Reservas_SelectrClase : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList1;

        public int ClaseSeleccionada
        {
            // int.Parse requires numeric item values and throws on an empty selection.
            get { return int.Parse(DropDownList1.SelectedValue); }
            set { this.DropDownList1.SelectedValue = value.ToString(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is loaded only on the first request, and view state restores it on
            // postbacks.
            if (IsPostBack) return;
            ObjSession SessionTemp = new ObjSession();
            SessionTemp = (ObjSession)Session["Empleado"];
            ClasesBll entidadBLL = new ClasesBll(SessionTemp.cdgimnasio);
            DropDownList1.DataSource = entidadBLL.GetAllList(SessionTemp.cdgimnasio);
            DropDownList1.DataBind();
        }
    }
}
