namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Amigos_Materialize2
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPasos;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPlan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEncuesta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCita;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEnrolamiento;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPago;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divListo;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbl_TituloCobroAdicional;
        protected global::System.Web.UI.WebControls.Label lbl_Inscripcion;
        protected global::System.Web.UI.WebControls.Label lbl_ValorPlan;
        protected global::System.Web.UI.WebControls.Label lbl_ValorTotal;
        protected global::System.Web.UI.WebControls.Label lbl_Plan;
        protected global::System.Web.UI.WebControls.Label lbl_Sucursal;
        protected global::System.Web.UI.WebControls.Label lbl_Inicia;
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
        protected global::System.Web.UI.WebControls.Button btn_Anterior;
        protected global::System.Web.UI.WebControls.Button btn_Siguiente;
    }
}
