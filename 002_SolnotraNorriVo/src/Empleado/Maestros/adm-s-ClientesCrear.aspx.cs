/*
 * Code-behind for an employee page that handles client records. It builds payment-method dropdown
 * items and reads a client's photo as base64, first over HTTP from the site's per-gym photo folder
 * and otherwise from the photo stored on the client record. It also saves an uploaded base64 photo
 * into that same folder. CancelRecurrence ends a client's recurring charges in three separate
 * stores and emails the client after each successful cancellation. The nested classes are plain
 * string or nullable-flag shapes for client rows, dropdown pairs, family group members and
 * per-field required settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.IO;
using System.Net.Mail;
using System.Net;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Clientes : System.Web.UI.Page
    {
        private ObjSession session_Emp = new ObjSession();
        private Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
        /// <summary>
        /// These public instance fields only hold their initial values here; being public, the
        /// page's markup or other partial parts can read them.
        /// </summary>
        public string acudientePermiso ="none" ;
        public string ListComercial = "";
        public string campo1 = "";
        public string campo2 = "";
        public string campo3 = "";

        /// <summary>
        /// Turns the gym's payment methods into dropdown items, using pag_descrip as the text and
        /// pag_codigo as the value. A null or empty list from the business layer gives an empty
        /// list rather than null. For example, two payment methods give two items, in the order
        /// they were returned.
        /// </summary>
        private static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetListMethodOfPayment(int gymId)
        {
            try
            {
                FormasPagoBll formasPagoBll = new FormasPagoBll();

                List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> _tiposPago = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
                List<gim_formas_pago> listaTipoPago = new List<gim_formas_pago>();

                // The empty list created just above is replaced here, so only the result of
                // listadoFormasPago matters.
                listaTipoPago = formasPagoBll.listadoFormasPago(gymId);
                if(listaTipoPago != null)
                {
                    if (listaTipoPago.Count > 0)
                    {
                        foreach (var item in listaTipoPago)
                        {
                            global::NorriVo.Core.Entidades.DropDownInfoEntityString dropDownInfoEntity = new global::NorriVo.Core.Entidades.DropDownInfoEntityString();
                            dropDownInfoEntity.Description = item.pag_descrip;
                            dropDownInfoEntity.Value = item.pag_codigo.ToString();
                            _tiposPago.Add(dropDownInfoEntity);
                        }
                    }
                }

                return _tiposPago;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Obtener Foto del cliente
        /// </summary>
        /// <param name="id"></param>
        public string FotoCliente(string id, int cdgimnasio)
        {
            // Returns an empty string when no client matches the identification in that gym, or
            // when neither source has a photo.
            try
            {
                ClientesBll obj_global = new ClientesBll();
                gim_clientes cliente = obj_global.GetClienteByIdentificacionYGym(id, cdgimnasio);

                string imgBase64Enc = "";
                if (cliente != null)
                {

                    // The folder and file name match where GuardarFotoperfil writes,
                    // images/FotosUsuarios/{gym}/{identification}.jpg. A photo saved with cc equal
                    // to the client's cli_identifi is therefore the one fetched here.
                    string ruta = "images//FotosUsuarios//" + cdgimnasio +"//"+ cliente.cli_identifi+ ".jpg";

                    // Builds an absolute URL from the current request's scheme, host and
                    // application path, so this needs HttpContext.Current and can't run outside a
                    // request.
                    string path = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "//" + ruta;
                    StringBuilder sb = new StringBuilder();

                    //trae la foto del servicio
                    byte[] data = GetImage(path);

                    // GetImage returns null on any download error, such as a missing file, and
                    // control then falls through to the database photo.
                    if (data != null)
                    {
                        sb.Append(Convert.ToBase64String(data, 0, data.Length));

                        // A zero-length download encodes to an empty string, so that case also
                        // falls back to the stored cli_foto bytes.
                        if (sb.ToString() != "")
                        {
                            imgBase64Enc = sb.ToString();

                        }
                        else
                        {
                            if (cliente.cli_foto != null)
                            {
                                byte[] foto = cliente.cli_foto.ToArray();
                                imgBase64Enc = Convert.ToBase64String(foto);
                            }
                        }
                    }
                    else
                    {
                        //trae la foto de la base de datos

                        if (cliente.cli_foto != null)
                        {
                            byte[] foto = cliente.cli_foto.ToArray();
                            imgBase64Enc = Convert.ToBase64String(foto);
                        }
                    }
                }

                return imgBase64Enc;
            }
            catch (Exception ) { throw; }

        }

        /// <summary>
        /// Traer la foto desde el webservice
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private byte[] GetImage(string url)
        {
            // Downloads the resource at url and returns its bytes, or null if anything in the
            // request or read throws. FotoCliente relies on that null to switch to the database
            // photo.
            Stream stream = null;
            byte[] buf;

            try
            {

                WebProxy proxy = new WebProxy();
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                stream = response.GetResponseStream();

                using (BinaryReader br = new BinaryReader(stream))
                {
                    // The read length comes from the Content-Length header cast to int. When the
                    // header is missing, ContentLength is -1, ReadBytes then throws, and the catch
                    // turns that into a null result.
                    int len = (int)(response.ContentLength);
                    buf = br.ReadBytes(len);
                    br.Close();
                }

                stream.Close();
                response.Close();
            }
            catch (Exception ex)
            {

                // Every failure is reduced to null; the exception detail isn't kept.
                buf = null;
            }

            return buf;
        }



        /// <summary>
        /// Transforma de base64 a foto y guarda
        /// </summary>
        /// <param name="getimg_Logo"></param>
        /// <param name="cc"></param>
        public bool GuardarFotoperfil(string getimg_Logo, string cc, int cdgimnasio)
        {
            // Writes the decoded photo to images/FotosUsuarios/{gym}/{cc}.jpg under the
            // application root and returns true, or returns false on empty input, a rejected path
            // or any exception. A null getimg_Logo passes the empty check and then fails on
            // Remove, which the catch turns into false.
            try
            {

                if (getimg_Logo != "")
                {

                    // The trimmed cc plus .jpg is both the file name on disk and the key passed to
                    // eliminarRegistroFotoReplicada. For example, " 12345 " becomes "12345.jpg".
                    string pathtemp = cc.Trim() +".jpg";

                    // A string shorter than 22 characters makes Remove throw, which ends in a
                    // false result.
                    getimg_Logo = getimg_Logo.Remove(0, 22);// se le quita meta-data 
                    byte[] bytes = System.Convert.FromBase64String(getimg_Logo);


                    string ruta = Server.MapPath("~/images/FotosUsuarios/");

                    // Path.GetDirectoryName on a path ending in a separator returns the gym folder
                    // itself. The check below therefore creates that folder, and any missing
                    // parents, the first time a gym stores a photo.
                    ruta = ruta + @"\" + cdgimnasio + @"\";

                    if (!Directory.Exists(Path.GetDirectoryName(ruta)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(ruta));
                    }

                    
                    // Both paths are normalized with GetFullPath so the prefix test compares
                    // resolved locations rather than raw text.
                    string carpeta = Path.GetFullPath(ruta);
                    ruta = Path.GetFullPath(ruta + pathtemp);

                    // A cc that resolves outside the gym folder is refused without writing. For
                    // example, a cc with "..\" segments resolves to a parent folder, and its full
                    // path no longer starts with carpeta.
                    if (!ruta.StartsWith(carpeta, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }

                    // WriteAllBytes overwrites any earlier photo with the same name.
                    File.WriteAllBytes(ruta, bytes);


                    ClientesBll client=new ClientesBll(cdgimnasio);

                    //Eliminar foto replicada
                    client.eliminarRegistroFotoReplicada(cdgimnasio, pathtemp);



                    return true;
                }


                return false;
            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// Cancelar recurrencia de débito y crédito
        /// </summary>
        /// <returns></returns>
        /// 
        public static bool CancelRecurrence(string clientId, int gymId, string employeeId)
        {
            // Cancels, in order, the client's recurring credit charge, recurring debit charge and
            // debit-account charge, each only if an active one is found. Each block emails the
            // client only after its delete reports success, and mail errors are swallowed so later
            // blocks still run. The method returns true whether or not anything was found or
            // cancelled. Any other exception, such as one from a lookup, leaves through the outer
            // catch, so earlier cancellations stay done and later ones are not attempted.
            try
            {
                // Reused by all three blocks; each block sets it to its own record id before
                // deleting.
                int cobroId = 0;
                //Validar parametros
                if (gymId == 0 || gymId.ToString() == "" || clientId == null || clientId.ToString() == "")
                {
                    // Thrown for gymId 0 or a null or empty clientId, before any store is touched.
                    throw new Exception("Error Datos");
                }

                PEL_CobrosRecurrentesBll cobroRecuBll = new PEL_CobrosRecurrentesBll(gymId);
                CobroRecurrenteBll cobroRecurrenteBll = new CobroRecurrenteBll(gymId);
                CobroRecuDebitoBll cobroRecDebBll = new CobroRecuDebitoBll(gymId);

                PEL_CobrosRecurrentes cobroRec = new PEL_CobrosRecurrentes();
                PEL_CobroRecuDebito cobroRecDeb = new PEL_CobroRecuDebito();
                DebitAccountBll debitAccountBll = new DebitAccountBll(gymId);

                // The same cancellation reason, naming the employee, is stored by all three
                // deletes.
                string motivoCancelacion = "Cancelado por el empleado: " + employeeId;
                // Only gates whether a block sends its email; it doesn't affect the return value.
                bool result = false;

                //Enviar correo a cliente
                NorriVo.AppCode.EnvioMail _envioMail = new AppCode.EnvioMail();

                //Validar si tiene cobro recurrente de credito
                cobroRec = cobroRecurrenteBll.GetCobroRecurrente(clientId, gymId);

                if (cobroRec != null)
                {
                    cobroId = cobroRec.cr_Id;

                    // The two trailing arguments to the credit delete are an empty string and
                    // null.
                    result = cobroRecuBll.DeleteCobroRecurrenteClienteCreditoById(gymId, motivoCancelacion, cobroId, "", null);

                    if (result)
                    {
                        //Enviar correo
                        //Obtener datos del cliente para enviar correo
                        ClientesBll clientBll = new ClientesBll(gymId);
                        gim_clientes cliente = new gim_clientes();

                        PlanesBll planesBll = new PlanesBll(gymId);
                        gim_planes plan = new gim_planes();

                        SucursalesBll sucursalBll = new SucursalesBll(gymId);
                        gim_sucursales gimSucursal = new gim_sucursales();

                        PEL_TokenBll tokenBll = new PEL_TokenBll();
                        PEL_Tokens tokenInfo = new PEL_Tokens();

                        // After a successful delete the record is read again by id, and its
                        // identification, plan, branch and token fields drive the email content.
                        cobroRec = cobroRecuBll.GetCobroByid(cobroId, gymId);
                        // For credit charges the card shown in the email is the last four digits
                        // stored on the token that the charge used.
                        tokenInfo = tokenBll.GetTokenByIdToken(cobroRec.FK_strTokenUtilizado);
                        plan = planesBll.GetPlanByIdPlan(cobroRec.cr_intIdPlan, gymId);
                        gimSucursal = sucursalBll.GetSucursalById(cobroRec.cr_intIdSucursal, gymId);

                        string clienteId = cobroRec.cr_strIdentificacion;
                        cliente = clientBll.GetClienteByIdentificacionYGym(clienteId, gymId);

                        string mail = cliente.cli_mail;
                        string nombre = cliente.cli_nombres;
                        string card = tokenInfo.tk_UltimosCuatro;
                        string namePlan = plan.pla_descripc;
                        string namebranch = gimSucursal.suc_strNombre;
                        string namegim = "";

                        global::NorriVo.Core.BLL.GimnasioBll gimnasioBll = new GimnasioBll(gymId);
                        global::NorriVo.Core.DAL.gim_gimnasio gimnasio = gimnasioBll.GetGymById(gymId);
                        // When the gym or its name is missing, namegim stays empty and the subject
                        // starts with " - Cancelación...".
                        if (gimnasio != null)
                            if (gimnasio.gim_nombre_gimnasio != null)
                                namegim = gimnasio.gim_nombre_gimnasio.Trim();


                        try
                        {
                            // The subject joins the gym name, the client identification from the
                            // charge record, the client's email and the client's first names.
                            _envioMail.Enviar_Correo_Desde_Gimnasio(gymId, mail, namegim + " - Cancelación de plan del cliente: " + clienteId + " " + mail + " " + nombre,
                                                                    _envioMail.Cuerpo_Correo_CancelacionRecurrencia(nombre, mail, gymId, namePlan, card, namebranch));

                        }
                        catch (Exception ex)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }

                    }
                    

                }


                //validat si tiene cobro recurrente debito
                cobroRecDeb = cobroRecDebBll.GetCobroRecuDebitoActivo(clientId, gymId);
                if (cobroRecDeb != null)
                {
                    cobroId = cobroRecDeb.crd_intId;

                    result = cobroRecDebBll.DeleteCobroRecurrenteClienteDebitoById(gymId, motivoCancelacion, cobroId);

                    if (result)
                    {
                        //Enviar correo
                        //Obtener datos del cliente para enviar correo
                        ClientesBll clientBll = new ClientesBll(gymId);
                        gim_clientes cliente = new gim_clientes();

                        PlanesBll planesBll = new PlanesBll(gymId);
                        gim_planes plan = new gim_planes();

                        SucursalesBll sucursalBll = new SucursalesBll(gymId);
                        gim_sucursales gimSucursal = new gim_sucursales();

                        // As in the credit block, the record is re-read by id after deletion to
                        // fill the email.
                        cobroRecDeb = cobroRecDebBll.GetCobroRecuDebitobyId(cobroId, gymId);

                        plan = planesBll.GetPlanByIdPlan(cobroRecDeb.crd_intPlan, gymId);
                        gimSucursal = sucursalBll.GetSucursalById(cobroRecDeb.crd_intSucursal, gymId);

                        string clienteId = cobroRecDeb.crd_strIdentificacion;
                        cliente = clientBll.GetClienteByIdentificacionYGym(clienteId, gymId);

                        string mail = cliente.cli_mail;
                        string nombre = cliente.cli_nombres;
                        // No card digits are looked up for this kind of debit charge, so the email
                        // shows a fixed mask.
                        string card = "****";
                        string namePlan = plan.pla_descripc;
                        string namebranch = gimSucursal.suc_strNombre;
                        string namegim = "";

                        global::NorriVo.Core.BLL.GimnasioBll gimnasioBll = new GimnasioBll(gymId);
                        global::NorriVo.Core.DAL.gim_gimnasio gimnasio = gimnasioBll.GetGymById(gymId);
                        if (gimnasio != null)
                            if (gimnasio.gim_nombre_gimnasio != null)
                                namegim = gimnasio.gim_nombre_gimnasio.Trim();


                        try
                        {
                            _envioMail.Enviar_Correo_Desde_Gimnasio(gymId, mail, namegim + " - Cancelación de plan del cliente: " + clienteId + " " + mail + " " + nombre,
                                                                    _envioMail.Cuerpo_Correo_CancelacionRecurrencia(nombre, mail, gymId, namePlan, card, namebranch));
                        }
                        catch (Exception ex)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }
                    
                }

                //validat si tiene cobro recurrente debito tabla nueva
                eDebitAccount debitAccount = new eDebitAccount();
                // Active charges in the newer debit-account store are found by client and gym. The
                // delete needs that record's own client, plan and branch ids along with the
                // cancellation reason.
                debitAccount = debitAccountBll.getActiveByClient(clientId, gymId);
                if (debitAccount != null)
                {
                    cobroId = debitAccount.debitAccountID;
                    // The last two arguments are passed as 0 and an empty string.
                    result = debitAccountBll.deleteByID(debitAccount.clientID, debitAccount.planID, debitAccount.branchID,
                                                        gymId, motivoCancelacion, cobroId, 0, string.Empty);
                    if (result)
                    {
                        //Enviar correo
                        //Obtener datos del cliente para enviar correo
                        AccountDebitAccountBll accountDebitAccountBll = new AccountDebitAccountBll(gymId);
                        AccountDebitAccount accountDebit = new AccountDebitAccount();

                        ClientesBll clientBll = new ClientesBll(gymId);
                        gim_clientes cliente = new gim_clientes();

                        PlanesBll planesBll = new PlanesBll(gymId);
                        gim_planes plan = new gim_planes();

                        SucursalesBll sucursalBll = new SucursalesBll(gymId);
                        gim_sucursales gimSucursal = new gim_sucursales();

                        // The linked account is read only to show its last digits in the email.
                        accountDebit = accountDebitAccountBll.getAccountDebitAccount(debitAccount.accountDebitAccountID);

                        plan = planesBll.GetPlanByIdPlan(debitAccount.planID, gymId);
                        gimSucursal = sucursalBll.GetSucursalById(debitAccount.branchID, gymId);

                        // Unlike the other two blocks, this one looks the client up by the
                        // clientId parameter rather than by an identification read from the charge
                        // record.
                        cliente = clientBll.GetClienteByIdentificacionYGym(clientId, gymId);

                        string mail = cliente.cli_mail;
                        string nombre = cliente.cli_nombres;
                        // Shows the last four characters of the account number, or the whole
                        // number if it is shorter. For example, "0012345678" has length 10, so
                        // Substring(6, 4) gives "5678", while "123" stays "123".
                        string card = accountDebit.AccountNumber.Length >= 4 ? accountDebit.AccountNumber.Substring(accountDebit.AccountNumber.Length - 4, 4) : accountDebit.AccountNumber;
                        string namePlan = plan.pla_descripc;
                        string namebranch = gimSucursal.suc_strNombre;
                        string namegim = "";

                        global::NorriVo.Core.BLL.GimnasioBll gimnasioBll = new GimnasioBll(gymId);
                        global::NorriVo.Core.DAL.gim_gimnasio gimnasio = gimnasioBll.GetGymById(gymId);
                        if (gimnasio != null)
                            if (gimnasio.gim_nombre_gimnasio != null)
                                namegim = gimnasio.gim_nombre_gimnasio.Trim();


                        try
                        {
                            // The subject here uses the clientId parameter in place of a record
                            // field.
                            _envioMail.Enviar_Correo_Desde_Gimnasio(gymId, mail, namegim + " - Cancelación de plan del cliente: " + clientId + " " + mail + " " + nombre,
                                                                    _envioMail.Cuerpo_Correo_CancelacionRecurrencia(nombre, mail, gymId, namePlan, card, namebranch));
                        }
                        catch (Exception ex)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }

                }

                // Reached even when no active charge of any kind was found.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Static, so one value is shared by every request and page instance in the application
        /// domain, not held per user.
        /// </summary>
        public static bool Cli_IdentifiString = false;
        /// <summary>
        /// Flat client row in which every value, including dates and flags, is a string. The
        /// property names carry accents and spaces written as underscores.
        /// </summary>
        public class Clientes
        {
            public string Id { get; set; }
            public string Identificación_del_cliente { get; set; }
            public string Nombre_del_cliente { get; set; }
            public string Número_de_teléfono { get; set; }
            public string Número_de_celular { get; set; }
            public string Barrio { get; set; }
            public string Sexo { get; set; }
            public string Dia_Mes { get; set; }
            public string Fecha_de_nacimiento { get; set; }
            public string Dirección { get; set; }
            public string Fecha_de_ingreso { get; set; }
            public string Como_supo { get; set; }
            public string Correo { get; set; }
            public string Universidad { get; set; }
            public string Eps { get; set; }
            public string Profesión { get; set; }
            public string Grupo { get; set; }
            public string Subgrupo { get; set; }
            public string Hobbie { get; set; }
            public string Nivel_de_ingreso { get; set; }
            public string Sucursal { get; set; }
            public string Nit_empresa { get; set; }
            public string Referido { get; set; }
            public string Comercial { get; set; }
            public string Plan_vigente { get; set; }
            public string Código_plan { get; set; }
            public string Locker { get; set; }
            public string Grupo_familiar { get; set; }
            public string Autoriza_email { get; set; }
            public string Autoriza_SMS { get; set; }
            public string Autoriza_envío_de_información { get; set; }
            public string Autoriza_el_uso_de_huella { get; set; }
            public string Código_tarjeta { get; set; }
            public string Replicado_a_TG { get; set; }
            public string Estado_de_pago { get; set; }
            public string Último_pago_exitoso { get; set; }
            public string Último_pago_fallido { get; set; }
            public string Último_ingreso { get; set; }
            public string Estado_pasos_Web { get; set; }
            public string Autorizacion_Menor { get; set; }
            public string Fecha_autorización_menor { get; set; }
            public string Id_gymnasio { get; set; }
            public string intsucursalact { get; set; }
            public string cedulastring { get; set; }
        }

        /// <summary>
        /// Value and text pair for a dropdown entry.
        /// </summary>
        public class Departamento
        {
            public string Value { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// One member of a family group, by identification and name.
        /// </summary>
        public class FamilyGroupDetail
        {
            public string identification { get; set; }
            public string nombre { get; set; }
        }
        /// <summary>
        /// Same client row shape as Clientes but with unaccented property names. It has Documento
        /// in place of Id, no Plan_vigente, and adds campo1 to campo3.
        /// </summary>
        public class ClientesConsulta
        {
            public string Documento { get; set; }
            public string Identificacion_del_cliente { get; set; }
            public string Nombre_del_cliente { get; set; }
            public string Numero_de_telefono { get; set; }
            public string Numero_de_celular { get; set; }
            public string Barrio { get; set; }
            public string Sexo { get; set; }
            public string Dia_Mes { get; set; }
            public string Fecha_de_nacimiento { get; set; }
            public string Direccion { get; set; }
            public string Fecha_de_ingreso { get; set; }
            public string Como_supo { get; set; }
            public string Correo { get; set; }
            public string Universidad { get; set; }
            public string Eps { get; set; }
            public string Profesion { get; set; }
            public string Grupo { get; set; }
            public string Subgrupo { get; set; }
            public string Hobbie { get; set; }
            public string Nivel_de_ingreso { get; set; }
            public string Sucursal { get; set; }
            public string Nit_empresa { get; set; }
            public string Referido { get; set; }
            public string Comercial { get; set; }
            public string Codigo_plan { get; set; }
            public string Locker { get; set; }
            public string Grupo_familiar { get; set; }
            public string Autoriza_email { get; set; }
            public string Autoriza_SMS { get; set; }
            public string Autoriza_envio_de_informacion { get; set; }
            public string Autoriza_el_uso_de_huella { get; set; }
            public string Codigo_tarjeta { get; set; }
            public string Replicado_a_TG { get; set; }
            public string Estado_de_pago { get; set; }
            public string Ultimo_pago_exitoso { get; set; }
            public string Ultimo_pago_fallido { get; set; }
            public string Ultimo_ingreso { get; set; }
            public string Estado_pasos_Web { get; set; }
            public string Autorizacion_Menor { get; set; }
            public string Fecha_autorizacion_menor { get; set; }
            public string campo1 { get; set; }
            public string campo2 { get; set; }
            public string campo3 { get; set; }
            public string Id_gymnasio { get; set; }
            public string intsucursalact { get; set; }
            public string cedulastring { get; set; }
        }

        /// <summary>
        /// Per-field required flags for client data. Being nullable, each flag can be unset (null)
        /// as distinct from false.
        /// </summary>
        public class clientConfiguration
        {
            public bool? bitFotoOBG { get; set; }
            public bool? bitNovedadOBG { get; set; }
            public bool? bitEpsOBG { get; set; }
            public bool? bitEmailOBG { get; set; }
            public bool? bitTelefonoOBG { get; set; }
            public bool? bitCelularOBG { get; set; }
            public bool? bitDireccionOBG { get; set; }
            public bool? bitBarrioOBG { get; set; }
            public int? edadCliente { get; set; } // create when the age must mandatory 
        }
       

    }


   
}
