namespace Solnotra.NorriVo.Empleado.Administracion
{

    public partial class Empleado_Clases
    {
        protected global::System.Web.UI.WebControls.TextBox txtActualizar;

        protected global::System.Web.UI.WebControls.DropDownList txtSucursales;

        protected global::System.Web.UI.WebControls.TextBox txt_Nombre;

        protected global::System.Web.UI.WebControls.TextBox txt_PuntosMin;

        protected global::System.Web.UI.WebControls.TextBox txt_CupoMax;

        protected global::System.Web.UI.WebControls.TextBox txt_Penalidad;

        protected global::System.Web.UI.WebControls.TextBox txt_TiempoCancelar;

        protected global::System.Web.UI.WebControls.TextBox txt_Anticipacion;

        protected global::System.Web.UI.WebControls.TextBox txt_AnticipacionFinaliza;

        protected global::System.Web.UI.WebControls.DropDownList ddl_TipoClase;

        protected global::System.Web.UI.WebControls.DropDownList ddlZonas;

        protected global::System.Web.UI.WebControls.TextBox txtUbicacionesFilas;

        protected global::System.Web.UI.WebControls.TextBox txtCoumnas;

        protected global::System.Web.UI.WebControls.TextBox txt_IntensidadAlta;

        protected global::System.Web.UI.WebControls.TextBox txt_IntensidadMedia;

        protected global::System.Web.UI.WebControls.TextBox txt_IntensidadBaja;

        protected global::System.Web.UI.WebControls.DropDownList ddl_EstadoClase;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.GridView GridView_Clases;
    }
}
