namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lbl_NombreClase;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.ImageButton imgbtn_Atras;
        protected global::System.Web.UI.WebControls.TextBox txtHoraInicial;
        protected global::System.Web.UI.WebControls.TextBox txtHoraFinal;
        protected global::System.Web.UI.WebControls.TextBox txtVigenciaInicial;
        protected global::System.Web.UI.WebControls.TextBox txtVigenciaFinal;
        protected global::System.Web.UI.WebControls.CheckBox chkLunes;
        protected global::System.Web.UI.WebControls.CheckBox chkMartes;
        protected global::System.Web.UI.WebControls.CheckBox chkMiercoles;
        protected global::System.Web.UI.WebControls.CheckBox chkJueves;
        protected global::System.Web.UI.WebControls.CheckBox chkViernes;
        protected global::System.Web.UI.WebControls.CheckBox chkSabado;
        protected global::System.Web.UI.WebControls.CheckBox chkDomingo;
        protected global::System.Web.UI.WebControls.CheckBox chkFestivos;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorLunes;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorMartes;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorMiercoles;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorJueves;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorViernes;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorSabado;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorDomingo;
        protected global::System.Web.UI.WebControls.DropDownList txtProfesorFestivos;
        protected global::System.Web.UI.WebControls.TextBox txtHoraIniReemplazo;
        protected global::System.Web.UI.WebControls.TextBox txtHoraFinReemplazo;
        protected global::System.Web.UI.WebControls.TextBox txtFechaVigRemmplazo;
        protected global::System.Web.UI.WebControls.TextBox txtFechaFinRemmplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkLunesReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkMartesReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkMiercolesReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkJuevesReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkViernesReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkSabadoReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkDomingoReemplazo;
        protected global::System.Web.UI.WebControls.CheckBox chkFestivoReemplazo;
        protected global::System.Web.UI.WebControls.DropDownList dllProfecionalReemplazo;
    }
}
