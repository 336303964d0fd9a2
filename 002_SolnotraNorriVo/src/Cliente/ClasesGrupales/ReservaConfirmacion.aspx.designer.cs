namespace Solnotra.NorriVo.Cliente.ClasesGrupales
{
    public partial class Cliente_ClasesGrupales_ReservaConfirmacion
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.TextBox Label_Nombre;

        protected global::System.Web.UI.WebControls.TextBox Label_Clase;

        protected global::System.Web.UI.WebControls.TextBox Label_Ubicacion;

        protected global::System.Web.UI.WebControls.TextBox Label_FechaInicio;

        protected global::System.Web.UI.WebControls.TextBox Label_FechaFinalizacion;

        protected global::System.Web.UI.WebControls.TextBox Label_profesor;

        protected global::System.Web.UI.WebControls.TextBox Label_DiasDisponibles;

        protected global::System.Web.UI.WebControls.TextBox Label_FechaMaximaCancelacion;

        protected global::System.Web.UI.WebControls.TextBox Label_Intensidad;

        protected global::System.Web.UI.WebControls.TextBox Label_Plan;

        protected global::System.Web.UI.WebControls.TextBox Label_TipoPlan;

        protected global::System.Web.UI.WebControls.TextBox Label_Vigencia;

        protected global::System.Web.UI.WebControls.TextBox Lable_MegasUtilizados;

        protected global::System.Web.UI.WebControls.TextBox Label_MegasDisponibles;

        protected global::System.Web.UI.WebControls.TextBox Label_UltimaReserva;

        protected global::System.Web.UI.WebControls.Image Image_CodigoBarras;

        protected global::System.Web.UI.WebControls.Image imgCod;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label_FechaActual;
    }
}
