using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// History of the medical module configuration (LogConfigurationMedicalModule): one row for
    /// each insert or update of a ConfigurationMedicalModule row, written by
    /// ConfigurationMedicalModuleBll.
    /// </summary>
    public class LogConfigurationMedicalModuleBll
    {
        /// <summary>
        /// Writes the log row. True once it is saved; a database failure surfaces as an exception.
        /// </summary>
        public bool insert(LogConfigurationMedicalModule log)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.LogConfigurationMedicalModule.InsertOnSubmit(log);
                context.SubmitChanges();
                return true;
            }
        }
    }
}
