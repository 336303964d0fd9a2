namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_PlanClase
    {
        protected global::System.Web.UI.WebControls.Label lbl_NombreClase;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.ImageButton imgbtn_Atras;

        protected global::System.Web.UI.WebControls.GridView GridView_PlanesClase;

        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource_PlanesClase;
    }
}
