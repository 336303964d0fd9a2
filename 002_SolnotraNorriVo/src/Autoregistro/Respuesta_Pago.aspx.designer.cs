namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Respuesta_Pago
    {
        protected global::System.Web.UI.WebControls.Label lbl_Subtitulo;
        protected global::System.Web.UI.WebControls.Label lbl_Titulo;
        protected global::Solnotra.NorriVo.Autoregistro.PasosRegistro div_Pasos;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.Label lbl_MensajePendiente;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ListaResultados;
        protected global::System.Web.UI.WebControls.Label lbl_Resultado;
        protected global::System.Web.UI.WebControls.TextBox lbl_NIT;
        protected global::System.Web.UI.WebControls.TextBox lbl_RazonSocial;
        protected global::System.Web.UI.WebControls.TextBox lbl_Nombres;
        protected global::System.Web.UI.WebControls.TextBox lbl_CorreoComprador;
        protected global::System.Web.UI.WebControls.TextBox lbl_Plan;
        protected global::System.Web.UI.WebControls.TextBox lbl_Sucursal;
        protected global::System.Web.UI.WebControls.TextBox lbl_FechaInicio;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea lbl_Contacto;
        protected global::System.Web.UI.WebControls.TextBox lbl_Valor;
        protected global::System.Web.UI.WebControls.TextBox lbl_IVA;
        protected global::System.Web.UI.WebControls.TextBox lbl_Fecha;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea lbl_Motivo;
        protected global::System.Web.UI.WebControls.TextBox lbl_Franquicia;
        protected global::System.Web.UI.WebControls.TextBox lbl_Banco;
        protected global::System.Web.UI.WebControls.TextBox lbl_Descripcion;
        protected global::System.Web.UI.WebControls.TextBox lbl_Autorizacion;
        protected global::System.Web.UI.WebControls.TextBox lbl_Recibo;
        protected global::System.Web.UI.WebControls.TextBox lbl_Referencia;
        protected global::System.Web.UI.WebControls.TextBox lbl_IP;
        protected global::System.Web.UI.WebControls.LinkButton btn_Imprimir;
        protected global::System.Web.UI.WebControls.LinkButton btn_Reintentar;
        protected global::System.Web.UI.WebControls.LinkButton btn_Siguiente;
    }
}
