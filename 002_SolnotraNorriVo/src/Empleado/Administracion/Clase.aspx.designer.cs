namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_Clase
    {
        protected global::System.Web.UI.WebControls.Panel contenedorBreadCrumbs;

        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContenedorPrincipal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divScript;
    }
}
