namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class IngresosPorFechas
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div2;
        protected global::System.Web.UI.WebControls.TextBox txtPlanInicial;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div10;
        protected global::System.Web.UI.WebControls.TextBox txtUsuarioInicial;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div12;
        protected global::System.Web.UI.WebControls.TextBox txtHoraDesde;
        protected global::System.Web.UI.WebControls.CheckBox chkIncluirCodigoPlan;
        protected global::System.Web.UI.WebControls.CheckBox chkIncluirEmpleado;
        protected global::System.Web.UI.WebControls.CheckBox chkSoloEmpleados;
        protected global::System.Web.UI.WebControls.CheckBox chkAgruparTotal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div16;
        protected global::System.Web.UI.WebControls.TextBox txtCodigoGrupo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div4;
        protected global::System.Web.UI.WebControls.TextBox txtPlanFinal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div6;
        protected global::System.Web.UI.WebControls.TextBox txtUsuarioHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div8;
        protected global::System.Web.UI.WebControls.TextBox txtHoraHasta;
        protected global::System.Web.UI.WebControls.CheckBox chkAgrupar;
        protected global::System.Web.UI.WebControls.CheckBox chkSoloConvenio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div14;
        protected global::System.Web.UI.WebControls.TextBox txtIncluirSoloGrupo;
        protected global::System.Web.UI.WebControls.CheckBox ChkAgruparPorSemana;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
