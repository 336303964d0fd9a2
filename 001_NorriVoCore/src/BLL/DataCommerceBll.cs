/*
 * Reads and maintains merchant settings for payment gateways, stored as DataCommerce rows keyed by
 * gym, branch and payment method. Each query opens its own data context through instanciaOBJCn.
 * That helper uses the gym given to the constructor, or the parameterless context when that gym is
 * 0. Lookups come in two shapes: listings joined to gim_metodos_pago for the method description,
 * and single-row lookups that project fewer fields and return the first match or null.
 * getManagmentDataCommerce combines the gym listing with gateway, branch and payment-method data.
 * insert and update write JSON audit movements; delete writes none.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public partial class DataCommerceBll
    {
        /// <summary>
        /// Gym that selects the data context. The value 0, set by the parameterless constructor,
        /// means the context built without a gym.
        /// </summary>
        private int _cdgimnasio = 0;

        public DataCommerceBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public DataCommerceBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Called at the start of each query so each gets its own context, disposed by the caller's
        /// using block.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// The entity with that DataCommerceID, with no gym filter, or null when none matches.
        /// </summary>
        public DataCommerce get(int dataCommerceID)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                return dataContext.DataCommerce.FirstOrDefault(x => x.DataCommerceID == dataCommerceID);
            }
        }

        public List<eDataCommerce> get()
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                // Inner join on PaymentMethodID = mp_id: a row whose payment method has no
                // gim_metodos_pago entry is left out, and paymentMethodName takes mp_descripcion.
                // No gym filter is applied. The stored MaximumValue becomes a decimal for the DTO.
                List < eDataCommerce > lista = dataContext.DataCommerce.Join(dataContext.gim_metodos_pago, d => d.PaymentMethodID, m => m.mp_id, (d, m) => new eDataCommerce
                {
                    accountID = d.AccountID,
                    branchID = d.BranchID,
                    cdgimnasio = d.cdgimnasio,
                    dataCommerceID = d.DataCommerceID,
                    identifier = d.Identifier,
                    maximumValue = Convert.ToDecimal(d.MaximumValue),
                    merchantID = d.MerchantID,
                    paymentMethodID = d.PaymentMethodID,
                    paymentMethodName = m.mp_descripcion,
                    transactionalKey = d.TransactionalKey,
                    dateCreation = d.DateCreation,
                    dateModify = d.DateModify,
                    userCreation = d.UserCreation,
                    userModify = d.UserModify
                }).ToList();

                return lista;
            }
        }

        /// <summary>
        /// The merchant settings of one gym, listed as get() lists them (with the payment-method
        /// description).
        /// </summary>
        public List<eDataCommerce> getByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                // The gym filter is applied before the same join and projection used by get().
                List<eDataCommerce> lista = dataContext.DataCommerce.Where(d => d.cdgimnasio == cdgimnasio).Join(dataContext.gim_metodos_pago, d => d.PaymentMethodID, m => m.mp_id, (d, m) => new eDataCommerce
                {
                    accountID = d.AccountID,
                    branchID = d.BranchID,
                    cdgimnasio = d.cdgimnasio,
                    dataCommerceID = d.DataCommerceID,
                    identifier = d.Identifier,
                    maximumValue = Convert.ToDecimal(d.MaximumValue),
                    merchantID = d.MerchantID,
                    paymentMethodID = d.PaymentMethodID,
                    paymentMethodName = m.mp_descripcion,
                    transactionalKey = d.TransactionalKey,
                    dateCreation = d.DateCreation,
                    dateModify = d.DateModify,
                    userCreation = d.UserCreation,
                    userModify = d.UserModify
                }).ToList();

                return lista;
            }
        }

        /// <summary>
        /// The merchant settings of one branch of the gym, every payment method, listed as
        /// getByGym lists them; an empty list when the branch has none.
        /// </summary>
        public List<eDataCommerce> getByGymBranch(int cdgimnasio, int branchID)
        {
            // Branch filtering happens in memory, after getByGym has fetched every row of the gym.
            return getByGym(cdgimnasio).Where(d => d.branchID == branchID).ToList();
        }

        /// <summary>
        /// Builds the payment-settings bundle for one gym. A gym that cannot be found throws a
        /// plain Exception. A gym with no paymentGatewayID gets only withPaymentGateway = false,
        /// and the gateway code and lists are not filled here. Otherwise it fills the gateway's
        /// Code, the gym's merchant rows from getByGym, its branches, and the payment methods from
        /// getPaymentMethodsUsePaymentGateway.
        /// </summary>
        public eManagmentDataCommerce getManagmentDataCommerce(int cdgimnasio)
        {
            SucursalesBll sucursalesBLL = new SucursalesBll(cdgimnasio);
            MetodosPagoBll metodosPagoBLL = new MetodosPagoBll();
            GimnasiosBll gimnasiosBLL = new GimnasiosBll(cdgimnasio);
            eManagmentDataCommerce datos = new eManagmentDataCommerce();

            gim_gimnasio gimnasio = new gim_gimnasio();
            gimnasio = gimnasiosBLL.consultarGimnasioId(cdgimnasio);

            if (gimnasio == null)
            {
                throw new Exception("No se encontro gimnasio");
            }
            else if (!gimnasio.paymentGatewayID.HasValue)
            {
                datos.withPaymentGateway = false;
            }
            else
            {
                PaymentGatewayBll paymentGatewayBLL = new PaymentGatewayBll(cdgimnasio);
                PaymentGateway paymentGateway = new PaymentGateway();
                paymentGateway = paymentGatewayBLL.getPaymenGatewayByGym(cdgimnasio);
                datos.withPaymentGateway = true;
                datos.codePaymentGateway = paymentGateway.Code;
                datos.dataCommerce = getByGym(cdgimnasio);
                datos.branchs = sucursalesBLL.getBranchsByGym(cdgimnasio);
                datos.paymentMethods = metodosPagoBLL.getPaymentMethodsUsePaymentGateway();
            }
            return datos;
        }

        /// <summary>
        /// Single-row lookup by gym, branch and payment method with no join, so paymentMethodName
        /// is not set. Null AccountID and MerchantID come back as empty strings. Returns null when
        /// nothing matches; with several matches and no OrderBy, the database decides which row
        /// comes first.
        /// </summary>
        public eDataCommerce getByGymBranchPaymentMethod(int cdgimnasio, int branchID, int paymentMethodID)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                eDataCommerce dataCommerceComplet = dataContext.DataCommerce
                    .Where(d => d.cdgimnasio == cdgimnasio && 
                    d.PaymentMethodID == paymentMethodID && 
                    d.BranchID == branchID)
                    .Select(d => new eDataCommerce
                {
                    accountID = d.AccountID == null ? "" : d.AccountID,
                    branchID = d.BranchID,
                    cdgimnasio = d.cdgimnasio,
                    dataCommerceID = d.DataCommerceID,
                    identifier = d.Identifier,
                    maximumValue = Convert.ToDecimal(d.MaximumValue),
                    merchantID = d.MerchantID  == null ? "" : d.MerchantID,
                    paymentMethodID = d.PaymentMethodID,
                    transactionalKey = d.TransactionalKey,
                    dateCreation = d.DateCreation,
                    dateModify = d.DateModify,
                    userCreation = d.UserCreation,
                    userModify = d.UserModify
                }).FirstOrDefault();

                return dataCommerceComplet;
            }
        }

        /// <summary>
        /// Matches on gym and branch only, ignoring payment method, so when the branch has rows for
        /// several methods, any one of them may come back. Only identifying and key fields are
        /// filled: maximumValue, dates and users are not set. merchantID, unlike accountID, may be
        /// null.
        /// </summary>
        public eDataCommerce getByGymBranchPaymentMethodMP(int cdgimnasio, int branchID)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                eDataCommerce dataCommerceComplet = dataContext.DataCommerce
                    .Where(d => d.cdgimnasio == cdgimnasio &&
                    d.BranchID == branchID)
                    .Select(d => new eDataCommerce
                    {
                        accountID = d.AccountID == null ? "" : d.AccountID,
                        branchID = d.BranchID,
                        cdgimnasio = d.cdgimnasio,
                        dataCommerceID = d.DataCommerceID,
                        identifier = d.Identifier,
                        paymentMethodID = d.PaymentMethodID,
                        transactionalKey = d.TransactionalKey,
                        merchantID = d.MerchantID
                    }).FirstOrDefault();

                return dataCommerceComplet;
            }
        }

        /// <summary>
        /// Same projection as getByGymBranchPaymentMethodMP, with PaymentMethodID added to the
        /// filter.
        /// </summary>
        public eDataCommerce getByGymBranchPaymentMethodMPRecurrente(int cdgimnasio, int branchID, int PaymentMethodID)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                eDataCommerce dataCommerceComplet = dataContext.DataCommerce
                    .Where(d => d.cdgimnasio == cdgimnasio &&
                    d.BranchID == branchID && d.PaymentMethodID == PaymentMethodID)
                    .Select(d => new eDataCommerce
                    {
                        accountID = d.AccountID == null ? "" : d.AccountID,
                        branchID = d.BranchID,
                        cdgimnasio = d.cdgimnasio,
                        dataCommerceID = d.DataCommerceID,
                        identifier = d.Identifier,
                        paymentMethodID = d.PaymentMethodID,
                        transactionalKey = d.TransactionalKey,
                        merchantID = d.MerchantID
                    }).FirstOrDefault();

                return dataCommerceComplet;
            }
        }

        /// <summary>
        /// Same filter and the same set of fields as getByGymBranchPaymentMethodMP, assigned in a
        /// different order.
        /// </summary>
        public eDataCommerce getByGymBranchPaymentMethodWOMPI(int cdgimnasio, int branchID)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                eDataCommerce dataCommerceComplet = dataContext.DataCommerce
                    .Where(d => d.cdgimnasio == cdgimnasio &&
                    d.BranchID == branchID)
                    .Select(d => new eDataCommerce
                    {
                        accountID = d.AccountID == null ? "" : d.AccountID,
                        branchID = d.BranchID,
                        cdgimnasio = d.cdgimnasio,
                        dataCommerceID = d.DataCommerceID,
                        merchantID = d.MerchantID,
                        identifier = d.Identifier,
                        paymentMethodID = d.PaymentMethodID,
                        transactionalKey = d.TransactionalKey
                    }).FirstOrDefault();

                return dataCommerceComplet;
            }
        }

        /// <summary>
        /// Returns the first row for the gym, branch and payment method, or null when none
        /// matches.
        /// </summary>
        public DataCommerce getBBranchPaymentMethod(int cdgimnasio, int branchID, int paymentMethodID)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                // Unlike the other single-row lookups, returns the DAL entity itself rather than
                // an eDataCommerce projection.
                return dataContext.DataCommerce.Where(x => x.cdgimnasio == cdgimnasio && x.BranchID == branchID && x.PaymentMethodID == paymentMethodID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Copies the input onto a new entity but leaves out DataCommerceID, and stamps
        /// DateCreation with the local time of the machine running this code. UserModify and
        /// DateModify are not set. After SubmitChanges it records an "I" movement under the input's
        /// gym with an empty before-image.
        /// </summary>
        public void insert(eDataCommerce dataCommerce)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                DataCommerce entityDataCommerce = new DataCommerce();
                entityDataCommerce.AccountID = dataCommerce.accountID;
                entityDataCommerce.BranchID = dataCommerce.branchID;
                entityDataCommerce.cdgimnasio = dataCommerce.cdgimnasio;
                entityDataCommerce.Identifier = dataCommerce.identifier;
                // The DTO's decimal is converted back to the stored double, so digits beyond
                // double precision are rounded.
                entityDataCommerce.MaximumValue = Convert.ToDouble(dataCommerce.maximumValue);
                entityDataCommerce.MerchantID = dataCommerce.merchantID;
                entityDataCommerce.PaymentMethodID = dataCommerce.paymentMethodID;
                entityDataCommerce.TransactionalKey = dataCommerce.transactionalKey;
                entityDataCommerce.UserCreation = dataCommerce.userCreation;
                entityDataCommerce.DateCreation = DateTime.Now;
                dataContext.DataCommerce.InsertOnSubmit(entityDataCommerce);
                dataContext.SubmitChanges();

                // Insert Movement //
                MovementsBll movBll = new MovementsBll(dataCommerce.cdgimnasio);
                Helpers.ConvertEntityToJSON<DataCommerce> ConvEntityDataCommerce = new Helpers.ConvertEntityToJSON<DataCommerce>();
                string previousValues = string.Empty;
                // Serialized after SubmitChanges, so any values written back on insert are part of
                // the after-image.
                string newValues = ConvEntityDataCommerce.GetJSONFromEntity(entityDataCommerce);
                movBll.InsertMovement("DataCommerce", "Datos de comercio", "I", dataCommerce.cdgimnasio, previousValues, newValues);
            }
        }

        /// <summary>
        /// Loads the row by ID within the gym, captures a JSON before-image, overwrites every editable
        /// field, and records a "U" movement. A missing ID, or one of another gym, makes the first
        /// property access throw NullReferenceException.
        /// </summary>
        public void update(eDataCommerce dataCommerce)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                DataCommerce entityDataCommerce = new DataCommerce();
                entityDataCommerce = dataContext.DataCommerce.FirstOrDefault(x => x.DataCommerceID == dataCommerce.dataCommerceID && x.cdgimnasio == dataCommerce.cdgimnasio);

                // Insert Movement //
                MovementsBll movBll = new MovementsBll(entityDataCommerce.cdgimnasio);
                Helpers.ConvertEntityToJSON<DataCommerce> ConvEntityDataCommerce = new Helpers.ConvertEntityToJSON<DataCommerce>();
                // Must be taken before the assignments below; otherwise the before-image would
                // already hold the new values.
                string previousValues = ConvEntityDataCommerce.GetJSONFromEntity(entityDataCommerce);

                // UserCreation and DateCreation keep their stored values; only the modify user and
                // date are stamped.
                entityDataCommerce.AccountID = dataCommerce.accountID;
                entityDataCommerce.BranchID = dataCommerce.branchID;
                // The branch can be reassigned; the gym stays the one the row was found in.
                entityDataCommerce.cdgimnasio = dataCommerce.cdgimnasio;
                entityDataCommerce.Identifier = dataCommerce.identifier;
                entityDataCommerce.MaximumValue = Convert.ToDouble(dataCommerce.maximumValue);
                entityDataCommerce.MerchantID = dataCommerce.merchantID;
                entityDataCommerce.PaymentMethodID = dataCommerce.paymentMethodID;
                entityDataCommerce.TransactionalKey = dataCommerce.transactionalKey;
                entityDataCommerce.UserModify = dataCommerce.userModify;
                entityDataCommerce.DateModify = DateTime.Now;
                dataContext.SubmitChanges();
                
                // Serialized after SubmitChanges, so the after-image matches what was just saved.
                string newValues = ConvEntityDataCommerce.GetJSONFromEntity(entityDataCommerce);
                movBll.InsertMovement("DataCommerce", "Datos de comercio", "U", entityDataCommerce.cdgimnasio, previousValues, newValues);
            }
        }

        /// <summary>
        /// Deletes the gym's row with no audit movement. With an unknown id, or one of another gym,
        /// DeleteOnSubmit receives null, which LINQ to SQL rejects with an ArgumentNullException.
        /// </summary>
        public void delete(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                DataCommerce entityDataCommerce = new DataCommerce();
                entityDataCommerce = dataContext.DataCommerce.FirstOrDefault(x => x.DataCommerceID == id && x.cdgimnasio == cdgimnasio);
                dataContext.DataCommerce.DeleteOnSubmit(entityDataCommerce);
                dataContext.SubmitChanges();
            }
        }
    }
}
