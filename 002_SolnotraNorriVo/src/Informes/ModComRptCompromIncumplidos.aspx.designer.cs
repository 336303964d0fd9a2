namespace Solnotra.NorriVo.Informes
{
    public partial class ModComRptCompromIncumplidos
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.TextBox TexBoxFechaIni;

        protected global::System.Web.UI.WebControls.TextBox TexBoxFechaFin;

        protected global::System.Web.UI.WebControls.LinkButton Button2;

        protected global::System.Web.UI.HtmlControls.HtmlTable tablaAusentismoMasivos;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr1;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell Td1;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr2;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell Td2;

        protected global::System.Web.UI.WebControls.GridView gridResultado;
    }
}
