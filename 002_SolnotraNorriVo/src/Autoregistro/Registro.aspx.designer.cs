namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Registro
    {
        protected global::System.Web.UI.WebControls.Label lbl_Titulo;
        protected PasosRegistro divPasos;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Sucursales;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Planes;
        protected global::System.Web.UI.WebControls.CheckBox chk_Regalo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Regalo;
        protected global::System.Web.UI.WebControls.TextBox txt_CodigoRegalo;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_ValidarCodigoRegalo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCortesiaConvenio;
        protected global::System.Web.UI.WebControls.CheckBox chk_CortesiaConvenio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivConvenio;
        protected global::System.Web.UI.WebControls.CheckBox chk_Convenio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Convenio;
        protected global::System.Web.UI.WebControls.TextBox txt_Convenio;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Convenio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_CortesiaConvenio;
        protected global::System.Web.UI.WebControls.TextBox txt_CortesiaConvenio;
        protected global::System.Web.UI.WebControls.LinkButton lnk_CortesiaConvenio;
        protected global::System.Web.UI.WebControls.CheckBox chk_Pago_En_Efectivo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_PagoEnEfectivo;
        protected global::System.Web.UI.WebControls.TextBox txt_Codigo_Pago_En_Efectivo;
        protected global::System.Web.UI.WebControls.CheckBox chk_Codigo_Promocional;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_CodigoPromocional;
        protected global::System.Web.UI.WebControls.TextBox txt_Codigo_Promocional;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_ValidarCodigoPromocional;
        protected global::System.Web.UI.WebControls.CheckBox chk_Codigo_Referido;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_CodigoReferido;
        protected global::System.Web.UI.WebControls.TextBox txt_Codigo_Referido;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Fecha;
        protected global::System.Web.UI.WebControls.Label lbl_Fecha;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Calendario;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divInformacionPago;
        protected global::System.Web.UI.WebControls.Label lblValorPlan;
        protected global::System.Web.UI.WebControls.Label lblValorInscripcion;
        protected global::System.Web.UI.WebControls.Label LblSuPago;
        protected global::System.Web.UI.WebControls.Label lblTotal;
        protected global::System.Web.UI.WebControls.Label lblDetalleValorPlan;
        protected global::System.Web.UI.WebControls.Label lbl_TipoPlan;
        protected global::System.Web.UI.WebControls.Label lblDetalleValorInscripcion;
        protected global::System.Web.UI.WebControls.Label lbl_MensajeCobro;
        protected global::System.Web.UI.WebControls.Label lbl_MensajeCobroInicial;
        protected global::System.Web.UI.WebControls.Label lblDetalle2ValorPlan;
        protected global::System.Web.UI.WebControls.Label lblDetalle3ValorPlan;
        protected global::System.Web.UI.WebControls.Label lbl_TipoPlan1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divInfoTiquetera;
        protected global::System.Web.UI.WebControls.Label lbl_Tiquetera;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.LinkButton btn_Siguiente;
    }
}
