namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Materialize
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_CancelarPlan;

        protected global::System.Web.UI.WebControls.TextBox txt_Comentarios;

        protected global::System.Web.UI.WebControls.Button btn_DeclinarCancelacion;

        protected global::System.Web.UI.WebControls.Button btn_AceptarCancelacion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ConfirmarCancelacion;

        protected global::System.Web.UI.WebControls.DropDownList ddl_MotivosCancel;

        protected global::System.Web.UI.WebControls.Button btn_CancelarConfirmacion;

        protected global::System.Web.UI.WebControls.Button btn_AceptarConfirmacion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ActivarRecurrencia;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Planes;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Tokens;

        protected global::System.Web.UI.WebControls.Button btn_ActivarRecurrencia;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Cuerpo;

        protected global::System.Web.UI.WebControls.Label lbl_MisComprasRecurrentes;

        protected global::System.Web.UI.WebControls.GridView grv_PagosRecurrentes;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.LinkButton btnAquiDebito;

        protected global::System.Web.UI.WebControls.GridView grv_PagosRecurrentesDebito;

        protected global::System.Web.UI.WebControls.Label lbl_MisMediosDePago;

        protected global::System.Web.UI.WebControls.LinkButton lblaqui;

        protected global::System.Web.UI.WebControls.GridView grv_MediosDePago;

        protected global::System.Web.UI.WebControls.LinkButton btn_Volver;

        protected global::System.Web.UI.WebControls.LinkButton btn_Guardar;
    }
}
