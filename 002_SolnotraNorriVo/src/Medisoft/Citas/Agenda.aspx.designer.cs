namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class Agenda
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.DropDownList ddlEmpleados;

        protected global::System.Web.UI.WebControls.DropDownList ddlEspecialidad;

        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;

        protected global::System.Web.UI.WebControls.DropDownList ddlProfesionales;

        protected global::System.Web.UI.WebControls.TextBox txtHoraInicial;

        protected global::System.Web.UI.WebControls.TextBox txtHoraFinal;

        protected global::System.Web.UI.WebControls.DropDownList ddlIntervaloCita;

        protected global::System.Web.UI.WebControls.TextBox txtVigenciaInicial;

        protected global::System.Web.UI.WebControls.TextBox txtVigenciaFinal;

        protected global::System.Web.UI.WebControls.CheckBox chkLunes;

        protected global::System.Web.UI.WebControls.CheckBox chkMartes;

        protected global::System.Web.UI.WebControls.CheckBox chkMiercoles;

        protected global::System.Web.UI.WebControls.CheckBox chkJueves;

        protected global::System.Web.UI.WebControls.CheckBox chkViernes;

        protected global::System.Web.UI.WebControls.CheckBox chkSabado;

        protected global::System.Web.UI.WebControls.CheckBox chkDomingo;

        protected global::System.Web.UI.WebControls.LinkButton btnCancelar2;

        protected global::System.Web.UI.WebControls.LinkButton btnGuardarAgenda;
    }
}
