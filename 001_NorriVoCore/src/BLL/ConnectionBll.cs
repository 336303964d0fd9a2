/*
 * Builds a connection string for a company. It gets the company through CompanyBll, asks the SOAP
 * client for the connection parts, decrypts each part and joins them in "Data Source=…;Initial
 * Catalog=…" form, then returns the whole string encrypted again. The parameterless overload reads
 * cdgimnasio from the query-string "id" and caches the result in the session under "Channel". The
 * int overload leaves the session untouched.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using NorriVo.Core.MelleTiaControler;
using NorriVo.Core.wsMelleTiaCore;
using System;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ConnectionBll
    {
        /// <summary>
        /// Needs HttpContext.Current. A cached sChannel is returned as is, whatever the current
        /// query-string id is.
        /// </summary>
        public String getConnection()
        {
            sChannel objChanel = new sChannel();
            // Session can be null, so both checks come before the cast.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["Channel"] != null)
            {
                objChanel = (sChannel)HttpContext.Current.Session["Channel"];

                if (objChanel != null)
                    return objChanel.channelString;
            }

            Int32 cdGimnasio;

            try
            {
                // A missing "id" fails at ToString, and non-numeric text fails in Convert; either
                // exception propagates.
                cdGimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            CompanyBll comBll = new CompanyBll();
            eCompany objCompany = new eCompany();
            objCompany = comBll.get(cdGimnasio);
            eConnection connection = new eConnection();
            connection = ws.getConnectionByCompanyApplication(objCompany.companyIDMelleTia, objCompany.applicationID);
            if (connection == null)
            {
                throw new Exception("No se encontro cadena de conexión");
            }
            // Null parts become empty strings, so decrypt never receives null.
            String server = decrypt(connection.server == null ? "" : connection.server);
            String dataBase = decrypt(connection.dataBase == null ? "" : connection.dataBase);
            String userDataBase = decrypt(connection.userDataBase == null ? "" : connection.userDataBase);
            String passwordDataBase = decrypt(connection.passwordDataBase == null ? "" : connection.passwordDataBase);

            // With parts srv1, gym, u and p this gives "Data Source=srv1;Initial Catalog=gym;User
            // ID=u;Password=p;".
            String connectionString = "Data Source=" + server + ";Initial Catalog=" + dataBase + ";User ID=" + userDataBase + ";Password=" + passwordDataBase + ";";
            connectionString = encrypt(connectionString);

            sChannel objChannel = new sChannel()
            {
                channelString = connectionString,
                cdgimnasio = cdGimnasio
            };

            // Without a session nothing is cached, and every call queries the service again.
            if (HttpContext.Current.Session != null)
                HttpContext.Current.Session["Channel"] = objChannel;

            return connectionString;
        }

        /// <summary>
        /// Any exception from the service call is replaced by the same "not found" exception used
        /// for a null reply.
        /// </summary>
        public String getConnection(Int32 cdgimnasio)
        {
            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            CompanyBll comBll = new CompanyBll();
            eCompany objCompany = new eCompany();
            objCompany = comBll.get(cdgimnasio);
            eConnection connection = new eConnection();
            try
            {
                connection = ws.getConnectionByCompanyApplication(objCompany.companyIDMelleTia, objCompany.applicationID);
            }
            catch (Exception)
            {
                connection = null;
            }
            if (connection == null)
            {
                throw new Exception("No se encontro cadena de conexión");
            }
            String server = decrypt(connection.server == null ? "" : connection.server);
            String dataBase = decrypt(connection.dataBase == null ? "" : connection.dataBase);
            String userDataBase = decrypt(connection.userDataBase == null ? "" : connection.userDataBase);
            String passwordDataBase = decrypt(connection.passwordDataBase == null ? "" : connection.passwordDataBase);

            String connectionString = "Data Source=" + server + ";Initial Catalog=" + dataBase + ";User ID=" + userDataBase + ";Password=" + passwordDataBase + ";";
            connectionString = encrypt(connectionString);
            sChannel objChannel = new sChannel()
            {
                channelString = connectionString,
                cdgimnasio = cdgimnasio
            };
            return connectionString;
        }

        /// <summary>
        /// Both helpers build a new dEncriptaDesdencripta on every call.
        /// </summary>
        public String decrypt(string connectionString)
        {
            dEncriptaDesdencripta objEncripta = new dEncriptaDesdencripta();
            return objEncripta.Desencripta(connectionString);
        }

        public String encrypt(string connectionString)
        {
            dEncriptaDesdencripta objEncripta = new dEncriptaDesdencripta();
            return objEncripta.Encripta(connectionString);
        }

    }
}
