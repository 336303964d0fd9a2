namespace Solnotra.NorriVo.Cliente
{
    public partial class Preferencias
    {
        protected global::System.Web.UI.WebControls.Panel contenedorBreadCrumbs;

        protected global::System.Web.UI.WebControls.Panel contenedorPrincipal;

        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdFoto;

        protected global::System.Web.UI.WebControls.TextBox txtNombreCliente;
    }
}
