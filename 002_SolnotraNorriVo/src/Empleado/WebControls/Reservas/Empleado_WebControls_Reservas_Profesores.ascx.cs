/*
 * Fills a drop-down list with the gym's teachers for reservations and exposes the selected
 * employee id.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.WebControls.Reservas
{
    public class Empleado_WebControls_Reservas_Profesores : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList_Profesores;

        /// <summary>
        /// Identificador del profesor seleccionado en el dropDownlist
        /// </summary>
        public string ProfesorSeleccionado
        {
            get { return DropDownList_Profesores.SelectedValue; }
            set { this.DropDownList_Profesores.SelectedValue = value.ToString(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
           // The list is bound only on the first request, so a postback keeps the user's choice.
           if(!IsPostBack)
            {            
                ObjSession SessionTemp = new ObjSession();
                SessionTemp = (ObjSession)Session["Empleado"];
               // This reads cdgimnasio without a null check, so a missing "Empleado" session
               // throws here.
               EmpleadosBll entidadBLL = new EmpleadosBll(SessionTemp.cdgimnasio);
               DropDownList_Profesores.DataSource = entidadBLL.GetProfesores(SessionTemp.cdgimnasio);
               // The value is cdempleado and the text is nombre.
               DropDownList_Profesores.DataValueField = "cdempleado";
               DropDownList_Profesores.DataTextField = "nombre";
               DropDownList_Profesores.DataBind();
            }
        }
    }
}
