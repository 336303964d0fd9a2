namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Terminos
    {
        protected global::System.Web.UI.WebControls.Label lbl_Contrato;

        protected global::System.Web.UI.WebControls.LinkButton lnk_Volver;
    }
}
