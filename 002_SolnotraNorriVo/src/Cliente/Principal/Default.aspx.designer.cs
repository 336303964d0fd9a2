namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_Default
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLoguin;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMensajeTitulo;
        protected global::System.Web.UI.WebControls.Label lblGimnasio;
        protected global::System.Web.UI.WebControls.TextBox txt_Usuario;
        protected global::System.Web.UI.WebControls.TextBox txt_Password;
        protected global::System.Web.UI.UpdatePanel UpdatePanelCaptcha;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_Refresh;
        protected global::MSCaptcha.CaptchaControl ccJoin;
        protected global::System.Web.UI.WebControls.TextBox txt_Captcha;
        protected global::System.Web.UI.WebControls.Button btn_Iniciar_Sesion;
        protected global::System.Web.UI.WebControls.Button btn_Olvido_Contraseña;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRestablecerPass;
        protected global::System.Web.UI.WebControls.TextBox txt_Correo;
        protected global::System.Web.UI.WebControls.TextBox txt_Identificacion;
        protected global::System.Web.UI.UpdatePanel UpdatePanelCaptchaRecover;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_Refresh_Recover;
        protected global::MSCaptcha.CaptchaControl ccJoinRecover;
        protected global::System.Web.UI.WebControls.TextBox txt_Captcha_Recover;
        protected global::System.Web.UI.WebControls.Button btn_Recuperar_Contraseña;
        protected global::System.Web.UI.WebControls.Button btn_Cancelar_Recover;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSeleccionarGym;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGimnasio;
        protected global::System.Web.UI.WebControls.DropDownList ddlGimnasios;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSucursal;
        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
        protected global::System.Web.UI.WebControls.Button btnAceptar;
    }
}
