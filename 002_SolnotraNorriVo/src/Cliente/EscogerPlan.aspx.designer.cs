namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_EscogerPlan
    {
        protected global::System.Web.UI.WebControls.Panel contenedorBreadCrumbs;
        protected global::System.Web.UI.WebControls.Panel contenedorPrincipal;
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected global::System.Web.UI.WebControls.HiddenField hdFoto;
        protected global::System.Web.UI.WebControls.HiddenField hdIdPlan;
        protected global::System.Web.UI.WebControls.HiddenField hdIdSucursal;
        protected global::System.Web.UI.WebControls.TextBox txtNombreCliente;
        protected global::System.Web.UI.WebControls.DropDownList ddlSucursales;
        protected global::System.Web.UI.WebControls.LinkButton lnkPagar;
    }
}
