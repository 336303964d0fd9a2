namespace Solnotra.NorriVo.Cliente.ControlesUsuario.Dralatix {
    
    
    public partial class Cliente_ControlesUsuario_Dralatix_RegalarPlanUC {
    }
}
