namespace Solnotra.NorriVo.Cliente.MiCuenta
{
    public partial class CambiarContrasenia
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.TextBox txt_Contraseña;
        protected global::System.Web.UI.WebControls.TextBox txt_NuevaContraseña;
        protected global::System.Web.UI.WebControls.TextBox txt_NuevaContraseñaConf;
        protected global::System.Web.UI.WebControls.LinkButton btnCancelar;
        protected global::System.Web.UI.WebControls.LinkButton btnGuardar;
    }
}
