using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Keeps the log of e-mails sent to clients (LogEmailSending): the template, the contract
    /// attached and the invoice and plan they refer to.
    /// </summary>
    public class LogEmailSendingBll
    {
        /// <summary>
        /// Stores one sent e-mail.
        /// </summary>
        public void Insert(LogEmailSending entity)
        {
            using (var contex = new AbstractEntityDataContext())
            {
                contex.LogEmailSending.InsertOnSubmit(entity);
                contex.SubmitChanges();
            }
        }
    }
}
