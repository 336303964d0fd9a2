/*
 * Reads and sets a time of day through hour and minute drop-down lists with two-digit values.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls.Horario_Clase
{
    public class Empleado_WebControls_Horario_Clase_SelectorHora : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList_Hora;
        protected DropDownList DropDownList_Minutos;

        public DateTime Horaseleccionada
        {
            get
            {
                // Today's short date is joined with the hour and minute values and parsed with the
                // current culture. "14" and "05" give today at 14:05.
                return Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + DropDownList_Hora.SelectedValue + ":" + DropDownList_Minutos.SelectedValue);
            }
            set
            {
                // Hours and minutes are zero-padded to match the list values, so 9:05 selects "09"
                // and "05". Each padded value must exist in its list.
                if (value.Hour.ToString().Length == 1)
                {
                    DropDownList_Hora.SelectedValue = "0" + value.Hour.ToString();
                }
                else
                {
                    DropDownList_Hora.SelectedValue = value.Hour.ToString();
                }

                if (value.Minute.ToString().Length == 1)
                {
                    DropDownList_Minutos.SelectedValue = "0" + value.Minute.ToString();
                }
                else
                {
                    DropDownList_Minutos.SelectedValue = value.Minute.ToString();
                }

            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
