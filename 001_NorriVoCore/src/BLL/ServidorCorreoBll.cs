/*
 * Reads and saves each gym's mail and SMS sending configuration, and counts the SMS messages sent
 * in a date range. The Get methods open a data context from the gym id they are passed.
 * consultarSmsEnviados and saveInfoMailServer use instanciaOBJCn instead, so their database
 * depends on the gym id given to the constructor (0 means the default context). Each save writes a
 * JSON before/after snapshot through MovementsBll.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace NorriVo.Core.BLL
{
    public class ServidorCorreoBll
    {
        /// <summary>
        /// Returns the first configuration row of the gym, or null when it has none.
        /// </summary>
        public gim_servidor_correo GetServidorByIdGimnasio(int IdGimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(IdGimnasio))
            {
                return db.gim_servidor_correo.FirstOrDefault(p => p.cdgimnasio == IdGimnasio);
            }
        }

        /// <summary>
        /// The gym id only selects the database. Rows are filtered by bit_estado alone, so every
        /// active SMS platform in that database is returned.
        /// </summary>
        public List<gim_plataformasSMS> GetplataformasSMS(int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                return db.gim_plataformasSMS.Where(p=>p.bit_estado==true).ToList();
            }
        }

        public List<eListaServidorCorreo> GetServidorByIdGimnasioRest(int IdGimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(IdGimnasio))
            {
                // Projects the server, port, user and password into DTOs. Distinct removes rows
                // whose four values are all equal. If nothing matches, the result is an empty
                // list.
                return db.gim_servidor_correo.Where(correo => correo.cdgimnasio == IdGimnasio).Select(
                es => new eListaServidorCorreo
                {
                    servidorsmtp = es.sc_ServidorSMTP,
                    puerto = es.sc_Puerto,
                    usuario = es.sc_Usuario,
                    contraseña = es.sc_Password
                }).Distinct().ToList();
            }
        }


        /// <summary>
        /// Runs the GetTextMessagesSent stored procedure on a separate ADO.NET connection built
        /// from the context's connection string. It returns the "cantidad" value of the first
        /// result row as text; for example, cantidad 42 gives "SMS enviados: 42". If the procedure
        /// returns no rows, Rows[0] throws.
        /// </summary>
        public string consultarSmsEnviados(DateTime fechaInicial, DateTime fechafinal, int cdgimnasio) {
            using (AbstractEntityDataContext conexion = instanciaOBJCn())
            {
                string connectionString = conexion.Connection.ConnectionString;
                string sql = "GetTextMessagesSent";

                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    cnn.Open();
                    DataTable dt = new DataTable();
                    using (SqlCommand cmd1 = new SqlCommand(sql, cnn))
                    {

                        cmd1.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command wait without limit.
                        cmd1.CommandTimeout = 0;
                        cmd1.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd1.Parameters.AddWithValue("@fechaInicial", fechaInicial);
                        cmd1.Parameters.AddWithValue("@fechaFinal", fechafinal);
                        SqlDataReader reader = cmd1.ExecuteReader();
                        dt.Load(reader);
                        cnn.Dispose();
                        return "SMS enviados: " + dt.Rows[0]["cantidad"].ToString();
                    }

                }
            }
        }

        /// <summary>
        /// Chooses the database that instanciaOBJCn opens; 0 selects the context's default
        /// constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        public ServidorCorreoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public ServidorCorreoBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Inserts or updates the single configuration row keyed by objGet.cdgimnasio, then records
        /// the change as a movement. The record is "I" for an insert with an empty before-snapshot,
        /// or "U" for an update with the prior row as JSON. The method always returns true on
        /// completion; a failure in SubmitChanges or in the movement write surfaces as an exception
        /// instead. The row is read and written in the database chosen by the constructor's gym id,
        /// not by objGet.cdgimnasio.
        /// </summary>
        public bool saveInfoMailServer(eServidorCorreo objGet)
        {
            bool response = false;
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                MovementsBll movimientos = new MovementsBll(objGet.cdgimnasio);
                ConvertEntityToJSON<gim_servidor_correo> jsonConvert = new ConvertEntityToJSON<gim_servidor_correo>();

                gim_servidor_correo info = new gim_servidor_correo();
                info = db.gim_servidor_correo.FirstOrDefault(p => p.cdgimnasio == objGet.cdgimnasio);
                string entityBefore = string.Empty;
                if (info == null)
                {
                    gim_servidor_correo item = new gim_servidor_correo();
                    // On insert, bits_replica and sc_bool_modificado get fixed values rather than
                    // the caller's. On update, both are copied from objGet.
                    item.bits_replica = "111111111111111111111111111111";
                    item.sc_ServidorSMTP = objGet.sc_ServidorSMTP;
                    item.sc_Puerto = objGet.sc_Puerto;
                    item.sc_Usuario = objGet.sc_Usuario;
                    item.sc_Password = objGet.sc_Password;
                    item.cdgimnasio = objGet.cdgimnasio;
                    item.sc_bool_modificado = true;
                    item.sc_ModCom_confenv_SMS_login = objGet.sc_ModCom_confenv_SMS_login;
                    item.sc_ModCom_confenv_SMS_pwd = objGet.sc_ModCom_confenv_SMS_pwd;
                    item.sc_ModCom_confenv_SMS_codigopais = objGet.sc_ModCom_confenv_SMS_codigopais;
                    item.sc_ModCom_confenv_MAIL_login = objGet.sc_ModCom_confenv_MAIL_login;
                    item.sc_ModCom_confenv_MAIL_pwd = objGet.sc_ModCom_confenv_MAIL_pwd;
                    item.sc_ModCom_confenv_MAIL_mailboxFromId = objGet.sc_ModCom_confenv_MAIL_mailboxFromId;
                    item.sc_ModCom_confenv_MAIL_mailboxReplyId = objGet.sc_ModCom_confenv_MAIL_mailboxReplyId;
                    item.sc_ModCom_confenv_MAIL_mailboxReportId = objGet.sc_ModCom_confenv_MAIL_mailboxReportId;
                    item.sc_ModCom_confenv_MAIL_packageId = objGet.sc_ModCom_confenv_MAIL_packageId;
                    item.sc_ModCom_confenv_MAIL_apiKey = objGet.sc_ModCom_confenv_MAIL_apiKey;
                    item.sc_ModCom_confenv_MAIL_URL = objGet.sc_ModCom_confenv_MAIL_URL;
                    item.sc_txtRemitente = objGet.sc_txtRemitente;
                    item.sc_bitInactivo = objGet.sc_bitInactivo;
                    item.sc_intContEnvios = objGet.sc_intContEnvios;
                    item.sc_intLimiteEnvioMasivo = objGet.sc_intLimiteEnvioMasivo;
                    item.int_codigoPFM = objGet.int_codigoPFM;
                    db.gim_servidor_correo.InsertOnSubmit(item);
                    // Saves the row before taking the after-snapshot, so the JSON written to the
                    // movement reflects the stored row.
                    db.SubmitChanges();
                    string entityAfter = jsonConvert.GetJSONFromEntity(item);
                    movimientos.InsertMovement(
                        "gim_servidor_correo", 
                        "Servidor de correo", 
                        "I",
                        item.cdgimnasio,
                        entityBefore,
                        entityAfter);
                    response = true;
                }
                else
                {
                    // The before-snapshot must be taken before any field is overwritten. Otherwise
                    // the movement would record the new values on both sides.
                    entityBefore = jsonConvert.GetJSONFromEntity(info);
                    info.sc_ServidorSMTP = objGet.sc_ServidorSMTP;
                    info.sc_Puerto = objGet.sc_Puerto;
                    info.sc_Usuario = objGet.sc_Usuario;
                    info.sc_Password = objGet.sc_Password;
                    info.sc_bool_modificado = objGet.sc_bool_modificado;
                    info.sc_ModCom_confenv_SMS_login = objGet.sc_ModCom_confenv_SMS_login;
                    info.sc_ModCom_confenv_SMS_pwd = objGet.sc_ModCom_confenv_SMS_pwd;
                    info.sc_ModCom_confenv_SMS_codigopais = objGet.sc_ModCom_confenv_SMS_codigopais;
                    info.sc_ModCom_confenv_MAIL_login = objGet.sc_ModCom_confenv_MAIL_login;
                    info.sc_ModCom_confenv_MAIL_pwd = objGet.sc_ModCom_confenv_MAIL_pwd;
                    info.sc_ModCom_confenv_MAIL_mailboxFromId = objGet.sc_ModCom_confenv_MAIL_mailboxFromId;
                    info.sc_ModCom_confenv_MAIL_mailboxReplyId = objGet.sc_ModCom_confenv_MAIL_mailboxReplyId;
                    info.sc_ModCom_confenv_MAIL_mailboxReportId = objGet.sc_ModCom_confenv_MAIL_mailboxReportId;
                    info.sc_ModCom_confenv_MAIL_packageId = objGet.sc_ModCom_confenv_MAIL_packageId;
                    info.sc_ModCom_confenv_MAIL_apiKey = objGet.sc_ModCom_confenv_MAIL_apiKey;
                    info.sc_ModCom_confenv_MAIL_URL = objGet.sc_ModCom_confenv_MAIL_URL;
                    info.sc_txtRemitente = objGet.sc_txtRemitente;
                    info.bits_replica = objGet.bits_replica;
                    info.sc_bitInactivo = objGet.sc_bitInactivo;
                    info.sc_intContEnvios = objGet.sc_intContEnvios;
                    info.sc_intLimiteEnvioMasivo = objGet.sc_intLimiteEnvioMasivo;
                    info.int_codigoPFM = objGet.int_codigoPFM;

                    db.SubmitChanges();
                    string entityAfter = jsonConvert.GetJSONFromEntity(info);
                    movimientos.InsertMovement(
                        "gim_servidor_correo", 
                        "Servidor de correo",
                        "U",
                        info.cdgimnasio,
                        entityBefore,
                        entityAfter);
                    response = true;
                }
            }
            return response;
        }

        /// <summary>
        /// Builds a new context on each call; every caller disposes it through using.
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
    }
}
