namespace Solnotra.NorriVo.Empresa
{
    /// <summary>
    /// Steps of the company registration flow (gim_Pasos_Registro.NumeroPaso): after the company data (2) and the
    /// beneficiary list (3) comes the payment (4), then the company's home page (5).
    /// </summary>
    public enum enumPasos
    {
        Pago = 4
    }
}
