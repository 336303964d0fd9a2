namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_WebControls_ReservaInsert
    {
        protected global::System.Web.UI.WebControls.HiddenField hfPosicion;

        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.Label Label_ClienteReserva;

        protected global::System.Web.UI.WebControls.TextBox Label_Fecha;

        protected global::System.Web.UI.WebControls.TextBox Label_Clase;

        protected global::System.Web.UI.WebControls.TextBox Label_CupoDis;

        protected global::System.Web.UI.WebControls.TextBox Label_LimiteCan;

        protected global::System.Web.UI.WebControls.TextBox Label_LimiteRes;

        protected global::System.Web.UI.WebControls.TextBox Label_LimiteResHasta;

        protected global::System.Web.UI.WebControls.TextBox Label_HoraInicio;

        protected global::System.Web.UI.WebControls.TextBox Label_HoraFin;

        protected global::System.Web.UI.WebControls.TextBox Label_profesor;

        protected global::System.Web.UI.WebControls.TextBox Label_TipoClase;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTiquetesDisponibles;

        protected global::System.Web.UI.WebControls.TextBox lblTiquetesDisponibles;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPuntosDisponibles;

        protected global::System.Web.UI.WebControls.TextBox lblPuntosDisponibles;

        protected global::System.Web.UI.WebControls.TextBox Label_procentajeCancela;

        protected global::System.Web.UI.WebControls.Label lblcancela;

        protected global::System.Web.UI.WebControls.TextBox lblbitUbicaciones;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Intensidad;

        protected global::System.Web.UI.WebControls.LinkButton btnReservar;

        protected global::System.Web.UI.WebControls.Panel Panel1;
    }
}
