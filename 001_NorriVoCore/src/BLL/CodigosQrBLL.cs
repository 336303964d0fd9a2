/*
 * Handles QR access codes for gyms: it resolves a code to its holder's identification, checks
 * access through a stored procedure, records entries refused for body temperature, and deactivates
 * codes with an audit record. Every method opens its own data context, chosen by the constructor's
 * gym code, and disposes it before returning, so no state is shared between calls.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System;
    using System.Linq;
    using System.Web;

    public class CodigosQrBLL
    {
        private int _cdgimnasio = 0;

        public CodigosQrBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public CodigosQrBLL()
        {
            _cdgimnasio = 0;
        }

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
        /// Both sides are trimmed, so spaces around the code do not block a match, and only active
        /// codes of the given gym count. The result is the identification with a flag digit
        /// appended: identifi "12345" with isClient true gives "123451", with isClient false or
        /// null it gives "123450", and no match gives "0".
        /// </summary>
        public string GetIdByQR(string qr, int cdgimnasio)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                var _responseData = new eCodigosQr.datosClienteIdentificacion();
                _responseData = _objCn.gim_codigosQr.Where(c => c.qr.Trim() == qr.Trim() && c.cdgimnasio == cdgimnasio && c.bitActivo == true)
                    .Select(c => new eCodigosQr.datosClienteIdentificacion
                    {
                        identifi = c.identifi,
                        isClient = (c.isClient == null ? false : (bool)c.isClient)
                    }).FirstOrDefault();
                if (_responseData == null)
                {
                    return "0";
                }
                return _responseData.identifi + (_responseData.isClient == true ? 1 : 0);
            }
        }

        /// <summary>
        /// Stores one refused entry with a fixed reason text; SubmitChanges throws if the insert
        /// fails, so a normal return means the row was written.
        /// </summary>
        public bool canceledForTemperature(string qr, int cdgimnasio, int branch, int temperature, string id, DateTime entryHour)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                var data = new gim_canceledForTemperature();
                data.qr = qr;
                data.cdgimnasio = cdgimnasio;
                data.branchId = branch;
                data.temperature = temperature;
                data.entryHour = entryHour;
                data.identifi = id;
                data.reason = "Temperatura corporal anormal";

                _objCn.gim_canceledForTemperature.InsertOnSubmit(data);
                _objCn.SubmitChanges();
                if (data == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The adapter opens and closes the connection around Fill, and the table is named
        /// tblValidationAccess.
        /// </summary>
        public System.Data.DataTable validationAccess(string qr, int cdgimnasio)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                string conn = _objCn.Connection.ConnectionString;
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(conn);
                System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand("sp_ValidationAccessCodigoQr", con);
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.CommandTimeout = 0;
                com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                com.Parameters.AddWithValue("@qr", qr);

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(com);
                da.Fill(dt);
                con.Close();
                dt.TableName = "tblValidationAccess";
                return dt;
            }
        }

        /// <summary>
        /// The code is looked up by both id and gym, so an id from another gym throws as not found.
        /// A JSON snapshot is taken before bitActivo changes and again after SubmitChanges, giving
        /// the movement log a before and after image. The deactivation is already saved when the
        /// log insert runs, so a logging failure does not undo it.
        /// </summary>
        public bool disableAccessCodes(int codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                var qr = new gim_codigosQr();
                qr = _objCn.gim_codigosQr.Where(p => p.PK_codigoId == codigo && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (qr == null)
                {
                    throw new Exception("No se encontró el código QR.");
                }
                var _objBLLMovements = new MovementsBll(qr.cdgimnasio);
                var _convert = new NorriVo.Core.Helpers.ConvertEntityToJSON<gim_codigosQr>();
                var _register = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = "",
                    TableName = "gim_codigosQr",
                    TableNameShow = "codigosQr",
                    TypeMovemnt = "U",
                    cdgimnasio = qr.cdgimnasio,
                    RegisterBefore = _convert.GetJSONFromEntity(qr)
                };

                qr.bitActivo = false;
                _objCn.SubmitChanges();
                _register.RegisterAfter = _convert.GetJSONFromEntity(qr);
                _objBLLMovements.Insert(_register);

                return true;
            }
        }
    }
}
