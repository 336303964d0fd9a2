namespace Solnotra.NorriVo.Empleado.Informacion {
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page {
    }
}
