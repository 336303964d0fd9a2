namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_LectorReservas
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Lector;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bornones;

        protected global::System.Web.UI.WebControls.GridView GridView_Lector;
    }
}
