namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Reservas_ReservaInsert
    {
        protected global::System.Web.UI.WebControls.HiddenField hfPosicion;
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.Image Image_Clase;
        protected global::System.Web.UI.WebControls.Label Label_ClienteReserva;
        protected global::System.Web.UI.WebControls.Label Label_Fecha;
        protected global::System.Web.UI.WebControls.Label Label_Clase;
        protected global::System.Web.UI.WebControls.Label Label_CupoDis;
        protected global::System.Web.UI.WebControls.Label Label_LimiteRes;
        protected global::System.Web.UI.WebControls.Label Label_LimiteResHasta;
        protected global::System.Web.UI.WebControls.Label Label_LimiteCan;
        protected global::System.Web.UI.WebControls.Label Label_HoraInicio;
        protected global::System.Web.UI.WebControls.Label Label_HoraFin;
        protected global::System.Web.UI.WebControls.Label Label_profesor;
        protected global::System.Web.UI.WebControls.Label Label_TipoClase;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTiquetesDisponibles;
        protected global::System.Web.UI.WebControls.Label lblTiquetesDisponibles;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPuntosDisponibles;
        protected global::System.Web.UI.WebControls.Label lblPuntosDisponibles;
        protected global::System.Web.UI.WebControls.Label Label_tiqmegasDis;
        protected global::System.Web.UI.WebControls.Label Label_megas_dispo;
        protected global::System.Web.UI.WebControls.Label Label_tiq_megas;
        protected global::System.Web.UI.WebControls.Label Label_Megas;
        protected global::System.Web.UI.WebControls.Label Label_lblprocentajeCancela;
        protected global::System.Web.UI.WebControls.Label Label_procentajeCancela;
        protected global::System.Web.UI.WebControls.Label lblbitUbicaciones;
        protected global::System.Web.UI.WebControls.HiddenField hidden_cdclase;
        protected global::System.Web.UI.WebControls.HiddenField hidden_cdhorario_clase;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Intensidad;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button btnReservar;
        protected global::System.Web.UI.WebControls.TextBox TexfechaDesde;
        protected global::System.Web.UI.WebControls.TextBox TexfechaHasta;
        protected global::System.Web.UI.WebControls.CheckBox chkReservaMasiva;
    }
}
