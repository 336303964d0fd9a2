namespace Solnotra.NorriVo.Empleado
{
    public partial class Default_Empleado
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenu;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSucursal;

        protected global::System.Web.UI.WebControls.DropDownList ddlListaSucursales;

        protected global::System.Web.UI.WebControls.Button btnCancelar;

        protected global::System.Web.UI.WebControls.Button btnAceptar;
    }
}
