namespace Solnotra.NorriVo
{
    public partial class Registro
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_CreacionIdRegistro;

        protected global::System.Web.UI.WebControls.TextBox txt_Identificacion;

        protected global::System.Web.UI.HtmlControls.HtmlButton btn_RegistrarIdRegistro;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Registro;

        protected global::System.Web.UI.WebControls.TextBox txt_IdentificacionRegistro;

        protected global::System.Web.UI.WebControls.TextBox txt_Contraseña;

        protected global::System.Web.UI.WebControls.TextBox txt_Contraseña_Conf;

        protected global::System.Web.UI.HtmlControls.HtmlButton btn_Registrar;
    }
}
