namespace Solnotra.NorriVo.Cliente.PlanEntrenamiento
{
    public partial class PlanEntrenamientoMovil
    {
        protected global::System.Web.UI.WebControls.HiddenField gymHidden;

        protected global::System.Web.UI.WebControls.HiddenField identificationHidden;
    }
}
