using Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.ControlesUsuario.General
{
    /// <summary>
    /// Clase para la operación del formulario que permite al cliente recomendar a un amigo.
    /// </summary>
    public class Cliente_ControlesUsuario_ReferirAmigoUC : ReferirAmigo
    {
    }
}
