namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class ActualzacionCliente
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdFoto;

        protected global::System.Web.UI.WebControls.TextBox txtSucursal;

        protected global::System.Web.UI.WebControls.TextBox txtIdentificacionPaciente;

        protected global::System.Web.UI.WebControls.DropDownList ddlTipoIdentificacion;

        protected global::System.Web.UI.WebControls.TextBox txtPrimerNombre;

        protected global::System.Web.UI.WebControls.TextBox txtSegundoNombre;

        protected global::System.Web.UI.WebControls.TextBox txtPrimerApellido;

        protected global::System.Web.UI.WebControls.TextBox txtSegundoApellido;

        protected global::System.Web.UI.WebControls.TextBox txtDireccion;

        protected global::System.Web.UI.WebControls.TextBox txtTelefonoFijo;

        protected global::System.Web.UI.WebControls.TextBox txtTelefonoOficina;

        protected global::System.Web.UI.WebControls.TextBox txtTelefonoCelular;

        protected global::System.Web.UI.WebControls.TextBox txtCorreo;

        protected global::System.Web.UI.WebControls.TextBox TextfechaNacimiento;

        protected global::System.Web.UI.WebControls.DropDownList ddlGenero;

        protected global::System.Web.UI.WebControls.TextBox txtUniversidad;

        protected global::System.Web.UI.WebControls.DropDownList ddlProfesion;

        protected global::System.Web.UI.WebControls.DropDownList ddlBarrio;

        protected global::System.Web.UI.WebControls.DropDownList ddlEstrato;

        protected global::System.Web.UI.WebControls.DropDownList ddlComoSupo;

        protected global::System.Web.UI.WebControls.RadioButton chkAndroid;

        protected global::System.Web.UI.WebControls.RadioButton chkIphone;

        protected global::System.Web.UI.WebControls.RadioButton chkOtro;

        protected global::System.Web.UI.WebControls.TextBox txtRH;

        protected global::System.Web.UI.WebControls.TextBox txtNumeroHijos;

        protected global::System.Web.UI.WebControls.TextBox txtNombreContacto;

        protected global::System.Web.UI.WebControls.TextBox txtTelefonoContacto;

        protected global::System.Web.UI.WebControls.TextBox txtParentesco;

        protected global::System.Web.UI.WebControls.DropDownList ddlMedioTransporte;

        protected global::System.Web.UI.WebControls.DropDownList ddlEps;

        protected global::System.Web.UI.WebControls.TextBox txtTipoAfiliacion;

        protected global::System.Web.UI.WebControls.DropDownList ddlMedicinaPrepagada;
    }
}
