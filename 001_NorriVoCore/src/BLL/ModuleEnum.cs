namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The medical modules (ModuleMedicalModule.ModuleID) whose sections SectionMedicalModuleBll
    /// fills: one value per specialist that keeps a part of the clinic history. Module 1 is the
    /// one SectionMedicalModuleBll lists its sections for.
    /// </summary>
    public enum ModuleEnum
    {
        Doctor = 1,
        Physiotherapist = 2,
        Evaluator = 3,
        Nutritionist = 4
    }
}
