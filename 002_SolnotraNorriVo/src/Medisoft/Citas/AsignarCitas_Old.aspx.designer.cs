namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class AsignarCitas_Old
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;

        protected global::System.Web.UI.WebControls.DropDownList ddlProfesionales;
    }
}
