namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_AsistenciaCliente
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lbl_NombreClase;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.DropDownList ddlMes;

        protected global::System.Web.UI.WebControls.GridView grd_Asistencia;

        protected global::System.Web.UI.WebControls.Panel panelFormulario;

        protected global::System.Web.UI.WebControls.Label lbl_MesAsistencia;

        protected global::System.Web.UI.WebControls.TextBox txtNombre;

        protected global::System.Web.UI.WebControls.DropDownList ddlFechaAsistencia;

        protected global::System.Web.UI.WebControls.CheckBox chkAistio;

        protected global::System.Web.UI.WebControls.TextBox TextBoxObservaciones;
    }
}
