using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class ContractDetail_PreInvoiceBLL
    {
        #region [ Variables ]
        private int _cdgimnasio = 0;
        #endregion

        #region [ Constructor ]

        public ContractDetail_PreInvoiceBLL(int gymId)
        {
            this._cdgimnasio = gymId;
        }

        public ContractDetail_PreInvoiceBLL()
        {
            this._cdgimnasio = 0;
        }

        #endregion

        #region [ Private Methods ]

        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Zero selects the default context; any other value builds a context for that gym.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        #endregion

        #region [ Public Methods ]

        #region [ INSERT ]
        /// <summary>
        /// Metodo para insertar en la tabla ContractDetail_PreInvoice
        /// </summary>
        /// <param name="contractDetail"> Entidad con la información a insertar </param>
        public int Insert(ContractDetail_PreInvoice contractDetail)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                idbContext.ContractDetail_PreInvoice.InsertOnSubmit(contractDetail);
                idbContext.SubmitChanges();
                // The generated key is read back from the entity after SubmitChanges fills it in.
                return contractDetail.contractDetailPreInvoiceId;
            }
        }
        #endregion

        #region [ UPDATE ]
        /// <summary>
        /// Metodo para actualizar datos en la tabla ContractDetail_PreInvoice, actualiza el estado del contrato.
        /// </summary>
        /// <param name="contractDetail">Entidad con la información a actualizar</param>
        public bool Update(ContractDetail_PreInvoice contractDetail)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                ContractDetail_PreInvoice contractsBll = new ContractDetail_PreInvoice();
                contractsBll = idbContext.ContractDetail_PreInvoice.FirstOrDefault(cdpi => cdpi.contractDetailPreInvoiceId == contractDetail.contractDetailPreInvoiceId);
                if (contractsBll == null)
                {
                    throw new Exception("No se encontró el contrato firmado, favor verificar.");
                }
                contractsBll.contractDetailState = contractDetail.contractDetailState;
                idbContext.SubmitChanges();
                return true;
            }
        }
        #endregion

        #region [ GET ]

        /// <summary>
        /// Metodo para obtener un contrato firmado del cliente
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="identificacion">Identificación del cliente</param>
        /// <param name="sucursal">Sucursal actual pago</param>
        /// <param name="invoice">Id de la preventa en donde se solicitó la firma del contrato</param>
        /// <param name="contractTypeId">Tipo de contrato a firmar</param>
        /// <returns>Entidad de la tabla ContractDetail_PreInvoice</returns>
        public ContractDetail_PreInvoice GetContractClientQuioscoPreInvoice(int cdgimnasio, string identificacion, int sucursal, int invoice, int contractTypeId)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                return idbContext.ContractDetail_PreInvoice.FirstOrDefault(p => p.cdgimnasio == cdgimnasio && p.dtcont_numero_plan == invoice && p.dtcont_doc_cliente == Convert.ToDouble(identificacion) && p.dtcont_FKcontrato == contractTypeId);
            }
        }

        /// <summary>
        /// Obtiene el listado de contratos de la tabla ContractDetail_PreInvoice (contratos en estado de pendientes)
        /// </summary>
        /// <param name="gymId">Id del gimnasio</param>
        /// <param name="clientId">Identificación del cliente</param>
        /// <param name="preInvoiceId">Id de la preVenta asociada</param>
        public List<ContractDetail_PreInvoice> GetSignedContracts(int gymId, string clientId, int preInvoiceId)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                return idbContext.ContractDetail_PreInvoice.Where(cdp => cdp.cdgimnasio == gymId && cdp.dtcont_doc_cliente == Convert.ToDouble(clientId) && cdp.preInvoiceId == preInvoiceId && cdp.contractDetailState == "Pendiente").ToList();
            }
        }

        #endregion

        #endregion
    }
}
