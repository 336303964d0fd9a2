namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Amigos_RegalarPlan
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTeminoRegistro;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.TextBox txt_Identificacion;
        protected global::System.Web.UI.WebControls.TextBox txt_Correo;
        protected global::System.Web.UI.WebControls.LinkButton btn_IniciarProceso;
        protected global::System.Web.UI.WebControls.GridView grv_Membresias;
    }
}
