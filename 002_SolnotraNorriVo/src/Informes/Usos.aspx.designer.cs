namespace Solnotra.NorriVo.Informes
{
    public partial class Formularios_Usos
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
    }
}
