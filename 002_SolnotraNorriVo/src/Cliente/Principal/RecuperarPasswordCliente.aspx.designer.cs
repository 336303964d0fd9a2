namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_RecuperarPasswordCliente
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.TextBox txt_Password;

        protected global::System.Web.UI.WebControls.TextBox txt_PasswordConf;

        protected global::System.Web.UI.WebControls.Button btnCancelar;

        protected global::System.Web.UI.WebControls.Button btnGuardar;
    }
}
