/*
 * Reads and writes pre-invoice rows, opening a new data context on each call through
 * instanciaOBJCn. The gym id given to the constructor only chooses which context is built, while
 * the gymId arguments of the methods filter the queries. The client lookups return that client's
 * newest pending ("Pendiente") pre-invoice, and GetDataContract passes the plan of a pre-invoice
 * found by id to PlanesUsuarioBll. Update copies state and invoiceId onto the stored row.
 * GetPreInvoices leaves LINQ and runs the spPreInvoice stored procedure on its own SqlConnection,
 * built from the context's connection string.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
namespace NorriVo.Core.BLL
{
    public class PreInvoiceBLL
    {
        /// <summary>
        /// When this is 0, the parameterless data context is used; any other value is passed on to
        /// choose a gym-specific context.
        /// </summary>
        private int _cdgimnasio = 0;
        public PreInvoiceBLL(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public PreInvoiceBLL()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// Each call returns a new context that the caller disposes with using, so no change
        /// tracking is shared between methods.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }


        /// <summary>
        /// Rows are filtered by gym, branch, client and the "Pendiente" state, then sorted newest
        /// createDate first. The empty PreInvoice made first is replaced by the query result, so
        /// null comes back when nothing matches.
        /// </summary>
        public PreInvoice GetPreInvoice(int gymId, int branchId, string clientId)
        {
            PreInvoice preInvoice = new PreInvoice();

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                preInvoice = objCn.PreInvoice.Where(
                    pi =>
                        pi.gymId == gymId
                            && pi.branchId == branchId
                            && pi.clientId == clientId
                            && pi.preInvoiceState == "Pendiente"
                        ).OrderByDescending(pi => pi.createDate).FirstOrDefault();
            }

            return preInvoice;
        }

        /// <summary>
        /// Same as the branch overload but across every branch of the gym, so a pending pre-invoice
        /// from any branch can be returned.
        /// </summary>
        public PreInvoice GetPreInvoice(int gymId, string clientId)
        {
            PreInvoice preInvoice = new PreInvoice();

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                preInvoice = objCn.PreInvoice.Where(
                    pi =>
                        pi.gymId == gymId
                            && pi.clientId == clientId
                            && pi.preInvoiceState == "Pendiente"
                        ).OrderByDescending(pi => pi.createDate).FirstOrDefault();
            }

            return preInvoice;
        }


        /// <summary>
        /// Returns null when the id does not exist.
        /// </summary>
        /// <summary>
        /// Contract data for the plan of pre-invoice preInvoiceId (not yet invoiced), as
        /// PlanesUsuarioBll.GetDataContractSoloPlan gives it; null when the pre-invoice does not exist.
        /// </summary>
        public NorriVo.Core.Entidades.eDataToDownloadContract GetDataContract(int gymId, int branchId, int preInvoiceId, string clientId)
        {
            // The lookup is by id alone: gymId, branchId and clientId do not filter the
            // pre-invoice and are only passed to the plan lookup.
            PreInvoice preInvoice = GetPreInvoice(preInvoiceId);
            if (preInvoice == null)
                return null;
            return new PlanesUsuarioBll(gymId).GetDataContractSoloPlan(gymId, branchId, preInvoice.planId, clientId);
        }

        public PreInvoice GetPreInvoice(int preInvoiceId)
        {

            // Returns null when no row has this id; the context is disposed once the method
            // returns.
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var preInvoice = objCn.PreInvoice.Where(pi => pi.preInvoiceId == preInvoiceId).FirstOrDefault();
                return preInvoice;
            }
        }

        /// <summary>
        /// Returns true whenever SubmitChanges completes, and database errors reach the caller as
        /// exceptions.
        /// </summary>
        public bool Insert(PreInvoice preInvoice)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.PreInvoice.InsertOnSubmit(preInvoice);
                objCn.SubmitChanges();
            }

            return true;
        }

        /// <summary>
        /// The argument is not attached to the context made here, so the stored row is loaded into
        /// it and changed there, where SubmitChanges can detect the change. Only preInvoiceState
        /// and invoiceId are copied, and every other field of the argument is ignored.
        /// </summary>
        public bool Update(PreInvoice preInvoice)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                PreInvoice preInvoiceT = new PreInvoice();
                preInvoiceT = objCn.PreInvoice.Where(pi => pi.preInvoiceId == preInvoice.preInvoiceId).FirstOrDefault();

                if (preInvoiceT == null)
                {
                    throw new Exception("No se encontró la pre-factura asociada, favor verificar.");
                }

                preInvoiceT.preInvoiceState = preInvoice.preInvoiceState;
                preInvoiceT.invoiceId = preInvoice.invoiceId;

                objCn.SubmitChanges();
                return true;
            }
        }
        public List<PreInvoice> GetPreInvoices(int gymId, int branchId, int planId, int preInvoiceId)
        {
            var dt = new System.Data.DataTable();
            var convertDataTableToList = new ConvertDataTableToList<PreInvoice>();
            var result = new List<PreInvoice>();

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                string connectionString = objCn.Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection cnnConsulta = new System.Data.SqlClient.SqlConnection(connectionString))
                {

                    using (System.Data.SqlClient.SqlCommand cmdConsulta = new System.Data.SqlClient.SqlCommand())
                    {
                        cmdConsulta.CommandText = "spPreInvoice";
                        // A timeout of 0 lets the command wait without limit.
                        cmdConsulta.CommandTimeout = 0;
                        cmdConsulta.CommandType = System.Data.CommandType.StoredProcedure;
                        cmdConsulta.Connection = cnnConsulta;
                        // The procedure receives the action name and the four ids, and how the ids
                        // filter the rows is decided inside the procedure.
                        cmdConsulta.Parameters.AddWithValue("@action", "GetPreInvoices");
                        cmdConsulta.Parameters.AddWithValue("@branchId", branchId);
                        cmdConsulta.Parameters.AddWithValue("@planId", planId);
                        cmdConsulta.Parameters.AddWithValue("@preInvoiceId", preInvoiceId);
                        cmdConsulta.Parameters.AddWithValue("@gymId", gymId);
                        using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdConsulta))
                        {
                            // Fill opens the closed connection itself and closes it again
                            // afterwards.
                            da.Fill(dt);
                        }
                    }
                }
                // The filled table is turned into PreInvoice entities after both the command and
                // the connection have been disposed.
                result = convertDataTableToList.DataTableToList(dt);
            }
            return result;
        }
    }
}
