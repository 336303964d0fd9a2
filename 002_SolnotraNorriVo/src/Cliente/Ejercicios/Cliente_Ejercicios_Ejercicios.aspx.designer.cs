namespace Solnotra.NorriVo.Cliente.Ejercicios
{
    public partial class Cliente_Ejercicios_Ejercicios
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected global::System.Web.UI.WebControls.HiddenField hdCdGimnasio;
    }
}
