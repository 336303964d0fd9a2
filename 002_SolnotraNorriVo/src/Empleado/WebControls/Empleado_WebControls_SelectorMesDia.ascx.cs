/*
 * Reads and sets a month and day through two drop-down lists whose values are two-digit strings.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls
{
    public class Empleado_WebControls_SelectorMesDia : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList_Mes;
        protected DropDownList DropDownList_Dia;

        public DateTime MesDiaseleccionada
        {
            get
            {
                // The values are joined as "03/15" and parsed by Convert.ToDateTime with the
                // current culture. The year defaults to the current one, and under a day-first
                // culture the month and day are read the other way round.
                return Convert.ToDateTime(DropDownList_Mes.SelectedValue + "/" + DropDownList_Dia.SelectedValue);
            }
            set
            {
                // Single-digit months are zero-padded, so March becomes "03". The result must
                // equal an item value in the list to be selected.
                if (value.Month.ToString().Length == 1)
                {
                    DropDownList_Mes.SelectedValue = "0" + value.Month.ToString();
                }
                else
                {
                    DropDownList_Mes.SelectedValue = value.Month.ToString();
                }

                // The day is padded the same way, so the 5th becomes "05".
                if (value.Day.ToString().Length == 1)
                {
                    DropDownList_Dia.SelectedValue = "0" + value.Day.ToString();
                }
                else
                {
                    DropDownList_Dia.SelectedValue = value.Day.ToString();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }    
    }
}
