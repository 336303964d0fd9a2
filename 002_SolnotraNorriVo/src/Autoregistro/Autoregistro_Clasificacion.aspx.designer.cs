namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Clasificacion
    {
        protected global::System.Web.UI.WebControls.Panel contenedorBreadCrumbs;

        protected global::System.Web.UI.WebControls.Panel contenedorPrincipal;

        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdFoto;

        protected global::System.Web.UI.WebControls.HiddenField hdRespuestas;

        protected global::System.Web.UI.WebControls.HiddenField hdEncuesta;

        protected global::System.Web.UI.WebControls.TextBox txtNombreCliente;

        protected global::System.Web.UI.WebControls.LinkButton btnSiguiente;
    }
}
