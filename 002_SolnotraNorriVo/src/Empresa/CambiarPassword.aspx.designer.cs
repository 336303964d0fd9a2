namespace Solnotra.NorriVo.Empresa
{
    public partial class CambiarPassword
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.TextBox txt_Contraseña;
        protected global::System.Web.UI.WebControls.TextBox txt_NuevaContraseña;
        protected global::System.Web.UI.WebControls.TextBox txt_NuevaContraseñaConf;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
    }
}
