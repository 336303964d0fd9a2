namespace Solnotra.NorriVo.Cliente {
    
    
    public partial class Cliente_TestPay {
    }
}
