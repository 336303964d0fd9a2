namespace Solnotra.NorriVo.Cliente.ClasesGrupales
{
    public partial class Cliente_Mis_Reservas_Reservar
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.DropDownList txtSucursales;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Clases;
    }
}
