namespace Solnotra.NorriVo.Autoregistro {
    
    
    public partial class Autoregistro_GetTransaction : System.Web.UI.Page {
        
        /// <summary>
        /// Control form1.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador al archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// The page has no load logic; a request just renders form1.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
        }
    }
}
