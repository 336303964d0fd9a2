namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_ActivarCuenta
    {
        protected global::System.Web.UI.WebControls.Panel contenedorBreadCrumbs;

        protected global::System.Web.UI.WebControls.Panel contenedorPrincipal;

        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.Label lblCuenta;

        protected global::System.Web.UI.WebControls.Label lblCorreo;

        protected global::System.Web.UI.WebControls.LinkButton lnkActivarCuenta;

        protected global::System.Web.UI.WebControls.LinkButton lnkRegresar;
    }
}
