namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Pago
    {
        protected global::System.Web.UI.WebControls.Label lbl_Titulo;
        protected PasosRegistro divPasos;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.TextBox lbl_Inscripcion;
        protected global::System.Web.UI.WebControls.Label lbl_TituloCobroAdicional;
        protected global::System.Web.UI.WebControls.TextBox lbl_ValorPlan;
        protected global::System.Web.UI.WebControls.TextBox lbl_ValorTotal;
        protected global::System.Web.UI.WebControls.TextBox lbl_Plan;
        protected global::System.Web.UI.WebControls.TextBox lbl_Sucursal;
        protected global::System.Web.UI.WebControls.TextBox lbl_Inicia;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCheckPagoRecu;
        protected global::System.Web.UI.WebControls.RadioButton rbtn_Pago_Automatico;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Pago_Auto;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCheckPagoUni;
        protected global::System.Web.UI.WebControls.RadioButton rbtn_Pago_Unico;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Pago_Unico;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCheckPagoEfec;
        protected global::System.Web.UI.WebControls.RadioButton rbtn_PagoEfectivo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_PagoEfectivo;
        protected global::System.Web.UI.WebControls.TextBox txt_CodigoEfectivo;
        protected global::System.Web.UI.WebControls.LinkButton btn_Anterior;
        protected global::System.Web.UI.WebControls.LinkButton btn_Cancelar;
        protected global::System.Web.UI.WebControls.LinkButton btn_Siguiente;
    }
}
