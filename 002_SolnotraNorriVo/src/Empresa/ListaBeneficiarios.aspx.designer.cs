namespace Solnotra.NorriVo.Empresa
{
    public partial class ListaBeneficiarios
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_link;
        protected global::System.Web.UI.WebControls.Label lbl_Link;
        protected global::System.Web.UI.WebControls.TextBox txt_IdentificacionBen;
        protected global::System.Web.UI.WebControls.TextBox txt_IdentificacionEmp;
        protected global::System.Web.UI.WebControls.Button btn_Guardar;
        protected global::System.Web.UI.WebControls.DropDownList ddl_SucursalIns;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Planes;
        protected global::System.Web.UI.WebControls.CheckBox chk_Filtros;
        protected global::System.Web.UI.WebControls.CheckBox chk_Resgitro;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_filtros;
        protected global::System.Web.UI.WebControls.GridView grvFiltros;
        protected global::System.Web.UI.WebControls.Button btn_Filtrar;
        protected global::System.Web.UI.WebControls.Button btn_SeleccionTodos;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button btn_EliminarSeleccionados;
        protected global::System.Web.UI.WebControls.Button btn_Descargar;
        protected global::System.Web.UI.WebControls.Label lbl_MensajeGrid;
        protected global::System.Web.UI.WebControls.GridView grv_Beneficiarios;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Total;
        protected global::System.Web.UI.WebControls.Label lbl_Total;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_calendario;
        protected global::System.Web.UI.WebControls.TextBox txt_Fecha;
        protected global::System.Web.UI.WebControls.Button btn_Cancelar;
        protected global::System.Web.UI.WebControls.Button btn_Pagar;
    }
}
