namespace Solnotra.NorriVo.Informes
{
    public partial class TableroDeControl
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Informe;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Sucursal;
        protected global::System.Web.UI.WebControls.DropDownList ddl_TipoInforme;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Leyenda;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Tamano;
        protected global::System.Web.UI.WebControls.CheckBox chk3D;
    }
}
