namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class AgendaMedica
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;

        protected global::System.Web.UI.WebControls.DropDownList ddlProfesionales;

        protected global::System.Web.UI.WebControls.DropDownList ddlEspecialidad;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFechaDesde;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFechaHasta;

        protected global::System.Web.UI.WebControls.Label lblAsignadas;

        protected global::System.Web.UI.WebControls.Label lblDisponibles;
    }
}
