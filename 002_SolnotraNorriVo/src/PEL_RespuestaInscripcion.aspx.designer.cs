public partial class PEL_RespuestaInscripcion
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
