namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class HistorialCitas
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;

        protected global::System.Web.UI.WebControls.DropDownList ddlProfesionales;

        protected global::System.Web.UI.WebControls.DropDownList txtSucursal;

        protected global::System.Web.UI.WebControls.TextBox txtVigenciaInicial;

        protected global::System.Web.UI.WebControls.TextBox txtVigenciaFinal;
    }
}
