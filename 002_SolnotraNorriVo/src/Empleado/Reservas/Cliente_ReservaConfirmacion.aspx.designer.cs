namespace Solnotra.NorriVo.Empleado.Reservas
{

    public partial class Cliente_ReservaConfirmacion
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.WebControls.Image Image_Gimnasio;
        protected global::System.Web.UI.WebControls.Label Label_Nombre;
        protected global::System.Web.UI.WebControls.Label Label_Clase;
        protected global::System.Web.UI.WebControls.Label Label_Ubicacion;
        protected global::System.Web.UI.WebControls.Label Label_FechaInicio;
        protected global::System.Web.UI.WebControls.Label Label_FechaFinalizacion;
        protected global::System.Web.UI.WebControls.Label Label_profesor;
        protected global::System.Web.UI.WebControls.Label Label_DiasDisponibles;
        protected global::System.Web.UI.WebControls.Label Label_FechaMaximaCancelacion;
        protected global::System.Web.UI.WebControls.Label Label_Intensidad;
        protected global::System.Web.UI.WebControls.Label Label_Plan;
        protected global::System.Web.UI.WebControls.Label Label_TipoPlan;
        protected global::System.Web.UI.WebControls.Label Label_Vigencia;
        protected global::System.Web.UI.WebControls.Label Lable_MegasUtilizados;
        protected global::System.Web.UI.WebControls.Label Label_MegasDisponibles;
        protected global::System.Web.UI.WebControls.Label Label_UltimaReserva;
        protected global::System.Web.UI.WebControls.Image Image_CodigoBarras;
        protected global::System.Web.UI.WebControls.Image imgCod;
        protected global::System.Web.UI.WebControls.Label Label_FechaActual;
    }
}
