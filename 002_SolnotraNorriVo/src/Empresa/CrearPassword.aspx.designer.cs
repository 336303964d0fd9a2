namespace Solnotra.NorriVo.Empresa
{
    public partial class CrearPassword
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.TextBox txt_Usuario;
        protected global::System.Web.UI.WebControls.TextBox txt_NuevaContraseña;
        protected global::System.Web.UI.WebControls.TextBox txt_NuevaContraseñaConf;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Sucursales;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
    }
}
