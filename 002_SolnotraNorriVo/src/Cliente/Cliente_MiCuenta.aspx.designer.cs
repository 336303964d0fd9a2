namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_MiCuenta
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_PonermeAlDia;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_SolicitarDevolucion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_RenovarComprar;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_ComprarRenovar;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_SeleccionDeSede;

        protected global::System.Web.UI.WebControls.Label lbl_DescPlanARenovar;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Sucursales;

        protected global::System.Web.UI.WebControls.Button btn_Cancelar;

        protected global::System.Web.UI.WebControls.Button btn_ConfirmarPago;

        protected global::System.Web.UI.WebControls.Label lbl_Estado;

        protected global::System.Web.UI.WebControls.Label lbl_SedeUltimoIngreso;

        protected global::System.Web.UI.WebControls.Label lbl_FechaUltimoIngreso;

        protected global::System.Web.UI.WebControls.Label lbl_NumFactura;

        protected global::System.Web.UI.WebControls.Label lbl_Plan;

        protected global::System.Web.UI.WebControls.Label lbl_DiasDisponibles;

        protected global::System.Web.UI.WebControls.Label lbl_FechaCompra;

        protected global::System.Web.UI.WebControls.Label lbl_FechaInicio;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl p_fechaVencimiento;

        protected global::System.Web.UI.WebControls.Label lbl_FechaVencimiento;

        protected global::System.Web.UI.WebControls.Button btn_Descargar;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lbl_HistorialPagos;

        protected global::System.Web.UI.WebControls.GridView grv_HistorialPagos;

        protected global::System.Web.UI.WebControls.Label lbl_PlanesAdquiridos;

        protected global::System.Web.UI.WebControls.GridView grv_PlanesUsuario;

        protected global::System.Web.UI.WebControls.Label lbl_PlanesRecibidos;

        protected global::System.Web.UI.WebControls.GridView grv_PlanesUsuarioEsp;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_CancelarPlan;
    }
}
