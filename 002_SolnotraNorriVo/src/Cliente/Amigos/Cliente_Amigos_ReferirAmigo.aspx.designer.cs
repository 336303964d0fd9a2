namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Amigos_ReferirAmigo
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTeminoRegistro;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.Label refcod;
        protected global::System.Web.UI.WebControls.TextBox txt_Nombre;
        protected global::System.Web.UI.WebControls.TextBox txt_Correo;
        protected global::System.Web.UI.WebControls.LinkButton btn_Referir;
        protected global::System.Web.UI.WebControls.GridView grv_Referidos;
    }
}
