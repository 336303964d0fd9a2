namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class ClientesSinPlan
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
