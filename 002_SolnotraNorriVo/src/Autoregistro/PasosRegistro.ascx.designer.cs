namespace Solnotra.NorriVo.Autoregistro {
    
    
    public partial class PasosRegistro {
        
        /// <summary>
        /// colpaso1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colpaso1;
        
        /// <summary>
        /// paso1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paso1;
        
        /// <summary>
        /// divPlan control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPlan;
        
        /// <summary>
        /// colpaso2 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colpaso2;
        
        /// <summary>
        /// paso2 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paso2;
        
        /// <summary>
        /// divEncuesta control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEncuesta;
        
        /// <summary>
        /// colpaso3 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colpaso3;
        
        /// <summary>
        /// paso3 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paso3;
        
        /// <summary>
        /// divCita control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCita;
        
        /// <summary>
        /// colpaso4 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colpaso4;
        
        /// <summary>
        /// paso4 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paso4;
        
        /// <summary>
        /// divEnrolamiento control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEnrolamiento;
        
        /// <summary>
        /// colpaso5 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colpaso5;
        
        /// <summary>
        /// paso5 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paso5;
        
        /// <summary>
        /// divPago control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPago;
        
        /// <summary>
        /// colpaso6 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colpaso6;
        
        /// <summary>
        /// paso6 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paso6;
        
        /// <summary>
        /// divListo control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divListo;
    }
}
