/*
 * Serves a page's web methods for listing, reading, creating and editing billing resolution
 * records (gim_dian) for one gym. Each web method reads the "Empleado" session object, throws if
 * it is missing, and takes cdgimnasio (and the user name or NIT where needed) from the session
 * rather than from the client. Most public web methods only hand off to a private helper that
 * creates a DianBll and calls it. guardar is the exception: before an update it runs a stored
 * procedure and checks the submitted current number and upper range bound against each branch's
 * last invoice number, throwing an HTML-formatted message when they conflict. geteDianWithout maps
 * one record to an eDian and sets haveTechnologicalSupplier from the matching company row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;


namespace Solnotra.NorriVo.Empleado.Administracion
{
    /// <summary>
    /// Page class whose static web methods do the work; Page_Load only checks the session.
    /// </summary>
    public class Dian1 : System.Web.UI.Page
    {
        /// <summary>
        /// Returns early when ValidarSiHaySesion reports no active session; otherwise it reads the
        /// employee session object.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                {                
                    return;
                }

                ObjSession varSession = new ObjSession();
                varSession = (ObjSession)Session["Empleado"];
            }
            catch(Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Returns DianBll's table of all resolution records for the given gym.
        /// </summary>
        private static DataTable ConsultaPrincipal(int cdgimnasio)
        {
            try
            {
                DianBll dianBll=new DianBll();
                DataTable dt=new DataTable();
                dt = dianBll.DTDianAllGym(cdgimnasio);
                return dt;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Serializes the gym's resolution table to a JSON string; a missing session surfaces to
        /// the caller as an exception with message "SesionMuerta".
        /// </summary>
        [WebMethod]
        public static string WM_ConsultaPrincipal()
        {
            ObjSession varSession = new ObjSession();
            varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (varSession == null) throw new Exception("SesionMuerta");
            return JsonConvert.SerializeObject(ConsultaPrincipal(varSession.cdgimnasio));
        }

        /// <summary>
        /// Inserts a resolution through DianBll after stamping it with the session's gym and user
        /// name, so values sent by the client for those fields are overwritten.
        /// </summary>
        [WebMethod]
        public static void saveNewDian(eDian dian)
        {
            try
            {
                ObjSession varSession = new ObjSession();
                varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (varSession == null) throw new Exception("SessionFailed");
                dian.cdgimnasio = varSession.cdgimnasio;
                dian.user = varSession.NombreUsuario;
                saveDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Private helper shared only by saveNewDian; creates a DianBll per call.
        /// </summary>
        private static void saveDian(eDian dian)
        {
            try
            {
                DianBll dianBll = new DianBll();
                dianBll.saveDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the single record for the given code as JSON, restricted to the session's gym so
        /// a code from another gym is not looked up there.
        /// </summary>
        [WebMethod]
        public static string ConsultaDetalle(int codigo)
        {
            ObjSession varSession = new ObjSession();
            varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (varSession == null) throw new Exception("SesionMuerta");
            return JsonConvert.SerializeObject(ConsultaDetalle(codigo, varSession.cdgimnasio));
        }

        /// <summary>
        /// Looks up the record by both code and gym through DianBll.
        /// </summary>
        private static gim_dian ConsultaDetalle(int codigo, int cdgimnasio)
        {
            DianBll dianBll = new DianBll();
            gim_dian dian = new gim_dian();
            dian = dianBll.GetDianByIdDian(codigo, cdgimnasio);
            return dian;
        }
        /// <summary>
        /// Same flow as saveNewDian but routes to DianBll.editDian; the gym and user always come
        /// from the session.
        /// </summary>
        [WebMethod]
        public static void saveEditDian(eDian dian)
        {
            try
            {
                ObjSession varSession = new ObjSession();
                varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (varSession == null) throw new Exception("SessionFailed");
                dian.cdgimnasio = varSession.cdgimnasio;
                dian.user = varSession.NombreUsuario;
                editDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Private helper shared only by saveEditDian.
        /// </summary>
        private static void editDian(eDian dian)
        {
            try
            {
                DianBll dianBll = new DianBll();
                dianBll.editDian(dian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Saves a resolution from a loosely typed JSON object indexed by field name. A missing or
        /// empty dia_codigo means insert. Otherwise the existing record is loaded and, when found,
        /// invoice numbers are validated before an update. Returns an empty string on success;
        /// validation failures are thrown as exceptions whose messages contain HTML.
        /// </summary>
        [WebMethod]
        public static String guardar(object jsonGet)
        {
            ObjSession varSession = new ObjSession();
             AppCode.Funciones utilidad = new AppCode.Funciones();
      
            bool bl = false;
            string error = string.Empty;
            int cod=0;
            varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (varSession == null) throw new Exception("DeadSession");
            // cod stays 0 for a new record; a non-numeric value makes Convert.ToInt32 throw.
            if (((dynamic)jsonGet)["dia_codigo"] == null || ((dynamic)jsonGet)["dia_codigo"] == "") cod = 0;
            else cod = Convert.ToInt32(((dynamic)jsonGet)["dia_codigo"]);
            DianBll dian = new DianBll();
            gim_dian exists = new gim_dian();
            
            // Same test as above: exists stays null for new records, which forces the insert path
            // below.
            if (((dynamic)jsonGet)["dia_codigo"] == null || ((dynamic)jsonGet)["dia_codigo"] == "")
            {
                exists = null;
            }
            else
            {
                exists = dian.GetDianByIdDian(cod, varSession.cdgimnasio);
            }
           
            // bl records that an existing record was found, so the save below becomes an update.
            if (exists != null)
            {
                bl = true;
                AbstractEntityDataContext db = new AbstractEntityDataContext();
                string connetionString = db.Connection.ConnectionString;
                // The connection string is borrowed from the data context; SqlDataAdapter.Fill
                // opens the closed connection and closes it again.
                System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(connetionString);
                
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spConsultaConsecutivoDian]", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the stored procedure run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@cdgimnasio", varSession.cdgimnasio);
                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", cod);

                //declaramos un datatable donde se guardaran los datos de la consulta

                DataTable dt = new DataTable("XD");

                //usamos un dataadapter para ejecutar el procedimiento

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(dt);
                cnn.Close();
                // With no rows from the procedure there is nothing to compare, and the save
                // proceeds.
                if (dt.Rows.Count>0)
                {
                   
                    int factura = 0;
                    int actual = 0;
                    int inicio = 0;
                    int desde = 0;
                    int hasta = 0;
                    int newactual = 0;
                    int newinicio = 0;
                    string sucursal = string.Empty;
                    bool band = false;
                    bool band2 = false;

                    // The stored current number and upper bound are read from the first row only
                    // and used in both message headers.
                    actual = Convert.ToInt32 (dt.Rows[0]["actual"].ToString());
                    hasta = Convert.ToInt32(dt.Rows[0]["hasta"].ToString());

                    string error1 = "Debes cambiar el número actual de la resolución. </br> Se encontraron facturas que superan el número registrado. </br> Número actual resolución: <b>" + actual + "</b>";
                    
                    string error2 = "Debes cambiar el número de terminación (Rango superior) de la resolución. </br> Se encontraron facturas que superan ese número. </br> Número actual resolución: <b>" + actual + "</b></br>Rago superior actual: <b>" + hasta + "</b>"; 

                    // Each row is one branch (SUCURSAL) with its last invoice number in "factura".
                    // newinicio is read from dia_hasta_numero, so it holds the submitted upper
                    // bound.
                    for (int i = 0; i <= dt.Rows.Count-1; i++) {

                        factura = Convert.ToInt32( dt.Rows[i]["factura"].ToString());
                        inicio = Convert.ToInt32 (dt.Rows[i]["inicio"].ToString());
                        desde = Convert.ToInt32  (dt.Rows[i]["desde"].ToString());
                        newactual = Convert.ToInt32(((dynamic)jsonGet)["dia_numero_actual"]);
                        newinicio = Convert.ToInt32(((dynamic)jsonGet)["dia_hasta_numero"]);
                        sucursal = (dt.Rows[i]["SUCURSAL"].ToString());



                        // Trace: with actual=100, newactual=120 and factura=150, the invoice
                        // exceeds both, so it is added to error1. With factura=110 it exceeds only
                        // actual, and no check at all is made against the upper bound.
                        if (factura > actual)
                        {
                            if (factura > newactual)
                            {
                                error1 = error1 + "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + factura + "</b>";
                                band2 = true;
                            }
                        }
                        else if (factura > newactual)
                        {
                            error1 = error1 + "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + factura + "</b>";
                            band2 = true;
                        }
                        else if (factura> hasta)
                        {
                            if (factura > newinicio)
                            {
                                error2 = error2 + "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + factura + "</b>";
                                band = true;
                            }
                        }
                        else
                        {
                            if (factura > newinicio)
                            {
                                error2 = error2 + "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + factura + "</b>";
                                band = true;
                            }
                        }
                    }

                    // The upper-bound error is thrown first, so when both flags are set only
                    // error2 reaches the caller.
                    if (band)
                    {
                        throw new Exception(error2);
                    }

                    if (band2)
                    {
                        throw new Exception(error1);
                    }
                }
            }
            // Builds the entity to save directly from the JSON fields; any conversion failure
            // throws before anything is written.
            gim_dian row = new gim_dian();
            row.bits_replica = ((dynamic)jsonGet)["bits_replica"];
            row.bool_modificado_replica = Convert.ToBoolean(((dynamic)jsonGet)["bool_modificado_replica"]);
            row.cdgimnasio = varSession.cdgimnasio;
            row.dia_bitventaonline = Convert.ToBoolean(((dynamic)jsonGet)["dia_bitventaonline"]);
            // The key is set only on update; an insert leaves dia_codigo at its default.
            if (bl)
            {
                row.dia_codigo = Convert.ToInt32(((dynamic)jsonGet)["dia_codigo"]);
            }
            row.dia_desde_numero = Convert.ToInt32(((dynamic)jsonGet)["dia_desde_numero"]);
            row.dia_hasta_numero = Convert.ToInt32(((dynamic)jsonGet)["dia_hasta_numero"]);
            row.dia_imprimirresolucion = Convert.ToBoolean(((dynamic)jsonGet)["dia_imprimirresolucion"]);
            // dia_iva is derived from the percentage: "19" gives true and "0" gives false.
            if (Convert.ToInt32(((dynamic)jsonGet)["dia_iva_por"]) == 0)
            {
                row.dia_iva = false;
            }
            else
            {
                row.dia_iva = true;
            }
            bool tienediva = false;
            // Only the exact string "1" counts as tax included; any other value, including true,
            // leaves it false.
            if (((dynamic)jsonGet)["dia_iva_incluido"] == "1")
            {
                tienediva = true;
            }
            row.dia_iva_incluido = tienediva;
            row.dia_iva_por = Convert.ToInt32(((dynamic)jsonGet)["dia_iva_por"]);
            row.dia_mensaje1 = ((dynamic)jsonGet)["dia_mensaje1"];
            row.dia_mensaje2 = ((dynamic)jsonGet)["dia_mensaje2"];
            row.dia_mensaje3 = ((dynamic)jsonGet)["dia_mensaje3"];
            // dia_modificado is 0 on insert and set to 1 on update.
            row.dia_modificado = 0;
            row.dia_numero_actual = Convert.ToInt32(((dynamic)jsonGet)["dia_numero_actual"]);
            row.dia_numero_inicio = Convert.ToInt32(((dynamic)jsonGet)["dia_numero_inicio"]);
            row.dia_prefijo = ((dynamic)jsonGet)["dia_prefijo"];
            row.dia_regimen = ((dynamic)jsonGet)["dia_regimen"];
            row.dia_resolucion = ((dynamic)jsonGet)["dia_resolucion"];
            // Both paths return the untouched empty error string; failures come out only as
            // exceptions.
            if (bl)
            {
                row.dia_modificado = 1;
                row.User = varSession.NombreUsuario;
                dian.Update(row);
                return error;
            }
            else
            {
                row.User = varSession.NombreUsuario;
                dian.Insert(row);
                return error;
            }
        }
        /// <summary>
        /// Returns DianBll's combined resolution data for the session's gym and NIT.
        /// </summary>
        [WebMethod]
        public static eDataDian getDataDian()
        {
            try
            {
                ObjSession varSession = new ObjSession();
                varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (varSession == null) throw new Exception("SessionFailed");
                return getDataDian(varSession.cdgimnasio, varSession.NitGimnasio);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// This DianBll is built with the gym code, unlike the parameterless instances used above.
        /// </summary>
        private static eDataDian getDataDian(int cdgimnasio, string nit)
        {
            try
            {
                DianBll dian=new DianBll(cdgimnasio);
                return dian.getDataDianwithout(cdgimnasio,nit);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns one record as an eDian for the session's gym.
        /// </summary>
        [WebMethod]
        public static eDian geteDian(int code)
        {
            try
            {
                ObjSession varSession = new ObjSession();
                varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (varSession == null) throw new Exception("SessionFailed");
                return geteDian(code, varSession.cdgimnasio);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Reads the session again for the NIT without a null check, relying on the public overload
        /// having already checked it.
        /// </summary>
        private static eDian geteDian(int code, int cdgimnasio)
        {
            try
            {
                DianBll dian = new DianBll(cdgimnasio);
                ObjSession varSession = new ObjSession();
                varSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                return geteDianWithout(code,cdgimnasio,varSession.NitGimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an eDian from the gym_dian row matching both code and gym. It does not use the
        /// session, so the caller supplies the gym and NIT. FirstOrDefault yields null when nothing
        /// matches.
        /// </summary>
        public static eDian geteDianWithout(int code, int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                eDian dian = (from d in db.gim_dian
                           where d.dia_codigo == code && d.cdgimnasio == cdgimnasio
                           select new eDian()
                           {
                               actualNumber = d.dia_numero_actual,
                               bits_replica = d.bits_replica,
                               bool_modificado_replica = d.bool_modificado_replica,
                               cdgimnasio = cdgimnasio,
                               code = d.dia_codigo,
                               dia_bitventaonline = d.dia_bitventaonline,
                               name = d.dia_resolucion,
                               numberFrom = d.dia_desde_numero,
                               numberUp = d.dia_hasta_numero,
                               prefix = d.dia_prefijo,
                               printResolution = d.dia_imprimirresolucion ?? false,
                               regime = d.dia_regimen,
                               resolutionNumber = d.ResolutionNumber == null ? "" : d.ResolutionNumber,
                               finalDate = d.FinalDate == null ? "" : d.FinalDate.Value.Day.ToString().PadLeft(2, '0') + "-" + d.FinalDate.Value.Month.ToString().PadLeft(2, '0') + "-" + d.FinalDate.Value.Year.ToString(),
                               initialDate = d.InitialDate == null ? "" : d.InitialDate.Value.Day.ToString().PadLeft(2, '0') + "-" + d.InitialDate.Value.Month.ToString().PadLeft(2, '0') + "-" + d.InitialDate.Value.Year.ToString(),
                               initialNumber = d.dia_numero_inicio,
                               iva = d.dia_iva,
                               ivaIncluded = d.dia_iva_incluido,
                               ivaPercentage = d.dia_iva_por,
                               messageOne = d.dia_mensaje1,
                               messageThree = d.dia_mensaje3,
                               messageTwo = d.dia_mensaje2,
                               sellOnline = Convert.ToBoolean(d.dia_bitventaonline ?? false),
                               modify = d.dia_modificado == null ? false : d.dia_modificado == 1 ? true : false,
                               user = d.User,
                               InvoiceNumber = d.InvoiceNumber
                           }).FirstOrDefault();

                // Hyphens are removed from the stored company NIT before comparing, while the NIT
                // passed in is compared as given. A supplier counts as present when
                // TechnologicalSupplierID is not null.
                eDian company = (from g in db.gim_empresas
                           where g.cdgimnasio == cdgimnasio && g.gim_nit.Replace("-", "") == nit
                           select new eDian()
                           {
                               haveTechnologicalSupplier = g.TechnologicalSupplierID == null ? false : true,
                           }).FirstOrDefault();
                // With no matching company row, haveTechnologicalSupplier defaults to false.
                if(company != null)
                {
                    dian.haveTechnologicalSupplier = company.haveTechnologicalSupplier;
                }
                else
                {
                    dian.haveTechnologicalSupplier = false;
                }

                return dian;
            }
        }
    }
}
