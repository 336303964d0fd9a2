/*
 * Exposes the selected weekday of a drop-down list as its raw string value.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls.Horario_Clase
{
    public class Empleado_WebControls_Horario_Clase_DiasSemana : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList_Dias;

        public string diaSelecccionado
        {
            get { return DropDownList_Dias.SelectedValue; }
            // Calling ToString on a null value throws a NullReferenceException, so the setter
            // needs a non-null value.
            set { DropDownList_Dias.SelectedValue = value.ToString(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
