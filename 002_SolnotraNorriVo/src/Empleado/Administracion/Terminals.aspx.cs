/*
 * Serves terminal data to client script through static page methods. Each method first reads the
 * staff ObjSession from Session["Empleado"] and throws "DeadSession" when it is absent, then calls
 * a BLL object scoped by the session's cdgimnasio. Type and dial-type lookups are flattened into
 * value and description pairs for dropdowns. SaveTerminal validates the input, sets gymId from the
 * session and rejects an IP address already used by another terminal of the same branch, then
 * inserts or updates. gridClientMessage is a plain set of string fields with no logic here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.MelleTiaControler;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public class Terminals : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Web Methods

        /// <summary>
        /// Page methods are static, so the session is reached through HttpContext.Current; the new
        /// ObjSession is replaced at once by the session value.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetTerminalTypes()
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null)
                throw new Exception("DeadSession");

            var objTerminalTypeBll = new TerminalTypeBll();
            List<eTerminalType> terminalTypes = objTerminalTypeBll.GetTerminalTypes();
            var entity = new List<DropDownInfoEntityString>();


            // A null result from the BLL yields an empty list rather than null.
            if (terminalTypes != null)
            {
                foreach (eTerminalType p in terminalTypes)
                {
                    // Ids are converted to strings because DropDownInfoEntityString carries string
                    // values.
                    DropDownInfoEntityString info = new DropDownInfoEntityString()
                    {
                        Description = p.description,
                        Value = p.terminalTypeId.ToString()
                    };
                    entity.Add(info);
                }
            }

            return entity;
        }

        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDialTypes()
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null)
                throw new Exception("DeadSession");

            var objDialTypeBll = new DialTypeBll();
            List<eDialType> dialTypes = objDialTypeBll.GetDialTypes();
            var entity = new List<DropDownInfoEntityString>();

            if (dialTypes != null)
            {
                foreach (eDialType p in dialTypes)
                {
                    var info = new DropDownInfoEntityString()
                    {
                        Description = p.description,
                        Value = p.dialTypeId.ToString()
                    };
                    entity.Add(info);
                }
            }

            return entity;
        }

        [System.Web.Services.WebMethod]
        public static List<eTerminal> GetTerminals(int branchId, string name, string ipAddress, int terminalType)
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null)
                throw new Exception("DeadSession");

            var parameters = new List<eTerminal>();
            var bllTerminal = new TerminalsBll();

            // The first argument comes from the session's cdgimnasio, not from the caller; the
            // other four filters are passed through as received.
            parameters = bllTerminal.GetTerminals(sesion.cdgimnasio, branchId, name, ipAddress, terminalType);

            return parameters;
        }


        [System.Web.Services.WebMethod]
        public static List<eTerminal> GetTerminalsList()
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null)
                throw new Exception("DeadSession");

            var parameters = new List<eTerminal>();
            var bllTerminal = new TerminalsBll();

            // The fixed arguments 0, "", "" and 0 fill the same branch, name, IP and type
            // positions that GetTerminals takes from the caller.
            parameters = bllTerminal.GetTerminalsActivos(sesion.cdgimnasio, 0, "", "", 0);

            return parameters;
        }

        [System.Web.Services.WebMethod]
        public static eTerminal GetTerminal(int terminalId, int branchId)
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null)
                throw new Exception("DeadSession");

            var parameter = new eTerminal();
            var bllParameters = new TerminalsBll();

            parameter = bllParameters.GetTerminal(sesion.cdgimnasio, branchId, terminalId);

            return parameter;
        }

        /// <summary>
        /// Returns the BLL result. Bad input and duplicate IP addresses come back as exceptions
        /// with messages for the user, not as false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool SaveTerminal(eTerminal terminal)
        {
            bool response = false;

            var sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null)
                throw new Exception("DeadSession");


            if (terminal != null && ValidateData(terminal))
            {
                var bllParameter = new TerminalsBll();
                // gymId is overwritten from the session before the lookup and the write.
                terminal.gymId = sesion.cdgimnasio;

                // Looked up once before choosing between insert and update, because both paths
                // check it.
                var parameter = bllParameter.GetByIpAddress(sesion.cdgimnasio, terminal.branchId, terminal.ipAddress);

                // An update needs both a nonzero terminalId and updateState; otherwise the
                // terminal is inserted. For example, terminalId 7 with updateState false goes to
                // Insert.
                if (terminal.terminalId != 0 && terminal.updateState)
                {
                    // On update, an existing terminal with the same IP is accepted only when its
                    // ter_intId equals this terminalId.
                    if (parameter != null && parameter.ter_intId != terminal.terminalId)
                    {
                        throw new Exception("No es posible guardar, ya existe una terminal con esta dirección IP en la sucursal.");
                    }

                    response = bllParameter.Update(terminal);
                }
                else
                {
                    // On insert, any terminal already holding that IP in the branch blocks the
                    // save.
                    if (parameter != null)
                    {
                        throw new Exception("No es posible guardar, ya existe una terminal con esta dirección IP en la sucursal.");
                    }

                    response = bllParameter.Insert(terminal);
                }

                return response;
            }
            else
            {
                throw new Exception("No se envió la información de forma correcta, no es posible guardar.");
            }
        }

        /// <summary>
        /// Validar infomación requerida
        /// </summary>
        /// <returns></returns>
        private static bool ValidateData(eTerminal terminal)
        {
            // The checks run in order and throw on the first failure, so this method either
            // returns true or throws. For example, an empty name together with branch 0 reports
            // only the name.
            if (terminal.name == string.Empty)
            {
                throw new Exception("Debe ingresar el nombre de la terminal.");
            }

            if (terminal.ipAddress == string.Empty)
            {
                throw new Exception("Debe ingresar la dirección IP de la terminal.");
            }

            if (terminal.branchId == 0)
            {
                throw new Exception("Recuerda seleccionar la sucursal.");
            }

            if (terminal.terminalType == 0)
            {
                throw new Exception("Recuerda seleccionar el tipo terminal.");
            }

            if (terminal.dialTypeId == 0)
            {
                throw new Exception("Recuerda seleccionar el tipo de marcación.");
            }

            return true;
        }

        #endregion Web Methods
    }

    public class gridClientMessage
    {
        public String codigo;
        public String tipo;
        public String orden;
        public String mensaje;
        public String duracion;
        public String fechaInicio;
        public String horaInicio;
        public String fechaFinal;
        public String horaFinal;
        public String sucursal;
        public String estado;
        public String imagen;
        public String descripcion;
        public String urlRedirect;
    }
}
