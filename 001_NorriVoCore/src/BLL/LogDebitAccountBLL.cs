/*
 * Stores LogDebitAccount records, choosing the data context from the integer given at
 * construction.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class LogDebitAccountBLL
    {
      	private int _cdgimnasio = 0;
        public LogDebitAccountBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }


        public LogDebitAccountBLL()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// A value of 0, which the parameterless constructor sets, gives the default context; any
        /// other value goes to the context's constructor.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Opens and disposes a context per call, committing the insert immediately.
        /// </summary>
        public void Insert(LogDebitAccount log)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.LogDebitAccount.InsertOnSubmit(log);
                db.SubmitChanges();
            }
        }
    }
}
