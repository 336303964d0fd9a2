namespace Solnotra.NorriVo.Informes
{
    public partial class ReportedeEntradas_
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;

        protected global::System.Web.UI.WebControls.DropDownList ddlProfesionales;

        protected global::System.Web.UI.WebControls.TextBox txtVigenciaInicial;

        protected global::System.Web.UI.WebControls.TextBox txtVigenciaFinal;
    }
}
