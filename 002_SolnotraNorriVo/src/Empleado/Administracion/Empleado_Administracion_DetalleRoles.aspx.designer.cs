namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_DetalleRoles
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.Label lblIdDetalleRol;

        protected global::System.Web.UI.WebControls.Label lblRegistroAntes;

        protected global::System.Web.UI.WebControls.GridView gridDetalleRoles;

        protected global::System.Web.UI.WebControls.ImageButton imgActualizar;

        protected global::System.Web.UI.WebControls.CheckBox ckIngresa;

        protected global::System.Web.UI.WebControls.CheckBox ckGuarda;

        protected global::System.Web.UI.WebControls.CheckBox ckModifica;

        protected global::System.Web.UI.WebControls.CheckBox ckElimina;

        protected global::System.Web.UI.WebControls.CheckBox ckExporta;

        protected global::System.Web.UI.WebControls.CheckBox ckImprime;
    }
}
