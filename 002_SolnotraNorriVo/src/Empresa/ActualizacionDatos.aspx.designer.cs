namespace Solnotra.NorriVo.Empresa
{
    public partial class ActualizacionDatos
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.TextBox txt_Correo;
        protected global::System.Web.UI.WebControls.TextBox txt_Correo_Confirm;
        protected global::System.Web.UI.WebControls.TextBox txt_RazonSocial;
        protected global::System.Web.UI.WebControls.TextBox txt_Contacto;
        protected global::System.Web.UI.WebControls.TextBox txt_Direccion;
        protected global::System.Web.UI.WebControls.TextBox txt_Telefono;
        protected global::System.Web.UI.WebControls.Button btn_Cancelar;
        protected global::System.Web.UI.WebControls.Button btn_Guardar;
    }
}
