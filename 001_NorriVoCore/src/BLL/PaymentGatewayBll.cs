/*
 * Queries and maintains PaymentGateway records, returned either as entities or mapped to
 * ePaymentGateway and eGenericEntity. Every method opens its own data context through
 * instanciaOBJCn, and the gym code given to the constructor is the only state the instance holds.
 * Most reads skip rows flagged Del, and removal is a soft delete: deletePaymentGateway sets Del
 * and passes the object to updatePaymentGateway. New records go through validateData and
 * validateUniqueRecord before the insert, while edits load the stored row, overwrite its fields
 * and submit.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class PaymentGatewayBll
    {
        /// <summary>
        /// Set only by the constructors and read only by instanciaOBJCn.
        /// </summary>
        int _cdgimnasio = 0;

        public PaymentGatewayBll()
        {
            _cdgimnasio = 0;
        }

        public PaymentGatewayBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public PaymentGateway getPaymenGatewayByGym(int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                PaymentGateway pGateaway = new PaymentGateway();
                // Joins gateways to gim_gimnasio on the gym's paymentGatewayID, so the result is
                // the gateway the gym points to. It is null if the gym is absent or its id matches
                // no gateway, and Del is not checked here.
                pGateaway = (from p in dbContext.PaymentGateway
                             join t in dbContext.gim_gimnasio on p.PaymentGatewayID equals t.paymentGatewayID
                             where t.cdgimnasio == cdgimnasio
                             select p).FirstOrDefault();

                return pGateaway;
            }
        }

        public PaymentGateway getPaymentGatewayByTran(int cdgimnasio, string refernce)
        {
            using (var dbContext = instanciaOBJCn())
            {
                PaymentGateway pGateaway = new PaymentGateway();
                // Finds the gateway recorded on the transaction with this reference in this gym; a
                // transaction with the same reference in another gym is not matched.
                pGateaway = (from p in dbContext.PaymentGateway
                             join t in dbContext.PEL_Transaccion on p.PaymentGatewayID equals t.tran_PaymentGatewayId
                             where t.tran_strReferencia == refernce && t.cdgimnasio == cdgimnasio
                             select p).FirstOrDefault();

                return pGateaway;
            }
        }

        public List<PaymentGateway> getPaymentGateway()
        {
            using (var dbContext = instanciaOBJCn())
            {
                List<PaymentGateway> payment = new List<PaymentGateway>();
                payment = dbContext.PaymentGateway.Where(PG => PG.Del == false).ToList();
                return payment;
            }
        }

        public List<ePaymentGateway> getePaymentGateway(int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                List<ePaymentGateway> payment = new List<ePaymentGateway>();
                // The cdgimnasio argument is only copied into each result and does not filter the
                // query. A null Test becomes false and null URLs become empty strings, so the
                // three URL fields are never null in the mapped objects.
                payment = dbContext.PaymentGateway.Where(PG => PG.Del == false).Select(PG => new ePaymentGateway
                {
                    cdgimnasio = cdgimnasio,
                    code = PG.Code,
                    name = PG.Name,
                    nameImage = PG.NameImage,
                    test = PG.Test == null ? false : PG.Test,
                    paymentGatewayID = PG.PaymentGatewayID,
                    urlApi = PG.UrlApi == null ? "" : PG.UrlApi,
                    urlInformation = PG.UrlInformation == null ? "" : PG.UrlInformation,
                    urlUniquePay = PG.urlCollect == null ? "": PG.urlCollect
                }).ToList();

                return payment;
            }
        }

        public ePaymentGateway getDataPaymentGateway(int paymentGatewayID, int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                ePaymentGateway payment = new ePaymentGateway();
                // Uses the same mapping as getePaymentGateway, limited to one id, and returns null
                // when that id is missing or soft-deleted.
                payment = dbContext.PaymentGateway.Where(PG => PG.Del == false && PG.PaymentGatewayID == paymentGatewayID).Select(PG => new ePaymentGateway
                {
                    cdgimnasio = cdgimnasio,
                    code = PG.Code,
                    name = PG.Name,
                    nameImage = PG.NameImage,
                    test = PG.Test == null ? false : PG.Test,
                    paymentGatewayID = PG.PaymentGatewayID,
                    urlApi = PG.UrlApi == null ? "" : PG.UrlApi,
                    urlInformation = PG.UrlInformation == null ? "" : PG.UrlInformation,
                    urlUniquePay = PG.urlCollect == null ? "" : PG.urlCollect
                }).FirstOrDefault();

                return payment;
            }
        }

        public List<eGenericEntity> getListPaymentGateway()
        {
            using (var dbContext = instanciaOBJCn())
            {
                List<eGenericEntity> payment = new List<eGenericEntity>();
                // Projects each active gateway to its id, with Name as value and Code as valueAux.
                payment = dbContext.PaymentGateway.Where(PG => PG.Del == false).Select(PG => new eGenericEntity
                {
                    id = PG.PaymentGatewayID,
                    value = PG.Name,
                    valueAux = PG.Code
                }).ToList();

                return payment;
            }
        }

        public PaymentGateway getPaymentGateway(string description)
        {
            using (var dbContext = instanciaOBJCn())
            {
                PaymentGateway payment = new PaymentGateway();
                // Both sides are trimmed, so "Card " matches a stored "Card". Deleted gateways are
                // ignored, so a name held only by a deleted gateway gives null.
                payment = dbContext.PaymentGateway.Where(PG => PG.Name.Trim() == description.Trim() && PG.Del == false).FirstOrDefault();
                return payment;
            }
        }

        public PaymentGateway getPaymentGateway(int id)
        {
            using (var dbContext = instanciaOBJCn())
            {
                PaymentGateway payment = new PaymentGateway();
                payment = dbContext.PaymentGateway.Where(PG => PG.PaymentGatewayID == id && PG.Del == false).FirstOrDefault();
                return payment;
            }
        }

        public bool savePaymentGateway(PaymentGateway payment)
        {
            using (var dbContext = instanciaOBJCn())
            {
                PaymentGateway paymentGt = new PaymentGateway();

                // Uniqueness is checked on a separate context through the trimmed, active-only
                // name lookup, so a name used only by a deleted gateway passes.
                paymentGt = getPaymentGateway(payment.Name);
                if (paymentGt != null)
                {
                    throw new Exception("Ya existe una pasarela de pago con este nombre");
                }

                // The passed entity is inserted unchanged, so its Del flag, dates and user fields
                // are whatever the caller set.
                dbContext.PaymentGateway.InsertOnSubmit(payment);
                dbContext.SubmitChanges();

                return true;
            }
        }

        public void saveNewPaymentGateway(ePaymentGateway paymentGateway)
        {
            using (var dbContext = instanciaOBJCn())
            {
                // Validation runs before anything is built, so an empty field or a duplicate name
                // throws and nothing is inserted.
                validateData(paymentGateway);
                // This check compares Name exactly and includes deleted rows, unlike the lookup
                // used by savePaymentGateway, so a name held by a soft-deleted gateway is rejected
                // here.
                validateUniqueRecord(paymentGateway.name);

                PaymentGateway payment = new PaymentGateway();

                payment.Code = paymentGateway.code;
                // The creation time comes from the local clock, and DateModification and
                // UserModification stay unset on a new record.
                payment.DateCreation = DateTime.Now;
                payment.Del = false;
                payment.Name = paymentGateway.name;
                payment.NameImage = paymentGateway.nameImage;
                payment.Test = paymentGateway.test;
                payment.UrlApi = paymentGateway.urlApi;
                payment.UrlInformation = paymentGateway.urlInformation;
                payment.urlCollect = paymentGateway.urlUniquePay;
                payment.UserCreation = paymentGateway.user;

                dbContext.PaymentGateway.InsertOnSubmit(payment);
                dbContext.SubmitChanges();
            }
        }

        public void saveEditPaymentGateway(ePaymentGateway paymentGateway)
        {
            using (var dbContext = instanciaOBJCn())
            {
                // Only field validation runs on edit, and the name is not compared with other
                // gateways.
                validateData(paymentGateway);

                PaymentGateway payment = new PaymentGateway();
                // The Del filter makes a soft-deleted gateway not found, so trying to edit one
                // throws.
                payment = dbContext.PaymentGateway.Where(PG => PG.PaymentGatewayID == paymentGateway.paymentGatewayID && PG.Del == false).FirstOrDefault();

                if (payment == null)
                    throw new Exception("No se encontró pasarela a editar");

                payment.Code = paymentGateway.code;
                payment.DateModification = DateTime.Now;
                // Del is written back as false, which it already is given the filter above.
                payment.Del = false;
                payment.Name = paymentGateway.name;
                payment.NameImage = paymentGateway.nameImage;
                payment.Test = paymentGateway.test;
                payment.UrlApi = paymentGateway.urlApi;
                payment.UrlInformation = paymentGateway.urlInformation;
                payment.urlCollect = paymentGateway.urlUniquePay;
                payment.UserModification = paymentGateway.user;

                dbContext.SubmitChanges();
            }
        }

        private void validateData(ePaymentGateway paymentGateway)
        {
            // Checks stop at the first empty field, in the order below. Each value is trimmed
            // first, so whitespace alone counts as empty, and a null field makes Trim throw
            // NullReferenceException instead of raising the message.
            if (paymentGateway.name.Trim() == "")
                throw new Exception("No se permite vacio en el campo Nombre");
            if (paymentGateway.urlApi.Trim() == "")
                throw new Exception("No se permite vacio en el campo URL Api");
            if (paymentGateway.code.Trim() == "")
                throw new Exception("No se permite vacio en el campo Código");
            if (paymentGateway.urlInformation.Trim() == "")
                throw new Exception("No se permite vacio en el campo URL Información");
            if (paymentGateway.nameImage.Trim() == "")
                throw new Exception("No se permite vacio en el campo Nombre de imagen");
        }

        private void validateUniqueRecord(string paymentGateway)
        {
            using (var dbContext = instanciaOBJCn())
            {
                // Compares the name exactly, without trimming and without a Del filter, on its own
                // context.
                PaymentGateway payment = dbContext.PaymentGateway.Where(p => p.Name == paymentGateway).FirstOrDefault();

                if (payment != null)
                    throw new Exception("Ya existe una pasarela con nombre " + paymentGateway);
            }
        }

        public bool updatePaymentGateway(PaymentGateway payment)
        {
            using (var dbContext = instanciaOBJCn())
            {
                PaymentGateway paymentGt = new PaymentGateway();
                paymentGt = dbContext.PaymentGateway.Where(
                    PG => PG.PaymentGatewayID == payment.PaymentGatewayID && PG.Del == false
                ).FirstOrDefault();

                if (paymentGt == null)
                {
                    throw new Exception("No existe pasarela con este código");
                }

                // Only Name, the modification stamp and Del are taken from the input, and Del can
                // be set to true here but never cleared back to false.
                paymentGt.Name = payment.Name;
                paymentGt.DateModification = payment.DateModification;
                paymentGt.UserModification = payment.UserModification;
                if (payment.Del == true)
                    paymentGt.Del = true;
                dbContext.SubmitChanges();

                return true;
            }
        }

        public bool deletePaymentGateway(PaymentGateway payment)
        {
            PaymentGateway paymentGt = new PaymentGateway();

            // A missing or already-deleted id throws here. Otherwise the caller's object is marked
            // deleted and handed on, so its Name, DateModification and UserModification also
            // overwrite the stored row.
            paymentGt = getPaymentGateway(payment.PaymentGatewayID);
            if (paymentGt != null)
            {
                payment.Del = true;
                return updatePaymentGateway(payment);
            }

            throw new Exception("No existe pasarela con este código");
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A code of 0 selects the parameterless context, and any other value, including a
            // negative one, is passed to the constructor that takes a gym code.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            } else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
