namespace Solnotra.NorriVo.UserControls
{
    public partial class ucGridView
    {
        protected global::System.Web.UI.WebControls.GridView gvPrueba;
    }
}
