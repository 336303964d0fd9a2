/*
 * Exposes, read-only, the selected schedule status value of a drop-down list.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls.Horario_Clase
{
    public class Empleado_WebControls_Horario_Clase_Estado : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList_Estado;

        public string EstadoSeleccionado
        {
            get
            {
                return DropDownList_Estado.SelectedValue;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }



    }
}
