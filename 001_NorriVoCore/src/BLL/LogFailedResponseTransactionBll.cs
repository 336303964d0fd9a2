using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Each call opens and disposes its own data context, so nothing is tracked between calls.
    /// </summary>
    public class LogFailedResponseTransactionBll
    {
        /// <summary>
        /// Método para consultar un Log de Respuesta de transacción no satisfactoria 
        /// </summary>
        /// <param name="id">ID del Log de la Respuanta de transacción no satisfactoria a consultar</param>
        /// <returns>Log de Respuesta de transacción no satisfactoria</returns>
        public eLogFailedResponseTransaction get( int id )
        {
            using (AbstractEntityDataContext core = new AbstractEntityDataContext())
            {
                // The projection builds a detached row, so the result stays readable after the
                // context is disposed.
                eLogFailedResponseTransaction log = core.LogFailedResponseTransaction.Where(l => l.LogFailedResponseTransactionID == id)
                    .Select(l => new eLogFailedResponseTransaction() { logFailedResponseTransactionID = l.LogFailedResponseTransactionID, cdgimnasio = l.cdgimnasio, date = l.Date, dataReceived = l.DataReceived, clientID = l.ClientID, description = l.Description, paymenGatewayID = l.PaymentGatewayID, paymentGatewayName = l.PaymentGatewayName })
                    .FirstOrDefault();
                // This is null when no row has the given ID; callers must check before use.
                return log;
            }
        }

        /// <summary>
        ///  Inserta un log de respuesta de transacción no satisfactoria
        /// </summary>
        /// <param name="log">Datos para insertar</param>
        public void insert(eLogFailedResponseTransaction log)
        {
            // This version gives no way to learn the generated ID; use insertLog when the caller
            // needs it.
            using (AbstractEntityDataContext core = new AbstractEntityDataContext())
            {
                LogFailedResponseTransaction logDal = new LogFailedResponseTransaction();
                logDal.cdgimnasio = log.cdgimnasio;
                logDal.BranchID = log.branchID;
                logDal.ClientID = log.clientID;
                logDal.DataReceived = log.dataReceived;
                logDal.Date = log.date;
                logDal.Description = log.description;
                logDal.PaymentGatewayID = log.paymenGatewayID;
                logDal.PaymentGatewayName = log.paymentGatewayName;
                core.LogFailedResponseTransaction.InsertOnSubmit(logDal);
                // The row is written here. If the database rejects it, the exception reaches the
                // caller and nothing is logged.
                core.SubmitChanges();
            }

        }

        /// <summary>
        ///  Inserta un log de respuesta de transacción no satisfactoria
        /// </summary>
        /// <param name="log">Datos para insertar</param>
        /// <returns>Datos con el ID del log del LogFailedResponseTransaction del registro insertado</returns>
        public eLogFailedResponseTransaction insertLog(eLogFailedResponseTransaction log)
        {
            using (AbstractEntityDataContext core = new AbstractEntityDataContext())
            {
                LogFailedResponseTransaction logDal = new LogFailedResponseTransaction();
                logDal.cdgimnasio = log.cdgimnasio;
                logDal.BranchID = log.branchID;
                logDal.ClientID = log.clientID;
                logDal.DataReceived = log.dataReceived;
                logDal.Date = log.date;
                logDal.Description = log.description;
                logDal.PaymentGatewayID = log.paymenGatewayID;
                logDal.PaymentGatewayName = log.paymentGatewayName;
                core.LogFailedResponseTransaction.InsertOnSubmit(logDal);
                // The database assigns the ID during SubmitChanges, so it can only be read after
                // this line.
                core.SubmitChanges();
                // The caller's own object is changed and returned. Its ID field, if set before the
                // call, is replaced and is never used for the insert.
                log.logFailedResponseTransactionID = logDal.LogFailedResponseTransactionID;
                return log;
            }
            
        }
    }
}
