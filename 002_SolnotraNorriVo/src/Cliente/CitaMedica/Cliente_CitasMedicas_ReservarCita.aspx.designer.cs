namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    public partial class Cliente_CitasMedicas_ReservarCita
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTeminoRegistro;
        protected global::System.Web.UI.WebControls.Label lbl_Titulo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl subtitulo;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Consentimiento;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FechaInicio;
        protected global::System.Web.UI.WebControls.TextBox txt_Fecha;
        protected global::System.Web.UI.WebControls.LinkButton btn_Consentimiento;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Calendario;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAsistir;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Profesional;
        protected global::System.Web.UI.WebControls.HiddenField txtIDProfesional;
        protected global::System.Web.UI.WebControls.LinkButton btn_ReservarCita;
    }
}
