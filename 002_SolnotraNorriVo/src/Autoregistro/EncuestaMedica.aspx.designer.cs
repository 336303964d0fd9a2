#pragma warning disable 1591

namespace Solnotra.NorriVo.Autoregistro
{
    
    
    public partial class EncuestaMedica
    {
        /// <summary>
        /// Control lbl_Titulo.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbl_Titulo;
        
        /// <summary>
        /// Control divPasos.
        /// </summary>
        protected global::Solnotra.NorriVo.Autoregistro.PasosRegistro divPasos;
        
        /// <summary>
        /// Control lblMensaje.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        
        /// <summary>
        /// Control grvPreguntas.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView grvPreguntas;
        
        /// <summary>
        /// Control ddl_EPS.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddl_EPS;
        
        /// <summary>
        /// Control lbl_txt_OtraEPS.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_txt_OtraEPS;
        
        /// <summary>
        /// Control txt_OtraEPS.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_OtraEPS;
        
        /// <summary>
        /// Control ddl_Salud_Prepagada.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddl_Salud_Prepagada;
        
        /// <summary>
        /// Control lbl_txt_OtraEntidadSalud.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_txt_OtraEntidadSalud;
        
        /// <summary>
        /// Control txt_OtraEntidadSalud.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_OtraEntidadSalud;
        
        /// <summary>
        /// Control btn_Siguiente.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btn_Siguiente;
    }
}

#pragma warning restore 1591
