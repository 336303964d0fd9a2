namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_MisReservas
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.GridView GridView_Reservas;

        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource_MisReservas;
    }
}
