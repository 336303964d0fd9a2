namespace Solnotra.NorriVo.Cliente.Ejercicios
{
    public partial class Cliente_Ejercicios_infRegistroEntrenamientoCli
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;

        protected global::System.Web.UI.WebControls.HiddenField hdidedit;
    }
}
