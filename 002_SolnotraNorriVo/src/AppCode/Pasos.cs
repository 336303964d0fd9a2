namespace Solnotra.NorriVo.AppCode
{
    /// <summary>
    /// Registration steps (gim_Pasos_Registro.pr_int_Numero_Paso) recorded with
    /// PasosRegistroBll.InsertarPaso: PEL is the step after the payment (4), when the client comes
    /// back from the bank to the payment result page.
    /// </summary>
    public enum Pasos
    {
        PEL = 5
    }
}
