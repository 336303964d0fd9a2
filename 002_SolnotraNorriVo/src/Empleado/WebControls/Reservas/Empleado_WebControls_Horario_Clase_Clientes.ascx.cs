/*
 * Fills a drop-down list with the clients of the session's gym and exposes the selected client
 * identifier.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.WebControls.Reservas
{
    public class Empleado_WebControls_Horario_Clase_Clientes : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList_Clientes;

        public string ClienteSeleccionado
        {
            get { return DropDownList_Clientes.SelectedValue; }
            set { this.DropDownList_Clientes.SelectedValue = value.ToString(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is bound only on the first request, and view state keeps it on postbacks.
            if (!IsPostBack)
            {
                ObjSession SessionTemp = new ObjSession();
                SessionTemp = (ObjSession)Session["Empleado"];
                // A missing "Empleado" session makes this line throw a NullReferenceException.
                ClientesBll entidadBLL = new ClientesBll(SessionTemp.cdgimnasio);
                DropDownList_Clientes.DataSource = entidadBLL.GetClientesByGym(SessionTemp.cdgimnasio);
                // The item value is cli_identifi, which ClienteSeleccionado returns as a string.
                DropDownList_Clientes.DataValueField = "cli_identifi";
                DropDownList_Clientes.DataTextField = "nombre";
                DropDownList_Clientes.DataBind();
            }

        }
    }
}
