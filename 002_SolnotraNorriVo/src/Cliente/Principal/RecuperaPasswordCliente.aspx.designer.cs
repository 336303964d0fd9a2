namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_RecuperaPasswordCliente
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdRecordar;

        protected global::System.Web.UI.WebControls.TextBox txtContraseña;

        protected global::System.Web.UI.WebControls.TextBox txtContraseñaC;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.LinkButton btnCancelar;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.LinkButton btnGuardar;
    }
}
