namespace Solnotra.NorriVo.Cliente.MisCompras
{
    public partial class Cliente_MisCompras_Plan
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_PonermeAlDia;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_SolicitarDevolucion;
        protected global::System.Web.UI.WebControls.Button btn_Descargar;
        protected global::System.Web.UI.WebControls.Label lbl_HistorialPagos;
        protected global::System.Web.UI.WebControls.GridView grv_HistorialPagos;
        protected global::System.Web.UI.WebControls.Label lbl_PlanesAdquiridos;
        protected global::System.Web.UI.WebControls.GridView grv_PlanesUsuario;
        protected global::System.Web.UI.WebControls.Label lbl_PlanesRecibidos;
        protected global::System.Web.UI.WebControls.GridView grv_PlanesUsuarioEsp;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_CancelarPlan;
    }
}
