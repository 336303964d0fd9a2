namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Reservas_CancelacionReserva
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_megas;

        protected global::System.Web.UI.WebControls.Label Label_Valor_megasreserva;

        protected global::System.Web.UI.WebControls.Label Label_Porcentaje_Cancelacion;

        protected global::System.Web.UI.WebControls.Label Label_Megas_Retornar;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ul_error;

        protected global::System.Web.UI.WebControls.TextBox TextBoxObservaciones;

        protected global::System.Web.UI.WebControls.Button btn_Finalizar;
    }
}
