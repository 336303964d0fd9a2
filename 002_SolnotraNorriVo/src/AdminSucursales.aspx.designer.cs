public partial class AdminSucursales
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
    protected global::System.Web.UI.WebControls.TextBox txt_Nombre;
    protected global::System.Web.UI.WebControls.TextBox txt_Direccion;
    protected global::System.Web.UI.WebControls.TextBox txt_Telefono;
    protected global::System.Web.UI.WebControls.TextBox txt_Capacidad;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Gimansio;
    protected global::System.Web.UI.WebControls.DropDownList ddl_DianWeb;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Estado;
    protected global::System.Web.UI.WebControls.TextBox txt_IdSucMSW;
    protected global::System.Web.UI.WebControls.Button btn_Guardar;
    protected global::System.Web.UI.WebControls.GridView grvFiltros;
    protected global::System.Web.UI.WebControls.Button btn_Filtrar;
    protected global::System.Web.UI.WebControls.GridView grv_Sucursales;
    protected global::System.Web.UI.WebControls.SqlDataSource sds_Sucursales;
}
