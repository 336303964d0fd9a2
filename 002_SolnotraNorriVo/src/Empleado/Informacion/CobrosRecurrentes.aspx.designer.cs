namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class CobrosRecurrentes
    {
        protected global::System.Web.UI.WebControls.CheckBox chk_Filtros;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_filtros;

        protected global::System.Web.UI.WebControls.GridView grvFiltros;

        protected global::System.Web.UI.WebControls.Button btn_Filtrar;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.GridView grv_CobrosRecurrentes;

        protected global::System.Web.UI.WebControls.SqlDataSource sds_CobrosRecurrentes;
    }
}
