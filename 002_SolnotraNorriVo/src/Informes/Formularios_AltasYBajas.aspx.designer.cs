namespace Solnotra.NorriVo.Informes
{
    public partial class Formularios_AltasYBajas
    {
        protected global::System.Web.UI.WebControls.DropDownList ddl_Informe;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Sucursal;
        protected global::System.Web.UI.WebControls.CheckBox chk_MostrarTodos;
        protected global::System.Web.UI.WebControls.CheckBox chk_FiltrarPorFechas;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btonFiltro;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.DropDownList ddl_TipoInforme;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Leyenda;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Tamano;
        protected global::System.Web.UI.WebControls.CheckBox chk3D;
    }
}
