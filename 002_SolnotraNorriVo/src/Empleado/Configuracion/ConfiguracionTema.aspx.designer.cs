namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionTema
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdSeleccionRadios;

        protected global::System.Web.UI.WebControls.FileUpload file_logo;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorBarraSup;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorTextoBarraSup;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorMenuIcons;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorBarraInf;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorTextoBarraInf;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorMenu;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorTextoMenu;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorBotones;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorTextoBotones;

        protected global::System.Web.UI.WebControls.DropDownList ddlTipoLetra;

        protected global::System.Web.UI.HtmlControls.HtmlInputText colorLetra;

        protected global::System.Web.UI.WebControls.FileUpload file_fondo;

        protected global::System.Web.UI.WebControls.LinkButton btnGuardarDiseno;
    }
}
