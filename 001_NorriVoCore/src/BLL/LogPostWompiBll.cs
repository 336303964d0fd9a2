using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class LogPostWompiBll
    {
        /// <summary>
        /// Stores one Wompi event notice immediately. It returns true or throws.
        /// </summary>
        public bool insert(LogPostWompi entidad)
        {
            using (var context = new AbstractEntityDataContext())
            {
                context.LogPostWompi.InsertOnSubmit(entidad);
                context.SubmitChanges();

                return true;
            }
        }
    }
}
