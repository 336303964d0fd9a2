namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Holds an int Branch, txtState and txtId, and the string pair txtFfacturaini/txtFfacturafin
    /// with bitFfactura beside them.
    /// </summary>
    public class eElectronicStates
    {
        public int Branch { get; set; }
        public string txtFfacturaini { get; set; }
        public string txtFfacturafin { get; set; }
        public string txtState { get; set; }
        public string txtId { get; set; }
        public bool bitFfactura { get; set; }
    }
}
