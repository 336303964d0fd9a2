/*
 * Exposes the selected profile of a drop-down list as an integer.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls
{
    public class Empleado_WebControls_Perfil : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList1;

        public int PerfilSeleccionado
        {
            // int.Parse throws if SelectedValue is empty or not numeric, for example when the list
            // has no items.
            get { return int.Parse(DropDownList1.SelectedValue); }
            set { DropDownList1.SelectedValue = value.ToString(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
