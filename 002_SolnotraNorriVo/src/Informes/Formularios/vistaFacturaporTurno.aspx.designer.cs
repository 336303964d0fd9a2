namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class vistaFacturaporTurno
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
