namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Recurrencia
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Reintentos;
        protected global::System.Web.UI.WebControls.RadioButton rbtn_Dias;
        protected global::System.Web.UI.WebControls.RadioButton rbtn_Fechas;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_Dias;
        protected global::System.Web.UI.WebControls.TextBox txt_Numero_Dias;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_Fechas;
        protected global::System.Web.UI.WebControls.GridView grv_Fechas;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
    }
}
