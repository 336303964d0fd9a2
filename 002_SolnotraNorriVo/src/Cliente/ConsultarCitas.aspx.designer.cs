namespace Solnotra.NorriVo.Cliente
{
    public partial class ConsultarCitas
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.GridView grv_Citas;
    }
}
