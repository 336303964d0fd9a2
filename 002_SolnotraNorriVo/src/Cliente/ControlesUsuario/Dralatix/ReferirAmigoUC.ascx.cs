using System.Web.UI;
using Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas;

namespace Solnotra.NorriVo.Cliente.ControlesUsuario.Dralatix
{
    public partial class Cliente_ControlesUsuario_Dralatix_ReferirAmigoUC : Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas.ReferirAmigo
    {

    }
}
