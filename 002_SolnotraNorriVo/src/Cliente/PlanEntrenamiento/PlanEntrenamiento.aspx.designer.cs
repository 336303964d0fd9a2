namespace Solnotra.NorriVo.Cliente.PlanEntrenamiento
{
    public partial class Cliente_PlanEntrenamiento_PlanEntrenamiento
    {
        protected global::System.Web.UI.WebControls.LinkButton btEnviarCorreo;
    }
}
