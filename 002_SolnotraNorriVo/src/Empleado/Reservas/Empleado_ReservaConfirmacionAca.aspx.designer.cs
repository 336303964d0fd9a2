namespace Solnotra.NorriVo.Empleado.Reservas
{

    public partial class Empleado_ReservaConfirmacionAca
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Image Image_Gimnasio;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label_Nombre;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label_Clase;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.Label Label_Ubicacion;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label_FechaInicio;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label Label_profesor;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label_salon;
        protected global::System.Web.UI.WebControls.Image Image_CodigoBarras;
        protected global::System.Web.UI.WebControls.Image imgCod;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Label Label_FechaActual;
        protected global::System.Web.UI.WebControls.Button btnImprimir;
    }
}
