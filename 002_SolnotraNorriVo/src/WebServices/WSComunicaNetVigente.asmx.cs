/*
 * Publishes an ASMX web service, callable over SOAP and, through ScriptService, from script, that
 * exchanges a gym's records with a remote caller in both directions and answers a few client
 * queries. Most methods follow one of three shapes. Some take a DataTable, map each row to an
 * entity bean with reset modified and replica flags, and hand the list, or each row, to a BLL save
 * or upsert. Some return the rows a BLL selects as modified, as a named DataTable. Some take the
 * processed rows back and pass them to a BLL method that updates their state. Failures are
 * reported by shape too: null or false, a rethrown exception, or for the string methods
 * "Verdadero", "Falso" or an error text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System.Data;
using NorriVo.Core.Helpers;
using System.Data.Linq;
using System.Reflection;
using NorriVo.Core.Entidades;
using System.Globalization;
using Newtonsoft.Json;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;


namespace Solnotra.NorriVo.WebServices
{
    /// <summary>
    /// Descripción breve de WSComunicaNetVigente
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WSComunicaNetVigente : System.Web.Services.WebService
    {
        /// <summary>
        /// The only instance state. Several methods use it to turn a BLL list into a DataTable
        /// through LINQToDataTable. BLL objects are always created inside each method, so no other
        /// state carries from one call to the next.
        /// </summary>
        private FuncionesGenerales func = new FuncionesGenerales();
        /// <summary>
        /// Returns a fixed string and touches no data layer.
        /// </summary>
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// Reports as a Spanish yes/no string whether getByGym finds commerce data for the gym. It
        /// returns "Verdadero" for a list with at least one entry and "Falso" for a null or empty
        /// list. Any exception returns "Error de Comunicacion," followed by the exception message,
        /// so callers must compare strings rather than expect a bool or a fault.
        /// </summary>
        [WebMethod]
        public string GetDatosComercio(int cdgimnasio)
        {
            try
            {
                string dtDatosComercio = "Falso";
                List<eDataCommerce> listado = new List<eDataCommerce>();
                DataCommerceBll dt = new DataCommerceBll(cdgimnasio);
                listado = dt.getByGym(cdgimnasio);
                if (listado != null)
                {
                    if (listado.Count > 0)
                    {
                        dtDatosComercio = "Verdadero";
                    }
                }

                return dtDatosComercio;
            }
            catch (Exception ex)
            {
                return "Error de Comunicacion," + ex.Message;
            }
        }

        /// <summary>
        /// Returns "Verdadero" when either lookup finds a record for the identification: the
        /// recurring card charge or the active recurring debit. It returns "Falso" when both are
        /// null and the error string when either throws. Both lookups always run; the second does
        /// not depend on the first.
        /// </summary>
        [WebMethod]
        public string GetDebitoAutomatico(int cdgimnasio, string identifi)
        {
            try
            {
                string dtDebitoAutomatico = "Falso";
                CobroRecurrenteBll bll = new CobroRecurrenteBll(cdgimnasio);
                CobroRecuDebitoBll bllDebito = new CobroRecuDebitoBll(cdgimnasio);
                PEL_CobrosRecurrentes bean = new PEL_CobrosRecurrentes();
                PEL_CobroRecuDebito beanDebito = new PEL_CobroRecuDebito();
                bean = bll.GetCobroRecurrente(identifi, cdgimnasio);
                beanDebito = bllDebito.GetCobroRecuDebitoActivo(identifi, cdgimnasio);
                if (bean != null || beanDebito != null)
                {
                    dtDebitoAutomatico = "Verdadero";
                }
                return dtDebitoAutomatico;
            }
            catch (Exception ex)
            {
                return "Error de Comunicacion," + ex.Message;
            }


        }


        /// <summary>
        /// Returns the trimmed document number of the user whose trimmed credentials validarUsuario
        /// accepts, or an empty string when it returns null. There is no try block, so a null
        /// argument throws NullReferenceException at Trim and reaches the caller as a SOAP fault
        /// instead of an empty answer.
        /// </summary>
        [WebMethod]
        public string ValidarUsuarioSYLATO(string CredUsuario, string CredPassword)
        {
            UsuariosBll usuario = new UsuariosBll();
            gim_usuarios oUsuario = new gim_usuarios();
            oUsuario = usuario.validarUsuario(CredUsuario.Trim(), CredPassword.Trim());
            if (oUsuario == null)
            {
                return "";
            }
            else
            {
                return oUsuario.usu_documento.Trim();
            }


        }


        /// <summary>
        /// Resolves the client's current plan through four chained lookups: the company by the
        /// external company id, the gym by the same id, the client's current plan at that gym, then
        /// the plan definition. It throws a descriptive exception at the first null. There is no
        /// catch, so those messages reach the caller as faults rather than a null table.
        /// </summary>
        [WebMethod]
        public DataTable ConsultarPlanVigente(string Identificacion, int IdEmpresaMelleTia)
        {
            eCompany beanCompany = new eCompany();
            CompanyBll bllCompany = new CompanyBll();
            beanCompany = bllCompany.getbyCompanyMelleTia(IdEmpresaMelleTia);
            if (beanCompany == null)
            {
                throw new Exception("No se encontro company");
            }
            // The resolved companyID, not the incoming id, is what the gym, purchased-plan and
            // plan BLLs below are constructed with.
            GimnasioBll bllGym = new GimnasioBll(beanCompany.companyID);
            gim_gimnasio beanGym = bllGym.GetGymByIdMelleTia(IdEmpresaMelleTia);
            if (beanGym == null)
            {
                throw new Exception("No existe el gimnasio con el IdMelleTia enviada");
            }
            PlanesUsuarioBll bllPlan = new PlanesUsuarioBll(beanCompany.companyID);
            gim_planes_usuario beanPlanUsuario = bllPlan.GetPlanActualDelCliente(Identificacion, beanGym.cdgimnasio);
            if (beanPlanUsuario == null)
            {
                throw new Exception("El cliente no tiene plan vigente");
            }

            PlanesBll bllPlanes = new PlanesBll(beanCompany.companyID);
            // The purchased plan's code is converted to int for GetPlanByIdPlan, and the lookup is
            // scoped by the resolved cdgimnasio rather than the external id.
            gim_planes beanPlanes = bllPlanes.GetPlanByIdPlan(Convert.ToInt32(beanPlanUsuario.plusu_codigo_plan), beanGym.cdgimnasio);
            if (beanPlanes == null)
            {
                throw new Exception("No existe el plan del cliente en SYLATO");
            }

            // A DataTable returned from a web method is only serialized when its TableName is set,
            // which is why it is named at creation; the result always holds exactly one row.
            DataTable dt = new DataTable("DatosPlanVigente");
            dt.Columns.Add("NombrePlan", typeof(string));
            dt.Columns.Add("FechaVencimiento", typeof(DateTime));
            // Trim on a null plan description throws NullReferenceException, which leaves this
            // method as a fault like the lookups above.
            dt.Rows.Add(beanPlanes.pla_descripc.Trim(),Convert.ToDateTime(beanPlanUsuario.plusu_fecha_vcto));
           
            return dt;
        }



        /// <summary>
        /// Upserts each incoming neighbourhood row for the gym: GetBarrio looks up the code, then
        /// Insert runs when it returns null and Update otherwise. Each row has its own try block,
        /// so one bad row does not stop the rest. The returned "Procesados" table has one row per
        /// input row, with the code in PK and an empty Error on success or the exception message on
        /// failure.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarBarriosNETtoWEB(DataTable dtBarrios, int cdgimnasio)
        {
            BarriosBll bll = new BarriosBll(cdgimnasio);
            DataTable respuesta = new DataTable("Procesados");
            respuesta.Columns.Add("PK");
            respuesta.Columns.Add("Error");

            foreach (DataRow row in dtBarrios.Rows)
            {
                try
                {
                    gim_barrios bean = new gim_barrios();
                    // Field<int> throws when the cell is DBNull or not typed Int32; that exception
                    // lands in the per-row catch and becomes an error row.
                    bean.bar_codigo = row.Field<int>("bar_codigo");
                    bean.bar_descripcion = row.Field<string>("bar_descripcion");
                    // These values are assigned the same way for every row, whatever the incoming
                    // table holds for them.
                    bean.bar_modificado = 0;
                    bean.bool_modificado_replica = true;
                    bean.bits_replica = "000000000000000000000000000000";
                    bean.cdgimnasio = cdgimnasio;
                    gim_barrios barrio = new gim_barrios();
                    barrio = bll.GetBarrio(bean.bar_codigo, bean.cdgimnasio);
                    if (barrio == null)
                    {
                        bll.Insert(bean);
                    }
                    else
                    {
                        bll.Update(bean);
                    }
                    respuesta.Rows.Add(bean.bar_codigo, "");
                }
                catch (Exception ex)
                {
                    // The failure row echoes the raw cell rather than bean.bar_codigo, because the
                    // exception may have been thrown before the bean received its code.
                    respuesta.Rows.Add(row["bar_codigo"], ex.Message);
                }
            }
            return respuesta;
        }


        /// <summary>
        /// Same per-row upsert and per-row error reporting as the neighbourhood method, but a city
        /// is identified by code plus department. Both the lookup and the response therefore carry
        /// ciu_codigo_departam.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarCiudadesNETtoWEB(DataTable dtCiudades, int cdgimnasio)
        {
            CiudadesBll bll = new CiudadesBll(cdgimnasio);
            DataTable respuesta = new DataTable("Procesados");
            respuesta.Columns.Add("PK");
            respuesta.Columns.Add("Error");
            respuesta.Columns.Add("Departamento");

            foreach (DataRow row in dtCiudades.Rows)
            {
                try
                {
                    gim_ciudades bean = new gim_ciudades();
                    bean.bool_modificado_replica = true;
                    bean.cdgimnasio = cdgimnasio;
                    bean.ciu_codigo = row.Field<int>("ciu_codigo");
                    bean.ciu_codigo_departam = row.Field<int>("ciu_codigo_departam");
                    bean.ciu_modificado = 0;
                    bean.ciu_nombre = row.Field<string>("ciu_nombre");
                    gim_ciudades ciudad = new gim_ciudades();
                    // Including the department in the lookup means the same city code under two
                    // departments is treated as two separate records.
                    ciudad = bll.GetCiudadByDepartament(bean.ciu_codigo, bean.cdgimnasio, bean.ciu_codigo_departam);
                    if (ciudad == null)
                    {
                        bll.Insert(bean);
                    }
                    else
                    {
                        bll.Update(bean);
                    }
                    respuesta.Rows.Add(bean.ciu_codigo, "", bean.ciu_codigo_departam);
                }
                catch (Exception ex)
                {
                    // Only two values are supplied on failure, so the Departamento column of an
                    // error row is left empty (DBNull).
                    respuesta.Rows.Add(row["ciu_codigo"], ex.Message);
                }


            }
            return respuesta;
        }

        /// <summary>
        /// Returns the classes ListadoClasesModificadas selects for the gym as a DataTable named
        /// gim_clases, or null on any exception rather than a fault.
        /// InsertarModificarRetornarResultadoClasesWEBtoNET is the method that takes a table of
        /// classes back to listaClasesModificarEstado.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarClasesWEBtoNET(int cdgimnasio)
        {
            try
            {


                ClasesBll bll = new ClasesBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.ListadoClasesModificadas(cdgimnasio));
                // The name must be set before returning, because an unnamed DataTable cannot be
                // serialized as a web method result.
                dt.TableName = "gim_clases";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes the caller's table of classes to listaClasesModificarEstado and returns its
        /// result. An exception also yields false, so a false answer does not tell the two cases
        /// apart.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoClasesWEBtoNET(DataTable dtClases, int cdgimnasio)
        {
            try
            {
                ClasesBll bll = new ClasesBll(cdgimnasio);
                return bll.listaClasesModificarEstado(dtClases, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Maps every incoming client row to a gim_clientes bean and hands the whole list to
        /// UpdateInsertNetWeb in one call, returning the string array it produces. There is no
        /// per-row catch, unlike the neighbourhood upsert. One unreadable row aborts the batch
        /// before the save call, and the method returns null.
        /// </summary>
        [WebMethod]
        public string[] InsertarModificarRetornarClienteNETtoWEB(DataTable clientes, int cdgimnasio)
        {
            try
            {
                ClientesBll bll = new ClientesBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<gim_clientes> lstClientes = new List<gim_clientes>();
                foreach (DataRow dr in clientes.Rows)
                {
                    gim_clientes bean = new gim_clientes();
                    // The identification arrives as a double and is stored as text.
                    // Convert.ToString renders a whole value such as 1012345678.0 as "1012345678".
                    // A DBNull here throws because Field<double> is non-nullable.
                    bean.cli_identifi = Convert.ToString(dr.Field<double>("cli_identifi"));
                    bean.cli_tipo_identifi = dr.Field<int?>("cli_tipo_identifi");
                    bean.cli_nombres = dr.Field<string>("cli_nombres");
                    bean.cli_primer_apellido = dr.Field<string>("cli_primer_apellido");
                    bean.cli_segundo_apellido = dr.Field<string>("cli_segundo_apellido");
                    bean.cli_fecha_nacimien = dr.Field<DateTime?>("cli_fecha_nacimien");
                    bean.cli_fecha_ingreso = dr.Field<DateTime?>("cli_fecha_ingreso");
                    bean.cli_direccio = dr.Field<string>("cli_direccio");
                    bean.cli_mail = dr.Field<string>("cli_mail");
                    // ToString on an empty double? returns "", so a missing phone is stored as an
                    // empty string rather than null, while 5551234.0 becomes "5551234".
                    bean.cli_telefono = dr.Field<double?>("cli_telefono").ToString();
                    bean.cli_celular = dr.Field<double?>("cli_celular").ToString();
                    bean.cli_fax = dr.Field<double?>("cli_fax");
                    bean.cli_telefono_oficina = dr.Field<double?>("cli_telefono_oficina");
                    bean.cli_nombre_Allamar = dr.Field<string>("cli_nombre_Allamar");
                    bean.cli_telefono_emergencia = dr.Field<string>("cli_telefono_emergencia");
                    bean.cli_rh = dr.Field<string>("cli_rh");
                    bean.cli_estado = dr.Field<bool?>("cli_estado");
                    bean.cli_sexo = dr.Field<int?>("cli_sexo");
                    bean.cli_sucursal = dr.Field<int?>("cli_sucursal");
                    bean.cli_codigo_grupo = dr.Field<double?>("cli_codigo_grupo");
                    // cli_sin_huella and cli_recordar are read as non-nullable bool, so a DBNull
                    // in either column aborts the whole batch with null.
                    bean.cli_sin_huella = dr.Field<bool>("cli_sin_huella");
                    bean.cli_dias_gracia = dr.Field<int?>("cli_dias_gracia");
                    bean.cli_cod_como_supo = dr.Field<int?>("cli_cod_como_supo");
                    bean.cli_recordar = dr.Field<bool>("cli_recordar");
                    bean.cli_profesion = dr.Field<int?>("cli_profesion");
                    bean.cli_numero_hijos = dr.Field<int?>("cli_numero_hijos");
                    bean.cli_observacion = dr.Field<string>("cli_observacion");
                    bean.cli_barrio = dr.Field<int?>("cli_barrio");
                    bean.cli_ultimo_vencimiento = dr.Field<DateTime?>("cli_ultimo_vencimiento");
                    bean.cli_universidad = dr.Field<string>("cli_universidad");
                    bean.cli_eps = dr.Field<string>("cli_eps");
                    bean.cli_strCampo1 = dr.Field<string>("cli_strCampo1");
                    bean.cli_strCampo2 = dr.Field<string>("cli_strCampo2");
                    bean.cli_strCampo3 = dr.Field<string>("cli_strCampo3");
                    bean.cli_GrupoFamiliar = dr.Field<bool?>("cli_GrupoFamiliar");
                    bean.cli_intLocker = dr.Field<int?>("cli_intLocker");
                    bean.cli_intPlan = dr.Field<int?>("cli_intPlan");
                    bean.cli_comercial = dr.Field<double?>("cli_comercial");
                    bean.bool_modificado_medisoft = dr.Field<bool?>("bool_modificado_medisoft");
                    bean.bool_Nuevo_medisoft = dr.Field<bool?>("bool_Nuevo_medisoft");
                    bean.cli_intepsc = dr.Field<int?>("cli_intepsc");
                    bean.cli_strIdReferido = dr.Field<double?>("cli_strIdReferido");
                    bean.cli_empresasclientes = dr.Field<string>("cli_empresasclientes");
                    bean.cli_intcodigo_subgrupo = dr.Field<int?>("cli_intcodigo_subgrupo");
                    bean.cli_hob_codigo = dr.Field<int?>("cli_hob_codigo");
                    bean.cli_niving_codigo = dr.Field<int?>("cli_niving_codigo");
                    bean.bool_modificado_replica = dr.Field<bool?>("bool_modificado_replica");
                    bean.cli_bitprimeravezgym = dr.Field<bool?>("cli_bitprimeravezgym");
                    bean.cli_intentmedicinaprepa = dr.Field<int?>("cli_intentmedicinaprepa");
                    bean.cli_intmediotransp = dr.Field<int?>("cli_intmediotransp");
                    bean.cli_intestrato = dr.Field<int?>("cli_intestrato");
                    bean.cli_envioSMS = dr.Field<bool?>("cli_envioSMS");
                    bean.cli_strCodPagoLocal = dr.Field<string>("cli_strCodPagoLocal");
                    bean.cli_bitregistroonline = dr.Field<bool?>("cli_bitregistroonline");
                    // The gym always comes from the method parameter, not from the row.
                    bean.cdgimnasio = cdgimnasio;

                    lstClientes.Add(bean);
                }
                return bll.UpdateInsertNetWeb(lstClientes, cdgimnasio);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the clients listaClientesWebNet selects for the gym as a DataTable named
        /// Clientes, or null on any exception.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarClienteWEBtoNET(int cdgimnasio)
        {
            try
            {


                ClientesBll bll = new ClientesBll(cdgimnasio);
                DataTable dt = new DataTable();
                List<gim_clientes> lstClientes = new List<gim_clientes>();
                lstClientes = bll.listaClientesWebNet(cdgimnasio);
                dt = func.LINQToDataTable(lstClientes);
                dt.TableName = "Clientes";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Receives the processed clients as a string array rather than a table and passes it to
        /// listaClientesModificarEstado. false covers both a BLL false and any exception.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoClienteWEBtoNET(String[] listaClientes, int cdgimnasio)
        {
            try
            {
                ClientesBll bll = new ClientesBll(cdgimnasio);
                return bll.listaClientesModificarEstado(listaClientes, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Delegates the identification change, together with the sucursal and the acting user's
        /// identification, to CambioIdentificacionClientesp; any exception is reported as false.
        /// </summary>
        [WebMethod]
        public bool CambioIdentificacionCliente(int cdgimnasio, int idsucursal, string indentificacionusuario, string strIdentificacionVieja, string strIdentificacionNueva)
        {
            try
            {
                ClientesBll bll = new ClientesBll(cdgimnasio);
                return bll.CambioIdentificacionClientesp(cdgimnasio, idsucursal, indentificacionusuario, strIdentificacionVieja, strIdentificacionNueva);
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Changes the printed state of one reservation by id. The state is passed as an int, and
        /// any exception is reported as false.
        /// </summary>
        [WebMethod]
        public bool CambiarEstadoTiqueteImpresoNET(int idReserva, int cdgimnasio, int estado)
        {
            try
            {
                ReservasBll bll = new ReservasBll(cdgimnasio);
                return bll.CambiarEstadoReservaImpresa(idReserva, cdgimnasio, estado);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The attendance variant passes its state as a string to CambiarEstadoReservaAsistenciaNET
        /// and also reports exceptions as false.
        /// </summary>
        [WebMethod]
        public bool CambiarEstadoTiqueteAsistenciaNET(int idReserva, int idGimnasio, string estado)
        {
            try
            {
                ReservasBll bll = new ReservasBll(idGimnasio);
                return bll.CambiarEstadoReservaAsistenciaNET(idReserva, idGimnasio, estado);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds client extra records by turning each cell into text and parsing it, then saves
        /// the list in one mGuardarClienteExtra call. A DBNull cell becomes "" and Parse throws
        /// FormatException on it, so one empty required cell makes the whole batch return false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarClientesExtra(DataTable ClientesExtra, int cdgimnasio)
        {
            try
            {
                ClientesExtraBll comando = new ClientesExtraBll(cdgimnasio);
                List<gim_cliente_extra> competencias = new List<gim_cliente_extra>();
                bool RetornarFkpla_Clie = false;
                for (int i = 0; i < ClientesExtra.Rows.Count; i++)
                {
                    gim_cliente_extra column = new gim_cliente_extra();
                    column.cli_e_concecutivo = int.Parse(ClientesExtra.Rows[i]["cli_e_concecutivo"].ToString());
                    column.cli_e_numero_fact = int.Parse(ClientesExtra.Rows[i]["cli_e_numero_fact"].ToString());
                    // The cell's ToString and double.Parse both use the server's current culture,
                    // so the round trip through text keeps the value.
                    column.cli_e_identifi = double.Parse(ClientesExtra.Rows[i]["cli_e_identifi"].ToString());
                    column.cli_e_num_especial = int.Parse(ClientesExtra.Rows[i]["cli_e_num_especial"].ToString());
                    // short.Parse throws OverflowException for values outside -32768 to 32767;
                    // that also ends the batch with false.
                    column.cli_e_sucursal = short.Parse(ClientesExtra.Rows[i]["cli_e_sucursal"].ToString());
                    column.cli_e_modificado = 0;
                    column.cli_e_sede = short.Parse(ClientesExtra.Rows[i]["cli_e_sede"].ToString());
                    column.bool_modificado_replica = null;
                    competencias.Add(column);
                }
                RetornarFkpla_Clie = comando.mGuardarClienteExtra(competencias);
                return RetornarFkpla_Clie;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps additional charge rows with typed Field reads and returns the DataTable
        /// mGuardarCobrosAdicionales produces, or null on any exception. A DBNull in any
        /// non-nullable read ends the batch with null: nro_cobro, sin_valor, sin_cantidad, locker,
        /// cobro_adi_sucursal or cobro_adi_bitestado.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarCobrosAdicionales(DataTable CobrosAdicionales, int cdgimnasio)
        {
            try
            {
                CobrosAdicionalesBll comando = new CobrosAdicionalesBll(cdgimnasio);
                List<gim_cobros_adicionales> competencias = new List<gim_cobros_adicionales>();
                foreach (DataRow row in CobrosAdicionales.Rows)
                {
                    gim_cobros_adicionales column = new gim_cobros_adicionales();
                    column.nro_cobro = row.Field<int>("nro_cobro");
                    column.detalle_cobro = row.Field<string>("detalle_cobro");
                    column.por_iva = row.Field<int?>("por_iva");
                    column.cant_inicial = row.Field<int?>("cant_inicial");
                    column.cant_vend = row.Field<int?>("cant_vend");
                    column.cant_final = row.Field<int?>("cant_final");
                    column.sin_valor = row.Field<bool>("sin_valor");
                    column.sin_cantidad = row.Field<bool>("sin_cantidad");
                    column.codigo_barras = row.Field<string>("codigo_barras");
                    // The @ prefix escapes the C# keyword base so the property named base can be
                    // assigned.
                    column.@base = row.Field<double?>("base");
                    column.valor_cobro = row.Field<double?>("valor_cobro");
                    column.locker = row.Field<bool>("locker");
                    column.dias_locker = row.Field<int?>("dias_locker");
                    column.cobro_adi_modificado = 0;
                    column.pla_cod_cuenta = row.Field<string>("pla_cod_cuenta");
                    column.cobro_adi_sucursal = row.Field<int>("cobro_adi_sucursal");
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cobro_adi_boolesquemapuntos = row.Field<bool?>("cobro_adi_boolesquemapuntos");
                    column.cdgimnasio = cdgimnasio;
                    column.cobro_adi_bitestado = row.Field<bool>("cobro_adi_bitestado"); ;
                    competencias.Add(column);
                }
                return comando.mGuardarCobrosAdicionales(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses contract rows through their text form and saves them with mGuardarContratos,
        /// returning its list of ints, or null when any cell fails to parse or the save throws.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarContratos(DataTable Contratos, int cdgimnasio)
        {
            try
            {
                ContratoBll comando = new ContratoBll(cdgimnasio);
                List<gim_contrato> competencias = new List<gim_contrato>();
                for (int i = 0; i < Contratos.Rows.Count; i++)
                {
                    gim_contrato column = new gim_contrato();
                    column.cont_codigo = short.Parse(Contratos.Rows[i]["cont_codigo"].ToString());
                    column.cont_texto = Contratos.Rows[i]["cont_texto"].ToString();
                    // bool.Parse accepts "True" or "False" in any letter case, which is what a
                    // boolean cell's ToString gives; an empty cell or a numeric form such as "1"
                    // throws.
                    column.cont_activar = bool.Parse(Contratos.Rows[i]["cont_activar"].ToString());
                    column.cont_mostrar_contrato = bool.Parse(Contratos.Rows[i]["cont_mostrar_contrato"].ToString());
                    column.cont_modificado = 0;
                    column.cdgimnasio = cdgimnasio;
                    column.bits_replica = "000000000000000000000000000000";
                    competencias.Add(column);
                }
                return comando.mGuardarContratos(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps com_numero and com_descripcion rows into gim_como_supo beans with cleared flags and
        /// returns mGuardarComoSupo's int list, or null on any exception.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarComoSupo(DataTable Comosupo, int cdgimnasio)
        {
            try
            {
                ComoSupoBll comando = new ComoSupoBll(cdgimnasio);
                List<gim_como_supo> competencias = new List<gim_como_supo>();
                foreach (DataRow row in Comosupo.Rows)
                {
                    gim_como_supo column = new gim_como_supo();
                    column.com_numero = row.Field<int>("com_numero");
                    column.cdgimnasio = cdgimnasio;
                    column.com_descripcion = row.Field<string>("com_descripcion");
                    column.com_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    competencias.Add(column);
                }
                return comando.mGuardarComoSupo(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses department rows through text, with the code as short. Unlike most catalogue
        /// methods here, which set the modified flag to 0 and the replica flag to false,
        /// dep_modificado and bool_modificado_replica are set to null.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarDepartamentos(DataTable Departamentos, int cdgimnasio)
        {
            try
            {
                DepartamentosBll comando = new DepartamentosBll(cdgimnasio);
                List<gim_departamentos> competencias = new List<gim_departamentos>();
                for (int i = 0; i < Departamentos.Rows.Count; i++)
                {
                    gim_departamentos column = new gim_departamentos();
                    column.dep_codigo = short.Parse(Departamentos.Rows[i]["dep_codigo"].ToString());
                    column.dep_nombre = Departamentos.Rows[i]["dep_nombre"].ToString();
                    column.dep_modificado = null;
                    column.bool_modificado_replica = null;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarDepartamentos(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses every numbering field of the DIAN rows through text. A blank cell in any int,
        /// short or bool column therefore throws, and the method returns null for the entire batch.
        /// Only the resolution, prefix, regime and message texts may be blank, and they are stored
        /// as "".
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarDianNETtoWEB(DataTable Dian, int cdgimnasio)
        {
            try
            {
                DianBll comando = new DianBll(cdgimnasio);
                List<gim_dian> competencias = new List<gim_dian>();
                for (int i = 0; i < Dian.Rows.Count; i++)
                {
                    gim_dian column = new gim_dian();
                    column.dia_codigo = short.Parse(Dian.Rows[i]["dia_codigo"].ToString());
                    column.dia_desde_numero = int.Parse(Dian.Rows[i]["dia_desde_numero"].ToString());
                    column.dia_hasta_numero = int.Parse(Dian.Rows[i]["dia_hasta_numero"].ToString());
                    column.dia_resolucion = Dian.Rows[i]["dia_resolucion"].ToString();
                    column.dia_numero_inicio = int.Parse(Dian.Rows[i]["dia_numero_inicio"].ToString());
                    column.dia_numero_actual = int.Parse(Dian.Rows[i]["dia_numero_actual"].ToString());
                    column.dia_prefijo = Dian.Rows[i]["dia_prefijo"].ToString();
                    column.dia_regimen = Dian.Rows[i]["dia_regimen"].ToString();
                    // dia_iva, dia_iva_incluido, dia_imprimirresolucion and dia_bitventaonline go
                    // through bool.Parse, so those cells must render as True or False.
                    column.dia_iva = bool.Parse(Dian.Rows[i]["dia_iva"].ToString());
                    column.dia_iva_por = short.Parse(Dian.Rows[i]["dia_iva_por"].ToString());
                    column.dia_iva_incluido = bool.Parse(Dian.Rows[i]["dia_iva_incluido"].ToString());
                    column.dia_mensaje1 = Dian.Rows[i]["dia_mensaje1"].ToString();
                    column.dia_mensaje2 = Dian.Rows[i]["dia_mensaje2"].ToString();
                    column.dia_mensaje3 = Dian.Rows[i]["dia_mensaje3"].ToString();
                    column.dia_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.dia_imprimirresolucion = bool.Parse(Dian.Rows[i]["dia_imprimirresolucion"].ToString());
                    column.dia_bitventaonline = bool.Parse(Dian.Rows[i]["dia_bitventaonline"].ToString());
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarDian(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

       


        /// <summary>
        /// Returns the rows listaDianModificado selects as a table named gim_dian, or null on
        /// error.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarDianWEBtoNET(int cdgimnasio)
        {
            try
            {
                DianBll bll = new DianBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.listaDianModificado(cdgimnasio));
                dt.TableName = "gim_dian";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Unlike the other methods that return processed rows, this one receives a list of int
        /// codes rather than a DataTable and hands it to listaDianModificarEstado.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoDianWEBtoNET(List<int> listaDIAN, int cdgimnasio)
        {
            try
            {
                DianBll bll = new DianBll(cdgimnasio);
                return bll.listaDianModificarEstado(listaDIAN, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }




        /// <summary>
        /// Maps client company rows and returns mGuardarEmpresasCliente's list of strings, or null
        /// on error. Each NIT is passed through Funciones.extraerNumeros before it is stored.
        /// </summary>
        [WebMethod]
        public List<string> InsertarModificarRetornarEmpresasClientes(DataTable EmpresasClientes, int cdgimnasio)
        {
            try
            {
                EmpresasClientesBll comando = new EmpresasClientesBll(cdgimnasio);
                List<gim_empresasclientes> competencias = new List<gim_empresasclientes>();
                Funciones ObjFunciones = new Funciones();
                foreach (DataRow row in EmpresasClientes.Rows)
                {

                    gim_empresasclientes column = new gim_empresasclientes();
                    // The result of extraerNumeros is turned back into text, and the next line
                    // copies that same text into RealNIT, so both fields hold the same value on
                    // every new bean.
                    column.emprcli_strNit = ObjFunciones.extraerNumeros(row.Field<string>("emprcli_strNit")).ToString();
                    column.RealNIT = column.emprcli_strNit;
                    column.emprcli_strNombre = row.Field<string>("emprcli_strNombre");
                    column.emprcli_strContacto = row.Field<string>("emprcli_strContacto");
                    column.emprcli_strTelefono = row.Field<string>("emprcli_strTelefono");
                    column.emprcli_strDireccion = row.Field<string>("emprcli_strDireccion");
                    column.emprcli_strEmail = row.Field<string>("emprcli_strEmail");
                    column.emprcli_boolFactUltDiaMes = row.Field<bool?>("emprcli_boolFactUltDiaMes");
                    column.emprcli_intNumDiaFact = row.Field<int?>("emprcli_intNumDiaFact");
                    column.emprcli_boolFactCxC = row.Field<bool?>("emprcli_boolFactCxC");
                    column.emprcli_intCodCobroAdic = row.Field<int?>("emprcli_intCodCobroAdic");
                    column.emprcli_modificado = 0;
                    column.emprcli_bitconvenio = row.Field<bool?>("emprcli_bitconvenio");
                    column.emprcli_bitcorporativo = row.Field<bool?>("emprcli_bitcorporativo");
                    column.emprcli_intplan = row.Field<int?>("emprcli_intplan");
                    column.emprcli_intnumempleados = row.Field<int?>("emprcli_intnumempleados");
                    column.emprcli_intgrupo = row.Field<int?>("emprcli_intgrupo");
                    column.emprcli_intsubgrupo = row.Field<int?>("emprcli_intsubgrupo");
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarEmpresasCliente(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps plan-per-company rows and saves them with GuardarPlanesEmpresasCliente.
        /// emprcliDP_fechamodificado is a non-nullable DateTime read, so a row without it makes the
        /// method return false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarPlanesEmpresasClientes(DataTable PlanesEmpresasClie, int cdgimnasio)
        {
            try
            {
                PlanesEmpresasClientesBll comando = new PlanesEmpresasClientesBll(cdgimnasio);
                List<gim_empresasclientes_DetallePlanes> competencias = new List<gim_empresasclientes_DetallePlanes>();
                foreach (DataRow row in PlanesEmpresasClie.Rows)
                {
                    gim_empresasclientes_DetallePlanes column = new gim_empresasclientes_DetallePlanes();
                    column.emprcliDP_FKstrNit = row.Field<string>("emprcliDP_FKstrNit");
                    column.emprcliDP_FKpla_codigo = row.Field<int>("emprcliDP_FKpla_codigo");
                    column.emprcliDP_fechamodificado = row.Field<DateTime>("emprcliDP_fechamodificado");
                    // The modified value is taken from the row rather than reset, unlike most
                    // catalogue methods.
                    column.emprcliDP_modificado = row.Field<int?>("emprcliDP_modificado");
                    column.cdgimnasio = cdgimnasio;
                    column.bits_replica = "000000000000000000000000000000";
                    competencias.Add(column);
                }
                return comando.GuardarPlanesEmpresasCliente(competencias, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Builds employee beans and saves them through UpdateInsertNetWebEmpleados, returning its
        /// list of strings or null on error. A DBNull in any of these non-nullable reads fails the
        /// whole batch: emp_identifi, emp_tipo_identifi, emp_telefono, emp_celular or
        /// emp_modificado.
        /// </summary>
        [WebMethod]
        public List<string> InsertarModificarRetornarEmpleados(DataTable empleados, int cdgimnasio)
        {
            try
            {
                EmpleadosBll bll = new EmpleadosBll(cdgimnasio);
                List<gim_empleados> lst = new List<gim_empleados>();
                foreach (DataRow dr in empleados.Rows)
                {
                    gim_empleados bean = new gim_empleados();
                    bean.emp_identifi = Convert.ToString(dr.Field<double>("emp_identifi"));
                    bean.emp_tipo_identifi = dr.Field<int>("emp_tipo_identifi");
                    bean.emp_nombre = dr.Field<string>("emp_nombre");
                    bean.emp_primer_apellido = dr.Field<string>("emp_primer_apellido");
                    bean.emp_segundo_apellido = dr.Field<string>("emp_segundo_apellido");
                    bean.emp_fecha_nacimien = dr.Field<DateTime?>("emp_fecha_nacimien");
                    bean.emp_telefono = dr.Field<double>("emp_telefono");
                    bean.emp_celular = dr.Field<double>("emp_celular");
                    bean.emp_nrooficina = dr.Field<string>("emp_nrooficina");
                    bean.emp_nroemergencia = dr.Field<string>("emp_nroemergencia");
                    bean.emp_direccio = dr.Field<string>("emp_direccio");
                    bean.emp_barriovive = dr.Field<int?>("emp_barriovive");
                    bean.emp_mail = dr.Field<string>("emp_mail");
                    bean.emp_sexo = dr.Field<short?>("emp_sexo");
                    bean.emp_gruposanguineo = dr.Field<string>("emp_gruposanguineo");
                    bean.emp_codigo_profesio = dr.Field<int?>("emp_codigo_profesio");
                    bean.emp_nrohijos = dr.Field<int?>("emp_nrohijos");
                    bean.emp_codigo_cargo = dr.Field<int?>("emp_codigo_cargo");
                    bean.emp_estado = dr.Field<bool?>("emp_estado");
                    // No photo is read from the incoming table; every employee bean is saved with
                    // emp_foto null.
                    bean.emp_foto = null;
                    bean.emp_observaciones = dr.Field<string>("emp_observaciones");
                    bean.emp_fecha_ingreso = dr.Field<DateTime?>("emp_fecha_ingreso");
                    bean.emp_sueldo = dr.Field<double?>("emp_sueldo");
                    bean.emp_codigo_contrata = dr.Field<string>("emp_codigo_contrata");
                    bean.emp_sucursal = dr.Field<int?>("emp_sucursal");
                    bean.emp_strEmpresa = dr.Field<string>("emp_strEmpresa");
                    // The modified flag is carried over from the incoming row rather than reset to
                    // 0.
                    bean.emp_modificado = dr.Field<int>("emp_modificado");
                    bean.emp_tipoEmpleado = dr.Field<int?>("emp_tipoEmpleado");
                    bean.cdgimnasio = cdgimnasio;
                    bean.bits_replica = "000000000000000000000000000000";
                    lst.Add(bean);
                }
                return bll.UpdateInsertNetWebEmpleados(lst);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps EPS code and name rows to gim_eps with the modified and replica flags cleared, and
        /// returns mGuardarEPS's int list or null on error.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarEPS(DataTable EPS, int cdgimnasio)
        {
            try
            {
                EPSBll comando = new EPSBll(cdgimnasio);
                List<gim_eps> competencias = new List<gim_eps>();
                foreach (DataRow row in EPS.Rows)
                {
                    gim_eps column = new gim_eps();
                    column.eps_codigo = row.Field<int>("eps_codigo");
                    column.eps_nombre = row.Field<string>("eps_nombre");
                    column.eps_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarEPS(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same shape as the EPS method: a code and a description per row, cleared flags, one save
        /// call, and null on error.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarEstratos(DataTable Estratos, int cdgimnasio)
        {
            try
            {
                EstratosBll comando = new EstratosBll(cdgimnasio);
                List<gim_estratos> competencias = new List<gim_estratos>();
                foreach (DataRow row in Estratos.Rows)
                {
                    gim_estratos column = new gim_estratos();
                    column.estr_codigo = row.Field<int>("estr_codigo");
                    column.estr_descripcion = row.Field<string>("estr_descripcion");
                    column.estr_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarEstratos(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses invoice detail rows through text into gim_detalle_factura beans and saves them
        /// with one mGuardarDetalleFactura call. Unlike most methods, it keeps det_modificado and
        /// bool_modificado_replica from the incoming row. A blank cell in any parsed column makes
        /// the method return false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarDetalleFactura(DataTable DetalleFactura, int cdgimnasio)
        {
            try
            {
                DetalleFacturaBll comando = new DetalleFacturaBll(cdgimnasio);
                List<gim_detalle_factura> competencias = new List<gim_detalle_factura>();
                bool RetornarFkpla_Clie = false;
                for (int i = 0; i < DetalleFactura.Rows.Count; i++)
                {
                    gim_detalle_factura column = new gim_detalle_factura();
                    column.det_numero = int.Parse(DetalleFactura.Rows[i]["det_numero"].ToString());
                    column.det_factura = int.Parse(DetalleFactura.Rows[i]["det_factura"].ToString());
                    column.det_codigo_pago = short.Parse(DetalleFactura.Rows[i]["det_codigo_pago"].ToString());
                    // ToString and double.Parse both run in the server's current culture, so the
                    // payment value survives the text round trip.
                    column.det_valor_pago = double.Parse(DetalleFactura.Rows[i]["det_valor_pago"].ToString());
                    column.det_numero_documento = DetalleFactura.Rows[i]["det_numero_documento"].ToString();
                    column.det_numero_documento_uno = DetalleFactura.Rows[i]["det_numero_documento_uno"].ToString();
                    column.det_sucursal = short.Parse(DetalleFactura.Rows[i]["det_sucursal"].ToString());
                    column.det_modificado = short.Parse(DetalleFactura.Rows[i]["det_modificado"].ToString());
                    column.det_sede = short.Parse(DetalleFactura.Rows[i]["det_sede"].ToString());
                    column.bool_modificado_replica = bool.Parse(DetalleFactura.Rows[i]["bool_modificado_replica"].ToString());
                    column.bits_replica = "000000000000000000000000000000";
                    competencias.Add(column);
                }
                RetornarFkpla_Clie = comando.mGuardarDetalleFactura(competencias);
                return RetornarFkpla_Clie;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Passes the raw table and gym straight to the DataTable overload of
        /// mGuardarDetalleFactura, with no row mapping here. Exceptions are rethrown, so the caller
        /// sees a fault instead of null.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarDetalleFacturaNew(DataTable DetalleFactura, int cdgimnasio)
        {
            try
            {
                DetalleFacturaBll comando = new DetalleFacturaBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = comando.mGuardarDetalleFactura(DetalleFactura, cdgimnasio);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the invoice details getDetalleFacturaFromSYLATO yields for the gym, named
        /// gim_detalle_factura so it can be serialized; errors are rethrown.
        /// </summary>
        [WebMethod]
        public DataTable retornarDetalleFacturaModificadosSYLATOToSYLATO(int idGimnasio)
        {
            try
            {
                DetalleFacturaBll bll = new DetalleFacturaBll(idGimnasio);
                DataTable dt = bll.getDetalleFacturaFromSYLATO(idGimnasio);
                dt.TableName = "gim_detalle_factura";
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Hands the processed invoice details to actualizarDetalleFacturaModificadosRALTERO.
        /// resultado starts as false, so an exception before or during the call returns false.
        /// </summary>
        [WebMethod]
        public bool cambiarEstadoDetalleFacturaSYLATO(DataTable dtDetalleFacturaModificadas, int idGimnasio)
        {
            bool resultado = false;
            try
            {
                DetalleFacturaBll bll = new DetalleFacturaBll(idGimnasio);
                resultado = bll.actualizarDetalleFacturaModificadosRALTERO(dtDetalleFacturaModificadas, idGimnasio);
                return resultado;
            }
            catch (Exception)
            {
                return resultado;
            }
        }

        /// <summary>
        /// Same pass-through as the invoice detail method, but for payments: GuardarCobroFactura
        /// receives the table unchanged, its result is returned, and errors are rethrown.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarCobroFacturaNew(DataTable dtCobroFactura, int cdgimnasio)
        {
            try
            {
                CobroFacturaBll bll = new CobroFacturaBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = bll.GuardarCobroFactura(dtCobroFactura, cdgimnasio);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the payments getCobroFacturaFromSYLATO yields, named gim_cobro_factura for
        /// serialization; errors are rethrown.
        /// </summary>
        [WebMethod]
        public DataTable retornarCobroFacturaModificadosSYLATOToSYLATO(int idGimnasio)
        {
            try
            {
                CobroFacturaBll bll = new CobroFacturaBll(idGimnasio);
                DataTable dt = bll.getCobroFacturaFromSYLATO(idGimnasio);
                dt.TableName = "gim_cobro_factura";
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Hands processed payments to actualizarCobroFacturaModificadosRALTERO; any exception
        /// returns the initial false.
        /// </summary>
        [WebMethod]
        public bool cambiarEstadoCobroFacturaSYLATO(DataTable dtCobroFacturaModificadas, int idGimnasio)
        {
            bool resultado = false;
            try
            {
                CobroFacturaBll bll = new CobroFacturaBll(idGimnasio);
                resultado = bll.actualizarCobroFacturaModificadosRALTERO(dtCobroFacturaModificadas, idGimnasio);
                return resultado;
            }
            catch (Exception)
            {
                return resultado;
            }
        }



        /// <summary>
        /// Parses payment method rows one by one and returns mGuardarFormasDePago's list, or null
        /// on error. pag_tipo, pag_solic_comprobante and pag_generacredito treat an empty text
        /// form, which is what DBNull.ToString gives, as null before converting, so those three
        /// columns may be blank. pag_codigo must still parse as short.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarFormasDePago(DataTable FormasPago, int cdgimnasio)
        {
            try
            {
                FormasPagoBll comando = new FormasPagoBll(cdgimnasio);
                List<gim_formas_pago> competencias = new List<gim_formas_pago>();
                for (int i = 0; i < FormasPago.Rows.Count; i++)
                {
                    string ValidarTipo = FormasPago.Rows[i]["pag_tipo"].ToString();
                    int? tipo;
                    // The empty-string test is needed because Convert.ToInt32("") throws
                    // FormatException: a blank cell gives null, while "3" gives 3.
                    if (ValidarTipo == "")
                    { tipo = null; }
                    else
                    { tipo = Convert.ToInt32(ValidarTipo); }

                    string ValidarscomprobanteValido = FormasPago.Rows[i]["pag_solic_comprobante"].ToString();
                    bool? comprobanteValido;
                    // Convert.ToBoolean on a string accepts only the True/False forms, so a blank
                    // cell is mapped to null first.
                    if (ValidarscomprobanteValido == "")
                    { comprobanteValido = null; }
                    else
                    { comprobanteValido = Convert.ToBoolean(ValidarscomprobanteValido); }


                    gim_formas_pago column = new gim_formas_pago();
                    column.pag_codigo = short.Parse(FormasPago.Rows[i]["pag_codigo"].ToString());
                    column.pag_descrip = FormasPago.Rows[i]["pag_descrip"].ToString();
                    column.pag_modificado = null;
                    // The same blank-means-null rule, written inline for pag_generacredito with
                    // bool.Parse.
                    if (FormasPago.Rows[i]["pag_generacredito"].ToString() == "") { column.pag_generacredito = null; } else { column.pag_generacredito = bool.Parse(FormasPago.Rows[i]["pag_generacredito"].ToString()); }
                    column.bool_modificado_replica = null;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    // pag_codigo_web is copied as text, so a missing value is stored as "" rather
                    // than null.
                    column.pag_codigo_web = FormasPago.Rows[i]["pag_codigo_web"].ToString();
                    column.pag_tipo = tipo;
                    column.pag_solic_comprobante = comprobanteValido;

                    competencias.Add(column);
                }
                return comando.mGuardarFormasDePago(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps group rows with a tolerant discount read and returns mGuardarGrupos's list of
        /// doubles, or null on error. Group codes are read as doubles here.
        /// </summary>
        [WebMethod]
        public List<double> InsertarModificarRetornarGrupos(DataTable Grupos, int cdgimnasio)
        {
            try
            {
                GruposBll comando = new GruposBll(cdgimnasio);
                List<gim_grupos> competencias = new List<gim_grupos>();
                foreach (DataRow row in Grupos.Rows)
                {
                    int descuento = 0;
                    // A null discount stays 0. Convert.ToInt32 accepts whatever numeric type the
                    // column has and rounds halves to even, so 12.5 becomes 12 and 13.5 becomes
                    // 14.
                    if (!row.IsNull("gim_descuento_grupo"))
                    {
                        descuento = Convert.ToInt32(row["gim_descuento_grupo"]);
                    }
                    gim_grupos column = new gim_grupos();
                    column.gim_codigo_grupo = row.Field<double>("gim_codigo_grupo");
                    column.gim_descripcion_grupo = row.Field<string>("gim_descripcion_grupo");
                    column.gim_descuento_grupo = descuento;
                    column.gim_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarGrupos(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Maps hobby code and name rows to gim_hobbies with cleared flags and returns
        /// mGuardarHobbies's int list, or null on error.
        /// </summary>
        [WebMethod]
        public System.Collections.Generic.List<int> InsertarModificarRetornarHobbies(DataTable Hobbies, int cdgimnasio)
        {
            try
            {
                HobbiesBll comando = new HobbiesBll(cdgimnasio);
                System.Collections.Generic.List<gim_hobbies> competencias = new System.Collections.Generic.List<gim_hobbies>();
                foreach (DataRow row in Hobbies.Rows)
                {
                    gim_hobbies column = new gim_hobbies();
                    column.hob_codigo = row.Field<int>("hob_codigo");
                    column.hob_nombre = row.Field<string>("hob_nombre");
                    column.hob_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarHobbies(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the class timetables ListadoHorarioClasesModificadas selects as
        /// gim_horarios_clase, or null on error.
        /// </summary>
        [WebMethod]
        public System.Data.DataTable InsertarModificarRetornarHorariosClasesWEBtoNET(int cdgimnasio)
        {
            try
            {
                HorariosClaseBll bll = new HorariosClaseBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.ListadoHorarioClasesModificadas(cdgimnasio));
                dt.TableName = "gim_horarios_clase";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes a table of timetables back to listaHorarioClasesModificarEstado and returns its
        /// result; any exception is reported as false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoHorariosClasesWEBtoNET(DataTable dtHorarioClases, int cdgimnasio)
        {
            try
            {
                HorariosClaseBll bll = new HorariosClaseBll(cdgimnasio);
                return bll.listaHorarioClasesModificarEstado(dtHorarioClases, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts entry records and saves them in one mGuardarIngresos call, returning its bool
        /// or false on error. The client identification arrives as a double and is stored as text,
        /// so 1012345678.0 is saved as "1012345678".
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarIngresos(DataTable Ingresos, int cdgimnasio)
        {
            try
            {
                EntradasUsuarioBll comando = new EntradasUsuarioBll(cdgimnasio);

                List<gim_entradas_usuarios> competencias = new List<gim_entradas_usuarios>();
                bool RetornarFkpla_Clie = false;
                foreach (DataRow row in Ingresos.Rows)
                {
                    // The identification column must be typed Double and must not be null.
                    // Field<double> throws otherwise, and the batch returns false.
                    double valid = row.Field<double>("enusu_identifi");
                    string identi = Convert.ToString(valid);
                    gim_entradas_usuarios column = new gim_entradas_usuarios();
                    column.enusu_numero = row.Field<int>("enusu_numero");
                    column.enusu_identifi = identi;
                    column.enusu_plan = row.Field<int>("enusu_plan");
                    column.enusu_fecha_entrada = row.Field<DateTime>("enusu_fecha_entrada");
                    column.enusu_hora_entrada = row.Field<DateTime>("enusu_hora_entrada");
                    column.enusu_fecha_salida = row.Field<DateTime?>("enusu_fecha_salida");
                    column.enusu_hora_salida = row.Field<DateTime?>("enusu_hora_salida");
                    // enusu_sucursal is read as short, so the incoming column must be typed Int16;
                    // an Int32 column makes Field throw InvalidCastException and fails the batch.
                    column.enusu_sucursal = row.Field<short>("enusu_sucursal");
                    column.enusu_sede = row.Field<int?>("enusu_sede");
                    column.enusu_referenciacodigo = row.Field<string>("enusu_referenciacodigo");
                    column.enusu_referenciadesc = row.Field<string>("enusu_referenciadesc");
                    column.enusu_strtipoventa = row.Field<string>("enusu_strtipoventa");
                    column.enusu_intnumero = row.Field<int?>("enusu_intnumero");
                    column.enusu_blnrestotiquete = row.Field<bool?>("enusu_blnrestotiquete");
                    column.enusu_strconcepto = row.Field<string>("enusu_strconcepto");
                    column.enusu_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                RetornarFkpla_Clie = comando.mGuardarIngresos(competencias);
                return RetornarFkpla_Clie;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Maps code and description rows to gim_entMedicinaPrepa with cleared flags; the result is
        /// mGuardarMedPrepa's int list, or null on error.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarMEDPrepa(DataTable MedPrepa, int cdgimnasio)
        {
            try
            {
                MedicinaPrepagadaBll comando = new MedicinaPrepagadaBll(cdgimnasio);
                List<gim_entMedicinaPrepa> competencias = new List<gim_entMedicinaPrepa>();
                foreach (DataRow row in MedPrepa.Rows)
                {
                    gim_entMedicinaPrepa column = new gim_entMedicinaPrepa();
                    column.entmedprep_codigo = row.Field<int>("entmedprep_codigo");
                    column.entmedprep_descripcion = row.Field<string>("entmedprep_descripcion");
                    column.entmedprep_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarMedPrepa(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Same catalogue shape, returning the int array from mGuardarMediosTransp, or null on
        /// error.
        /// </summary>
        [WebMethod]
        public int[] InsertarModificarRetornarMediodeTransp(DataTable MedioTransp, int cdgimnasio)
        {
            try
            {
                MedioTransporteBll comando = new MedioTransporteBll(cdgimnasio);
                List<gim_mediostransporte> competencias = new List<gim_mediostransporte>();
                foreach (DataRow row in MedioTransp.Rows)
                {
                    gim_mediostransporte column = new gim_mediostransporte();
                    column.medtrans_codigo = row.Field<int>("medtrans_codigo");
                    column.medtrans_descripcion = row.Field<string>("medtrans_descripcion");
                    column.medtrans_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarMediosTransp(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Converts points transactions with Convert calls rather than typed Field reads, so the
        /// incoming columns may hold any convertible type. It then returns the DataTable
        /// mGuardarMegas builds, or null on error.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarMegas(DataTable Megas, int cdgimnasio)
        {
            try
            {
                MegasBll comando = new MegasBll(cdgimnasio);

                List<gim_megas> competencias = new List<gim_megas>();

                DataTable respuesta = new DataTable("gim_megas");
                foreach (DataRow row in Megas.Rows)
                {
                    gim_megas column = new gim_megas();

                    // Convert.ToInt32 on a DBNull cell throws InvalidCastException, so these
                    // columns still cannot be empty.
                    column.intmeg_Fknumero_transaccion = Convert.ToInt32(row["intmeg_Fknumero_transaccion"]);
                    column.intmeg_puntos = Convert.ToInt32(row["intmeg_puntos"]);
                    column.strmeg_tipotrasaccion = row["strmeg_tipotrasaccion"].ToString();
                    column.datmeg_fecha_compra = Convert.ToDateTime(row["datmeg_fecha_compra"]);
                    column.bitmeg_modificado = false;
                    column.intmeg_sucursal_transaccion = Convert.ToInt32(row["intmeg_sucursal_transaccion"]);
                    // Converting through double first means a numeric cell and a numeric text cell
                    // both end up as digits without decimals: 1012345678.0 and "1012345678" both
                    // give "1012345678".
                    var valid = Convert.ToDouble(row["intmeg_identifi_cliente"]);
                    string identi = Convert.ToString(valid);
                    column.intmeg_identifi_cliente = identi;
                    column.bool_modificado_replica = null;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;

                    competencias.Add(column);
                }
                respuesta = comando.mGuardarMegas(competencias);
                return respuesta;
            }
            catch (Exception)
            {
                return null;
            }
        }





        /// <summary>
        /// Upserts registration steps keyed by user, step number and gym, with GetPaso deciding
        /// between Insert and Update. It returns the input table unchanged, so the caller receives
        /// no per-row outcome. The first failing row stops the loop and the exception is rethrown.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarPasosRegistroNETtoWEB(DataTable dtPasosRegistro, int cdgimnasio)
        {
            try
            {
                PasosRegistroBll bll = new PasosRegistroBll(cdgimnasio);
                foreach (DataRow row in dtPasosRegistro.Rows)
                {
                    gim_Pasos_Registro bean = new gim_Pasos_Registro();
                    bean.cdgimnasio = cdgimnasio;
                    bean.pr_str_Usuario = row.Field<string>("pr_str_Usuario");
                    bean.pr_int_Numero_Paso = row.Field<int>("pr_int_Numero_Paso");
                    bean.pr_str_URL = row.Field<string>("pr_str_URL");
                    bean.pr_Fecha = row.Field<DateTime>("pr_Fecha");
                    bean.pr_modificado = 0;

                    gim_Pasos_Registro paso = new gim_Pasos_Registro();
                    paso = bll.GetPaso(bean.pr_str_Usuario, bean.pr_int_Numero_Paso, cdgimnasio);

                    if (paso == null)
                    {
                        bll.Insert(bean);
                    }
                    else
                    {
                        bll.Update(bean);
                    }
                }
                return dtPasosRegistro;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Returns the steps listaPasosRegistro selects as gim_Pasos_Registro; errors are rethrown
        /// rather than turned into null.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarPasosRegistroWEBtoNET(int cdgimnasio)
        {
            try
            {
                PasosRegistroBll bll = new PasosRegistroBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.listaPasosRegistro(cdgimnasio));
                dt.TableName = "gim_Pasos_Registro";
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Passes a table of steps back to listaPasosRegistroModificarEstado and returns its
        /// result; exceptions are rethrown.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoPasosRegistroWEBtoNET(DataTable dtPasosRegistro, int cdgimnasio)
        {
            try
            {
                PasosRegistroBll bll = new PasosRegistroBll(cdgimnasio);
                return bll.listaPasosRegistroModificarEstado(dtPasosRegistro, cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds the transaction table by reflection rather than LINQToDataTable, so that the
        /// navigation property to the detail entity can be left out. Columns are created from every
        /// public property of PEL_Transaccion, the PEL_TransaccionDetalle column is then removed,
        /// and each transaction is written as an object array in the same property order while
        /// skipping that property. Array slot i therefore lines up with column i.
        /// </summary>
        [WebMethod]

        public DataTable InsertarModificarRetornarPelTransaccionWEBtoNET(int cdgimnasio, int idsucursal)
        {
            try
            {
                List<PEL_Transaccion> lstTransacciones = new List<PEL_Transaccion>();

                PEL_TransaccionesBll bll = new PEL_TransaccionesBll(cdgimnasio);
                lstTransacciones = bll.listaPelTransaccion(cdgimnasio, idsucursal);
                DataTable dt = new DataTable();

                Type beanType = typeof(PEL_Transaccion);

                foreach (PropertyInfo pinfo in beanType.GetProperties())
                {
                    DataColumn column = new DataColumn(pinfo.Name);
                    // DataColumn does not accept Nullable<T> as its type, so nullable properties
                    // get their underlying type: an int? property becomes an Int32 column, and a
                    // string property stays String.
                    column.DataType = Nullable.GetUnderlyingType(pinfo.PropertyType) ?? pinfo.PropertyType;
                    dt.Columns.Add(column);
                }

                /*
                 Esta linea dt.Columns.Remove("PEL_TransaccionDetalle"); sirve para eliminar la
                 columan que se trae la relacion con Pel_TransaccionDetalle, 
                 para que los campos queden bien en el merge.
                 */
                dt.Columns.Remove("PEL_TransaccionDetalle");

                foreach (PEL_Transaccion tran in lstTransacciones)
                {
                    int i = 0;
                    // The array is sized after the removal, so it has one slot fewer than the type
                    // has properties.
                    object[] fila = new object[dt.Columns.Count];

                    // This loop walks the same GetProperties list as the column loop and skips the
                    // same name; that shared order is what keeps i aligned with the remaining
                    // columns.
                    foreach (PropertyInfo pinfo in beanType.GetProperties())
                    {
                        /*
                        Se hace esta validaciond d propiedades para obvia la relacion con Pel_TransaccionDetalle
                        */
                        if (pinfo.Name != "PEL_TransaccionDetalle")
                        {
                            fila[i] = pinfo.GetValue(tran, null);
                            i++;
                        }
                    }
                    dt.Rows.Add(fila);
                }
                dt.TableName = "Pel_Transaccion";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Passes a table of transactions back to listaPelTransaccionRegistroModificarEstado; any
        /// exception returns false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoPelTransaccionesWEBtoNET(DataTable dtPeltransaccion, int cdgimnasio)
        {
            try
            {
                PEL_TransaccionesBll bll = new PEL_TransaccionesBll(cdgimnasio);
                return bll.listaPelTransaccionRegistroModificarEstado(dtPeltransaccion, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Mirror of the transaction export for detail rows. Here the back-reference property
        /// PEL_Transaccion is the one dropped, both from the columns and from each row array.
        /// Unlike the transaction export, the listing takes no sucursal.
        /// </summary>
        [WebMethod]

        public DataTable InsertarModificarRetornarPelDetalleTransaccionWEBtoNET(int cdgimnasio)
        {
            try
            {
                List<PEL_TransaccionDetalle> lstTransacciones = new List<PEL_TransaccionDetalle>();

                PEL_TransaccionesBll bll = new PEL_TransaccionesBll(cdgimnasio);
                lstTransacciones = bll.listaPelDetalleTransaccion(cdgimnasio);
                DataTable dt = new DataTable();

                Type beanType = typeof(PEL_TransaccionDetalle);

                foreach (PropertyInfo pinfo in beanType.GetProperties())
                {
                    DataColumn column = new DataColumn(pinfo.Name);
                    // As in the transaction export, nullable property types are unwrapped because
                    // a DataColumn cannot be typed Nullable<T>.
                    column.DataType = Nullable.GetUnderlyingType(pinfo.PropertyType) ?? pinfo.PropertyType;
                    dt.Columns.Add(column);
                }

                /*
                 Esta linea dt.Columns.Remove("PEL_Transaccion"); sirve para eliminar la
                 columan que se trae la relacion con Pel_Transaccion, 
                 para que los campos queden bien en el merge.
                 */

                dt.Columns.Remove("PEL_Transaccion");



                foreach (PEL_TransaccionDetalle tran in lstTransacciones)
                {
                    int i = 0;
                    object[] fila = new object[dt.Columns.Count];

                    foreach (PropertyInfo pinfo in beanType.GetProperties())
                    {
                        /*
                        Se hace esta validaciond d propiedades para obvia la relacion con Pel_Transaccion
                        */
                        if (pinfo.Name != "PEL_Transaccion")
                        {
                            fila[i] = pinfo.GetValue(tran, null);
                            i++;
                        }
                    }

                    dt.Rows.Add(fila);
                }
                dt.TableName = "Pel_Detalle_Transaccion";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Passes a table of transaction details back to
        /// listaPelDetalleTransaccionRegistroModificarEstado; any exception returns false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoPelTransaccionesDetalleWEBtoNET(DataTable dtPelDetalletransaccion, int cdgimnasio)
        {
            try
            {
                PEL_TransaccionesBll bll = new PEL_TransaccionesBll(cdgimnasio);
                return bll.listaPelDetalleTransaccionRegistroModificarEstado(dtPelDetalletransaccion, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Maps plan rows with typed Field reads and returns the int array from GuardarPlanes, or
        /// null on error. Many reads are non-nullable: codes, hours, minutes, weekday flags, values
        /// and pla_modificado. Each of those must be present and typed exactly, or the whole batch
        /// fails.
        /// </summary>
        [WebMethod]
        public int[] InsertarModificarRetornarPlanes(DataTable Planes, int cdgimnasio)
        {
            try
            {
                PlanesBll comando = new PlanesBll(cdgimnasio);
                List<gim_planes> competencias = new List<gim_planes>();
                foreach (DataRow row in Planes.Rows)
                {

                    gim_planes column = new gim_planes();
                    column.cdgimnasio = cdgimnasio;
                    column.pla_codigo = row.Field<int>("pla_codigo");
                    column.pla_descripc = row.Field<string>("pla_descripc");
                    column.pla_tipo = row.Field<string>("pla_tipo");
                    column.pla_cantidad = row.Field<int>("pla_cantidad");
                    column.pla_vigencia = row.Field<int>("pla_vigencia");
                    column.pla_valor = row.Field<double>("pla_valor");
                    column.pla_desde_hora = row.Field<int>("pla_desde_hora");
                    column.pla_hasta_hora = row.Field<int>("pla_hasta_hora");
                    column.pla_domingo = row.Field<bool>("pla_domingo");
                    column.pla_lunes = row.Field<bool>("pla_lunes");
                    column.pla_martes = row.Field<bool>("pla_martes");
                    column.pla_miercoles = row.Field<bool>("pla_miercoles");
                    column.pla_jueves = row.Field<bool>("pla_jueves");
                    column.pla_viernes = row.Field<bool>("pla_viernes");
                    column.pla_sabado = row.Field<bool>("pla_sabado");
                    column.pla_festivo = row.Field<bool>("pla_festivo");
                    column.pla_sucursal = row.Field<int>("pla_sucursal");
                    column.pla_adicionales = row.Field<bool>("pla_adicionales");
                    column.pla_solo_cobro = row.Field<bool>("pla_solo_cobro");
                    column.pla_reconocer_fecha = row.Field<bool>("pla_reconocer_fecha");
                    column.pla_fecha_vcto = row.Field<DateTime?>("pla_fecha_vcto");
                    column.pla_desactivado = row.Field<bool>("pla_desactivado");
                    column.pla_min_desde = row.Field<int>("pla_min_desde");
                    column.pla_min_hasta = row.Field<int>("pla_min_hasta");
                    column.pla_cantidad_personas = row.Field<int>("pla_cantidad_personas");
                    column.pla_por_iva = row.Field<int>("pla_por_iva");
                    column.pla_can_tiq_spi = row.Field<int?>("pla_can_tiq_spi");
                    column.pla_dias_max_congelar = row.Field<int>("pla_dias_max_congelar");
                    column.pla_valor_conge = row.Field<double>("pla_valor_conge");
                    column.pla_cod_cuenta = row.Field<string>("pla_cod_cuenta");
                    column.pla_cortesia = row.Field<bool?>("pla_cortesia");
                    // pla_modificado is a bool read from the row, while most other modified flags
                    // in this service are set to 0.
                    column.pla_modificado = row.Field<bool>("pla_modificado");
                    column.pla_afiliacion = row.Field<bool?>("pla_afiliacion");
                    column.pla_mensual = row.Field<bool?>("pla_mensual");
                    column.pla_bitActivaValidarEdad = row.Field<bool?>("pla_bitActivaValidarEdad");
                    column.pla_intEdadInicial = row.Field<int?>("pla_intEdadInicial");
                    column.pla_intEdadFinal = row.Field<int?>("pla_intEdadFinal");
                    column.pla_intfkClasificacion = row.Field<int?>("pla_intfkClasificacion");
                    column.pla_bitVenderEnOtrasSucursales = row.Field<bool?>("pla_bitVenderEnOtrasSucursales");
                    column.pla_planprerrequisito = row.Field<int?>("pla_planprerrequisito");
                    column.pla_nummax_congela = row.Field<int?>("pla_nummax_congela");
                    column.pla_fecha_fin_venta = row.Field<DateTime?>("pla_fecha_fin_venta");
                    column.pla_reconocer_f_fin_venta = row.Field<bool?>("pla_reconocer_f_fin_venta");
                    column.pla_tipoplan = row.Field<int?>("pla_tipoplan");

                    //V6 nuevos campos
                    column.pla_CortxIngs = row.Field<int?>("pla_CortxIngs");
                    column.pla_DescuentoTiqVideo = row.Field<int?>("pla_DescuentoTiqVideo");
                    column.pla_DescuentoTiqSauna = row.Field<int?>("pla_DescuentoTiqSauna");
                    column.pla_PrecioPlanesxEdad_Op1 = row.Field<double?>("pla_PrecioPlanesxEdad_Op1");
                    column.pla_PrecioPlanesxEdad_Op2 = row.Field<double?>("pla_PrecioPlanesxEdad_Op2");
                    column.pla_PrecioPlanesxEdad_Op3 = row.Field<double?>("pla_PrecioPlanesxEdad_Op3");
                    column.pla_PrecioPlanesxEdad_Op4 = row.Field<double?>("pla_PrecioPlanesxEdad_Op4");
                    column.pla_puntos_referido = row.Field<int?>("pla_puntos_referido");
                    column.pla_tarifa = row.Field<string>("pla_tarifa");
                    column.bool_modificado_replica = row.Field<bool?>("bool_modificado_replica");
                    column.pla_boolesquemapuntos = row.Field<bool?>("pla_boolesquemapuntos");
                    column.pla_intpuntos = row.Field<int?>("pla_intpuntos");
                    column.pla_cuenta_contab = row.Field<string>("pla_cuenta_contab");
                    column.pla_tipoMensualidad = row.Field<string>("pla_tipoMensualidad");
                    column.pla_planinscripcion = row.Field<int?>("pla_planinscripcion");
                    column.pla_diasinscripcion = row.Field<int?>("pla_diasinscripcion");
                    column.pla_compartido = row.Field<bool?>("pla_compartido");
                    column.pla_bitventaonline = row.Field<bool?>("pla_bitventaonline");
                    column.pla_codmultamora = row.Field<int?>("pla_codmultamora");
                    column.bits_replica = "000000000000000000000000000000";

                    competencias.Add(column);
                }
                return comando.GuardarPlanes(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps a plan's additional time windows and saves them with GuardarPlanesAdicionales,
        /// returning false on error. Each window has its own hours, minutes and weekday flags per
        /// pla_num_pla_adi. Every field except the replica flag is a required non-nullable read.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarPlanesAdicionales(DataTable PlanesAdicionales, int cdgimnasio)
        {
            try
            {
                PlanesAdicionalesBll comando = new PlanesAdicionalesBll(cdgimnasio);
                List<gim_planes_adicionales> competencias = new List<gim_planes_adicionales>();
                foreach (DataRow row in PlanesAdicionales.Rows)
                {
                    gim_planes_adicionales column = new gim_planes_adicionales();
                    column.pla_num_pla_adi = row.Field<int>("pla_num_pla_adi");
                    column.pla_codigo_plan = row.Field<int>("pla_codigo_plan");
                    column.pla_desde_hora_adicional = row.Field<int>("pla_desde_hora_adicional");
                    column.pla_hasta_hora_adicional = row.Field<int>("pla_hasta_hora_adicional");
                    column.pla_domingo_adicional = row.Field<bool>("pla_domingo_adicional");
                    column.pla_lunes_adicional = row.Field<bool>("pla_lunes_adicional");
                    column.pla_martes_adicional = row.Field<bool>("pla_martes_adicional");
                    column.pla_miercoles_adicional = row.Field<bool>("pla_miercoles_adicional");
                    column.pla_jueves_adicional = row.Field<bool>("pla_jueves_adicional");
                    column.pla_viernes_adicional = row.Field<bool>("pla_viernes_adicional");
                    column.pla_sabado_adicional = row.Field<bool>("pla_sabado_adicional");
                    column.pla_festivo_adicional = row.Field<bool>("pla_festivo_adicional");
                    column.pla_min_desde_adicional = row.Field<int>("pla_min_desde_adicional");
                    column.pla_min_hasta_adicional = row.Field<int>("pla_min_hasta_adicional");
                    column.pla_modificado = row.Field<int>("pla_modificado");
                    column.bool_modificado_replica = row.Field<bool?>("bool_modificado_replica");
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.GuardarPlanesAdicionales(competencias, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps plan-per-sucursal rows and saves them with GuardarPlanesSucursales. Each row has
        /// the plan, the sucursal, an optional value and several flags. plansuc_bitActiva and
        /// plansuc_modificado are required reads, and any failure returns false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarPlanesSucursal(DataTable PlanesSucursales, int cdgimnasio)
        {
            try
            {
                PlanesSucursalBll comando = new PlanesSucursalBll(cdgimnasio);
                List<gim_planes_sucursal> competencias = new List<gim_planes_sucursal>();
                foreach (DataRow row in PlanesSucursales.Rows)
                {
                    gim_planes_sucursal column = new gim_planes_sucursal();
                    column.plansuc_intpkPlan = row.Field<int>("plansuc_intpkPlan");
                    column.plansuc_intpkSucursal = row.Field<int>("plansuc_intpkSucursal");
                    column.plansuc_floValor = row.Field<double?>("plansuc_floValor");
                    column.plansuc_bitActiva = row.Field<bool>("plansuc_bitActiva");
                    column.plansuc_bitPuedeIngresar = row.Field<bool?>("plansuc_bitPuedeIngresar");
                    column.plansuc_modificado = row.Field<int>("plansuc_modificado");
                    column.bool_modificado_replica = row.Field<bool?>("bool_modificado_replica");
                    column.bits_replica = "000000000000000000000000000000";
                    column.plansuc_ventanuevosclientes = row.Field<bool?>("plansuc_ventanuevosclientes");
                    column.plansuc_ventaonline = row.Field<bool?>("plansuc_ventaonline");
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.GuardarPlanesSucursales(competencias, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps rows that link a plan to a sucursal where it is sold and a sucursal it can be used
        /// to enter, then saves them with GuardarPlanesSucursalesIngreso; any failure returns
        /// false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarPlanesSucursalIng(DataTable PlanesSucursales, int cdgimnasio)
        {
            try
            {
                PlanesSucursalIngresoBll comando = new PlanesSucursalIngresoBll(cdgimnasio);
                List<gim_planes_sucursal_ingreso> competencias = new List<gim_planes_sucursal_ingreso>();
                foreach (DataRow row in PlanesSucursales.Rows)
                {
                    gim_planes_sucursal_ingreso column = new gim_planes_sucursal_ingreso();
                    column.sucing_intfkCodigoPlan = row.Field<int>("sucing_intfkCodigoPlan");
                    column.sucing_intfkSucursalEntrar = row.Field<int>("sucing_intfkSucursalEntrar");
                    column.sucing_intfkSucursalVender = row.Field<int>("sucing_intfkSucursalVender");
                    column.sucing_modificado = row.Field<int?>("sucing_modificado");
                    column.bool_modificado_replica = row.Field<bool?>("bool_modificado_replica");
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.GuardarPlanesSucursalesIngreso(competencias, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Upserts purchased plans one row at a time, keyed by invoice number, sucursal, gym and
        /// DIAN code. Each row is reported in a "Procesados" table with PK (invoice number), PK2
        /// (sucursal), Error and FkDian. A failing row is recorded with its message and the loop
        /// continues. Only failures outside the loop, such as building the response table, are
        /// rethrown.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarPlanesUsuarioNETtoWEB(DataTable dtPlanesUsuario, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll bll = new PlanesUsuarioBll(cdgimnasio);
                DataTable respuesta = new DataTable("Procesados");
                respuesta.Columns.Add("PK");
                respuesta.Columns.Add("PK2");
                respuesta.Columns.Add("Error");
                respuesta.Columns.Add("FkDian");
                foreach (DataRow row in dtPlanesUsuario.Rows)
                {
                    try
                    {
                        gim_planes_usuario bean = new gim_planes_usuario();
                        bean.bool_modificado_replica = true;
                        bean.bits_replica = "000000000000000000000000000000";
                        bean.cdgimnasio = cdgimnasio;
                        bean.plusu_avisado = row.Field<bool?>("plusu_avisado");
                        bean.plusu_bitAbonado = row.Field<bool?>("plusu_bitAbonado");
                        bean.plusu_bitBolsaDinero = row.Field<bool?>("plusu_bitBolsaDinero");
                        bean.plusu_bitCambioPlan = row.Field<bool?>("plusu_bitCambioPlan");
                        bean.plusu_bitEsConvenio = row.Field<bool?>("plusu_bitEsConvenio");
                        bean.plusu_bitregistroonline = row.Field<bool?>("plusu_bitregistroonline");
                        bean.plusu_Cantidad = row.Field<int>("plusu_Cantidad");
                        bean.plusu_codigo_plan = row.Field<int>("plusu_codigo_plan");
                        bean.plusu_com_numero = row.Field<int?>("plusu_com_numero");
                        bean.plusu_comercial = row.Field<double?>("plusu_comercial");
                        // Text columns read through row[...].ToString() turn DBNull into "" rather
                        // than null, unlike the Field<string> reads elsewhere.
                        bean.plusu_descripc_anulada = row["plusu_descripc_anulada"].ToString();
                        bean.plusu_descuento = row.Field<int?>("plusu_descuento");
                        bean.plusu_dias_congelados = row.Field<int?>("plusu_dias_congelados");
                        bean.plusu_empresasclientes = row["plusu_empresasclientes"].ToString();
                        bean.plusu_est_anulada = row.Field<bool?>("plusu_est_anulada");
                        bean.plusu_est_copia = row.Field<bool?>("plusu_est_copia");
                        bean.plusu_est_impreso = row.Field<bool?>("plusu_est_impreso");
                        bean.plusu_fecha_anulada = row.Field<DateTime?>("plusu_fecha_anulada");
                        bean.plusu_fecha_compra = row.Field<DateTime>("plusu_fecha_compra");
                        bean.plusu_fecha_inicio = row.Field<DateTime>("plusu_fecha_inicio");
                        bean.plusu_fecha_vcto = row.Field<DateTime>("plusu_fecha_vcto");
                        bean.plusu_forma_pago = row["plusu_forma_pago"].ToString();
                        bean.plusu_identifi_beca = row.Field<double?>("plusu_identifi_beca");
                        // The client identification is a required double stored as digits:
                        // 1012345678.0 becomes "1012345678".
                        bean.plusu_identifi_cliente = row.Field<double>("plusu_identifi_cliente").ToString();
                        bean.plusu_identifi_desc = row.Field<double?>("plusu_identifi_desc");
                        bean.plusu_intcantidadtotaltiquetes = row.Field<int?>("plusu_intcantidadtotaltiquetes");
                        bean.plusu_intfkSucursalPlan = row.Field<int?>("plusu_intfkSucursalPlan");
                        bean.plusu_intturno = row.Field<short?>("plusu_intturno");
                        bean.plusu_modificado = 0;
                        bean.plusu_motivo_descuento = row.Field<int?>("plusu_motivo_descuento");
                        bean.plusu_nueva_factura = row.Field<int?>("plusu_nueva_factura");
                        bean.plusu_numero_fact = row.Field<int>("plusu_numero_fact");
                        bean.plusu_numero_fact_titular = row.Field<double?>("plusu_numero_fact_titular");
                        bean.plusu_puntosdisponibles = row.Field<int?>("plusu_puntosdisponibles");
                        bean.plusu_sede = row.Field<int?>("plusu_sede");
                        bean.plusu_strAutorizacion = row["plusu_strAutorizacion"].ToString();
                        bean.plusu_sucursal = row.Field<int>("plusu_sucursal");
                        bean.plusu_tiq_disponible = row.Field<int?>("plusu_tiq_disponible");
                        // An empty user value becomes "" because ToString on an empty double?
                        // returns an empty string.
                        bean.plusu_usuario = row.Field<double?>("plusu_usuario").ToString();
                        bean.plusu_usuario_anula = row.Field<double?>("plusu_usuario_anula");
                        bean.plusu_valor = row.Field<double?>("plusu_valor");
                        bean.plusu_valor_iva = row.Field<double?>("plusu_valor_iva");
                        // plusu_fkdia_codigo must be present because it is part of the lookup key
                        // used on the next lines.
                        bean.plusu_fkdia_codigo = row.Field<int>("plusu_fkdia_codigo");
                        gim_planes_usuario plan = new gim_planes_usuario();
                        plan = bll.GetPlanUsuario(bean.plusu_numero_fact, bean.plusu_sucursal, bean.cdgimnasio, bean.plusu_fkdia_codigo);


                        if (plan == null)
                        {
                            bll.InsertPlanUsuario(bean);
                        }
                        else
                        {
                            bll.UpdatePlanUsuario(bean);
                        }

                        // Raw row values, not bean fields, are echoed, so success rows and failure
                        // rows carry the keys in the same form.
                        respuesta.Rows.Add(row["plusu_numero_fact"], row["plusu_sucursal"],"",row["plusu_fkdia_codigo"]);
                    }
                    catch (Exception ex)
                    {
                        respuesta.Rows.Add(row["plusu_numero_fact"], row["plusu_sucursal"], ex.Message, row["plusu_fkdia_codigo"]);
                    }

                }
                return respuesta;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Delegates the whole table to RetornarPlanesUsuarioModificados and returns the table it
        /// builds; exceptions are rethrown.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarPlanesUsuarioNETtoWEBDataTable(DataTable dtPlanesUsuario, int cdgimnasio)
        {
            PlanesUsuarioBll bll = new PlanesUsuarioBll(cdgimnasio);
            DataTable respuesta = new DataTable("Procesados");
            try {

                respuesta = bll.RetornarPlanesUsuarioModificados(dtPlanesUsuario, cdgimnasio);

            }

            catch (Exception ex) {
                throw ex;
            }

            return respuesta;


        }



        /// <summary>
        /// Returns the purchased plans Consultar_PlanesUsuarioModificadosWEBtoNET selects, named
        /// gim_planes_usuario for serialization; errors are rethrown.
        /// </summary>
        [WebMethod]
        public DataTable Consultar_PlanesUsuarioModificadosWEBtoNET(int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll comando = new PlanesUsuarioBll(cdgimnasio);
                DataTable RetornarTabla = new DataTable();

                RetornarTabla = comando.Consultar_PlanesUsuarioModificadosWEBtoNET(cdgimnasio);

                RetornarTabla.TableName = "gim_planes_usuario";
                return RetornarTabla;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads each row by position: columns 0, 1 and 3 are converted to int and passed as the
        /// first, second and fourth arguments, and column 2 is ignored. That is the PK, PK2, Error,
        /// FkDian layout the purchased-plan upsert returns. For example, a row (1502, 3, "", 7)
        /// calls CambiarEstadoPlanesUsuarioWEBtoNET(1502, 3, cdgimnasio, 7). A null or empty table
        /// returns true without any call.
        /// </summary>
        [WebMethod]
        public bool CambiarEstadoPlanesUsuarioWEBtoNET(DataTable dtProcesados, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll bll = new PlanesUsuarioBll(cdgimnasio);
                if (dtProcesados != null)
                {
                    if (dtProcesados.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtProcesados.Rows)
                        {
                            bll.CambiarEstadoPlanesUsuarioWEBtoNET(Convert.ToInt32(row[0]), Convert.ToInt32(row[1]), cdgimnasio, Convert.ToInt32(row[3]));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds four text columns to the given table and returns that same instance, so the
        /// caller's table is changed in place.
        /// </summary>
        private DataTable crearColumnaDtErrores(DataTable dt)
        {
            dt.Columns.Add("intId");
            dt.Columns.Add("strError");
            dt.Columns.Add("strTabla");
            dt.Columns.Add("cdgimnasio");
            return dt;
        }


        /// <summary>
        /// Maps special purchased plans into gim_planes_usuario_especiales beans and returns the
        /// double array produced by GuardarPlanesUsuariosEspeciales for the collected list, or null
        /// when any row or save throws.
        /// </summary>
        [WebMethod]
        public double[] InsertarModificarRetornarPlanesUsuariosEspeciales(DataTable PlusuEsp, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioEspecialBll comando = new PlanesUsuarioEspecialBll(cdgimnasio);
                List<gim_planes_usuario_especiales> competencias = new List<gim_planes_usuario_especiales>();
                foreach (DataRow row in PlusuEsp.Rows)
                {
                    gim_planes_usuario_especiales column = new gim_planes_usuario_especiales();
                    // In this entity the invoice number is a double, unlike the int
                    // plusu_numero_fact of regular purchased plans.
                    column.plusu_numero_fact = row.Field<double>("plusu_numero_fact");
                    column.plusu_fecha_compra = row.Field<DateTime?>("plusu_fecha_compra");
                    column.plusu_identifi_cliente = row.Field<double>("plusu_identifi_cliente").ToString();
                    column.plusu_codigo_plan = row.Field<int>("plusu_codigo_plan");
                    column.plusu_tiq_disponible = row.Field<int>("plusu_tiq_disponible");
                    column.plusu_fecha_vcto = row.Field<DateTime?>("plusu_fecha_vcto");
                    column.plusu_descuento = row.Field<int?>("plusu_descuento");
                    column.plusu_identifi_desc = row.Field<double?>("plusu_identifi_desc");
                    column.plusu_usuario = row.Field<double?>("plusu_usuario").ToString();
                    column.plusu_est_impreso = row.Field<bool?>("plusu_est_impreso");
                    column.plusu_est_copia = row.Field<bool?>("plusu_est_copia");
                    column.plusu_est_anulada = row.Field<bool?>("plusu_est_anulada");
                    column.plusu_descripc_anulada = row.Field<string>("plusu_descripc_anulada");
                    column.plusu_fecha_anulada = row.Field<DateTime?>("plusu_fecha_anulada");
                    column.plusu_usuario_anula = row.Field<double?>("plusu_usuario_anula");
                    column.plusu_avisado = row.Field<bool>("plusu_avisado");
                    column.plusu_valor = row.Field<double?>("plusu_valor");
                    column.plusu_forma_pago = row.Field<string>("plusu_forma_pago");
                    column.plusu_identifi_beca = row.Field<double?>("plusu_identifi_beca");
                    column.plusu_sucursal = row.Field<int>("plusu_sucursal");
                    column.plusu_nueva_factura = row.Field<double?>("plusu_nueva_factura");
                    column.plusu_valor_iva = row.Field<double?>("plusu_valor_iva");
                    column.plusu_fecha_inicio = row.Field<DateTime?>("plusu_fecha_inicio");
                    column.plusu_cantidad = row.Field<int?>("plusu_cantidad");
                    column.plusu_dias_congelados = row.Field<int?>("plusu_dias_congelados");
                    column.plusu_motivo_descuento = row.Field<int?>("plusu_motivo_descuento");
                    column.plusu_modificado = row.Field<int>("plusu_modificado");
                    column.plusu_sede = row.Field<int>("plusu_sede");
                    column.plusu_numero_fact_titular = row.Field<double?>("plusu_numero_fact_titular");
                    column.plusu_intcantidadtotaltiquetes = row.Field<int?>("plusu_intcantidadtotaltiquetes");
                    column.plusu_bitEsConvenio = row.Field<bool?>("plusu_bitEsConvenio");
                    column.plusu_bitCambioPlan = row.Field<bool?>("plusu_bitCambioPlan");
                    column.plusu_intturno = row.Field<short?>("plusu_intturno");
                    column.plusu_intfkSucursalPlan = row.Field<int>("plusu_intfkSucursalPlan");
                    column.bool_modificado_replica = row.Field<bool?>("bool_modificado_replica");
                    column.plusu_puntosdisponibles = row.Field<int?>("plusu_puntosdisponibles");
                    column.plusu_com_numero = row.Field<int?>("plusu_com_numero");
                    column.plusu_fkdia_codigo = row.Field<int?>("plusu_fkdia_codigo");
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                    comando.GuardarPlanesUsuariosEspeciales(competencias);
                }
                return comando.GuardarPlanesUsuariosEspeciales(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Same mapping as the array version, but the list is saved once with
        /// GuardarPlanesUsuariosEspecialesDT, which also receives the gym and returns a DataTable;
        /// any failure returns null.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarPlanesUsuariosEspecialesDT(DataTable PlusuEsp, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioEspecialBll comando = new PlanesUsuarioEspecialBll(cdgimnasio);
                List<gim_planes_usuario_especiales> competencias = new List<gim_planes_usuario_especiales>();
                foreach (DataRow row in PlusuEsp.Rows)
                {
                    gim_planes_usuario_especiales column = new gim_planes_usuario_especiales();
                    column.plusu_numero_fact = row.Field<double>("plusu_numero_fact");
                    column.plusu_fecha_compra = row.Field<DateTime?>("plusu_fecha_compra");
                    column.plusu_identifi_cliente = row.Field<double>("plusu_identifi_cliente").ToString();
                    column.plusu_codigo_plan = row.Field<int>("plusu_codigo_plan");
                    column.plusu_tiq_disponible = row.Field<int>("plusu_tiq_disponible");
                    column.plusu_fecha_vcto = row.Field<DateTime?>("plusu_fecha_vcto");
                    column.plusu_descuento = row.Field<int?>("plusu_descuento");
                    column.plusu_identifi_desc = row.Field<double?>("plusu_identifi_desc");
                    column.plusu_usuario = row.Field<double?>("plusu_usuario").ToString();
                    column.plusu_est_impreso = row.Field<bool?>("plusu_est_impreso");
                    column.plusu_est_copia = row.Field<bool?>("plusu_est_copia");
                    column.plusu_est_anulada = row.Field<bool?>("plusu_est_anulada");
                    column.plusu_descripc_anulada = row.Field<string>("plusu_descripc_anulada");
                    column.plusu_fecha_anulada = row.Field<DateTime?>("plusu_fecha_anulada");
                    column.plusu_usuario_anula = row.Field<double?>("plusu_usuario_anula");
                    column.plusu_avisado = row.Field<bool>("plusu_avisado");
                    column.plusu_valor = row.Field<double?>("plusu_valor");
                    column.plusu_forma_pago = row.Field<string>("plusu_forma_pago");
                    column.plusu_identifi_beca = row.Field<double?>("plusu_identifi_beca");
                    column.plusu_sucursal = row.Field<int>("plusu_sucursal");
                    column.plusu_nueva_factura = row.Field<double?>("plusu_nueva_factura");
                    column.plusu_valor_iva = row.Field<double?>("plusu_valor_iva");
                    column.plusu_fecha_inicio = row.Field<DateTime?>("plusu_fecha_inicio");
                    column.plusu_cantidad = row.Field<int?>("plusu_cantidad");
                    column.plusu_dias_congelados = row.Field<int?>("plusu_dias_congelados");
                    column.plusu_motivo_descuento = row.Field<int?>("plusu_motivo_descuento");
                    column.plusu_modificado = row.Field<int>("plusu_modificado");
                    column.plusu_sede = row.Field<int>("plusu_sede");
                    column.plusu_numero_fact_titular = row.Field<double?>("plusu_numero_fact_titular");
                    column.plusu_intcantidadtotaltiquetes = row.Field<int?>("plusu_intcantidadtotaltiquetes");
                    column.plusu_bitEsConvenio = row.Field<bool?>("plusu_bitEsConvenio");
                    column.plusu_bitCambioPlan = row.Field<bool?>("plusu_bitCambioPlan");
                    column.plusu_intturno = row.Field<short?>("plusu_intturno");
                    column.plusu_intfkSucursalPlan = row.Field<int>("plusu_intfkSucursalPlan");
                    column.bool_modificado_replica = row.Field<bool?>("bool_modificado_replica");
                    column.plusu_puntosdisponibles = row.Field<int?>("plusu_puntosdisponibles");
                    column.plusu_com_numero = row.Field<int?>("plusu_com_numero");
                    column.cdgimnasio = cdgimnasio;
                    column.plusu_fkdia_codigo = row.Field<int?>("plusu_fkdia_codigo");
                    competencias.Add(column);
                }
                return comando.GuardarPlanesUsuariosEspecialesDT(competencias, cdgimnasio);
            }
            catch (Exception)
            {
                return null;
            }
        }





        /// <summary>
        /// There is no try block. A BLL exception reaches the caller as a fault, and so does a null
        /// result from getPlanesUsuarioEspecialesModificados, which throws when TableName is set.
        /// </summary>
        [WebMethod]
        public DataTable retornarPlanesUsuarioEspecialesModificados(int cdgimnasio)
        {
            PlanesUsuarioEspecialBll bll = new PlanesUsuarioEspecialBll(cdgimnasio);
            DataTable dt = bll.getPlanesUsuarioEspecialesModificados(cdgimnasio);
            dt.TableName = "planes_usuarios_especiales";
            return dt;

        }

        /// <summary>
        /// Same positional contract as the regular plan method: columns 0, 1 and 3 become int
        /// arguments and column 2 is skipped. Null or empty input returns true without calls.
        /// </summary>
        [WebMethod]
        public bool CambiarEstadoPlanesUsuarioEspecialesWEBtoNET(DataTable dtProcesados, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioEspecialBll bll = new PlanesUsuarioEspecialBll(cdgimnasio);
                if (dtProcesados != null)
                {
                    if (dtProcesados.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtProcesados.Rows)
                        {
                            bll.CambiarEstadoPlanesUsuarioEspecialWEBtoNET(Convert.ToInt32(row[0]), Convert.ToInt32(row[1]), cdgimnasio, Convert.ToInt32(row[3]));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Parses profession rows through text, with the code as short, and returns
        /// mGuardarProfesiones's list, or null on error.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarProfesiones(DataTable Profesiones, int cdgimnasio)
        {
            try
            {
                ProfesionesBll comando = new ProfesionesBll(cdgimnasio);
                List<gim_profesiones> competencias = new List<gim_profesiones>();
                for (int i = 0; i < Profesiones.Rows.Count; i++)
                {
                    gim_profesiones column = new gim_profesiones();
                    column.cdgimnasio = cdgimnasio;
                    column.pro_codigo = short.Parse(Profesiones.Rows[i]["pro_codigo"].ToString());
                    column.pro_descripc = Profesiones.Rows[i]["pro_descripc"].ToString();
                    column.pro_modificado = 0;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    competencias.Add(column);
                }
                return comando.mGuardarProfesiones(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// trae los tiquetes disponibles que tiene el usuario
        /// </summary>
        [WebMethod]
        public DataTable ConsultarReservasClienteTiqueteNET(string cdusuario, int cdgimnasio, int sucursal)
        {
            // Loads the client's ticket reservations. Only when the requested sucursal's
            // configuration has bitImprimirReservasDispTiq set, it recomputes tiquetesTotales and
            // tiq_vigentes_al_reservar on every row in place. Otherwise the rows are returned as
            // loaded. Any exception, including a failed parse in the recomputation, makes the
            // method return null.
            try
            {
                ReservasBll bll = new ReservasBll(cdgimnasio);
                DataTable rtn = new DataTable();
                rtn = bll.GetMisReservasTiquetes(cdusuario, cdgimnasio);

                if (rtn != null && rtn.Rows.Count > 0)
                {
                    //se consulta en la configuracion de la sucursal si hay que realizar el calculo de los turnos

                    ConfiguracionIngresoBll _config = new ConfiguracionIngresoBll();
                    List<gim_configuracion_ingreso> lstConfiguracion = new List<gim_configuracion_ingreso>();
                    lstConfiguracion = _config.GetConfigurations(cdgimnasio);
                    // Find returns the first configuration whose intfkSucursal matches, or null;
                    // with no match the rows are returned as loaded.
                    gim_configuracion_ingreso cs = lstConfiguracion.Find(p => p.intfkSucursal == sucursal);
                    if (cs != null)
                    {
                        if (cs.bitImprimirReservasDispTiq)
                        {
                            //recorre la lista para consultar la cantidad de tiquetes que tenia ese plan..
                            if (rtn != null && rtn.Rows.Count > 0)
                            {
                                PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();
                                gim_planes_usuario planUsuarioBean = new gim_planes_usuario();

                                foreach (DataRow item in rtn.Rows)
                                {
                                    // A row whose tipo_Corte_Fact is exactly "Factura" reads its
                                    // ticket total from the regular purchased plan; any other
                                    // value reads it from the special plan, in both cases by
                                    // cdplusu. A null total counts as 0.
                                    if (item["tipo_Corte_Fact"].ToString() == "Factura")
                                    {
                                        planesUsuarioBll = new PlanesUsuarioBll();
                                        planUsuarioBean = planesUsuarioBll.GetPlanUsuarioById(int.Parse(item["cdplusu"].ToString()));
                                        if (planUsuarioBean != null)
                                        {
                                            item["tiquetesTotales"] = planUsuarioBean.plusu_intcantidadtotaltiquetes.GetValueOrDefault();
                                        }
                                    }
                                    else
                                    {
                                        PlanesUsuarioEspecialBll log = new PlanesUsuarioEspecialBll();
                                        gim_planes_usuario_especiales planUsuarioEspecialBean = log.GetPlanUsuarioEspecialByCdplusu(int.Parse(item["cdplusu"].ToString()));
                                        if (planUsuarioEspecialBean != null)
                                        {
                                            item["tiquetesTotales"] = planUsuarioEspecialBean.plusu_intcantidadtotaltiquetes.GetValueOrDefault();
                                        }
                                    }

                                    // Adds the reservations already made against the plan to the
                                    // plan's ticket total: a total of 10 and reservasAnteriores of
                                    // 2 give 12. When neither plan is found, the value loaded with
                                    // the row is used; a blank value makes int.Parse throw and the
                                    // method returns null.
                                    item["tiquetesTotales"] = int.Parse(item["tiquetesTotales"].ToString()) + bll.reservasAnteriores(int.Parse(item["cdplusu"].ToString()));

                                    // Subtracts the reservations counted up to the class date:
                                    // with 12 total and reservasAnterioresFecha of 5 the row shows
                                    // 7.
                                    item["tiq_vigentes_al_reservar"] = (int.Parse(item["tiquetesTotales"].ToString())) - bll.reservasAnterioresFecha(int.Parse(item["cdplusu"].ToString()), Convert.ToDateTime(item["fecha_clase"].ToString()));
                                }
                            }
                        }
                    }
                }

                return rtn;
            }
            catch (Exception)
            {
                return null;
            }
        }







        /// <summary>
        /// trae los tiquetes disponibles que tiene el usuario
        /// </summary>
        [WebMethod]
        public DataTable ConsultarReservasClienteTiqueteNET2(string cdusuario, int cdgimnasio, int sucursal)
        {
            // Same recomputation as the first version, with two differences. The reservations come
            // from GetMisReservasTiquetes2, which also receives the sucursal. Every BLL here is
            // constructed with the gym id.
            try
            {
                ReservasBll bll = new ReservasBll(cdgimnasio);
                DataTable rtn = new DataTable();
                rtn = bll.GetMisReservasTiquetes2(cdusuario, cdgimnasio, sucursal);

                if (rtn != null && rtn.Rows.Count > 0)
                {
                    //se consulta en la configuracion de la sucursal si hay que realizar el calculo de los turnos

                    ConfiguracionIngresoBll _config = new ConfiguracionIngresoBll(cdgimnasio);
                    List<gim_configuracion_ingreso> lstConfiguracion = new List<gim_configuracion_ingreso>();
                    lstConfiguracion = _config.GetConfigurations(cdgimnasio);
                    gim_configuracion_ingreso cs = lstConfiguracion.Find(p => p.intfkSucursal == sucursal);
                    if (cs != null)
                    {
                        if (cs.bitImprimirReservasDispTiq)
                        {
                            //recorre la lista para consultar la cantidad de tiquetes que tenia ese plan..
                            if (rtn != null && rtn.Rows.Count > 0)
                            {
                                PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
                                gim_planes_usuario planUsuarioBean = new gim_planes_usuario();

                                foreach (DataRow item in rtn.Rows)
                                {
                                    if (item["tipo_Corte_Fact"].ToString() == "Factura")
                                    {
                                        planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
                                        planUsuarioBean = planesUsuarioBll.GetPlanUsuarioById(int.Parse(item["cdplusu"].ToString()));
                                        if (planUsuarioBean != null)
                                        {
                                            item["tiquetesTotales"] = planUsuarioBean.plusu_intcantidadtotaltiquetes.GetValueOrDefault();
                                        }
                                    }
                                    else
                                    {
                                        PlanesUsuarioEspecialBll log = new PlanesUsuarioEspecialBll(cdgimnasio);
                                        gim_planes_usuario_especiales planUsuarioEspecialBean = log.GetPlanUsuarioEspecialByCdplusu(int.Parse(item["cdplusu"].ToString()));
                                        if (planUsuarioEspecialBean != null)
                                        {
                                            item["tiquetesTotales"] = planUsuarioEspecialBean.plusu_intcantidadtotaltiquetes.GetValueOrDefault();
                                        }
                                    }

                                    // Same arithmetic as the first version: the plan total plus
                                    // earlier reservations, then minus the reservations up to the
                                    // class date.
                                    item["tiquetesTotales"] = int.Parse(item["tiquetesTotales"].ToString()) + bll.reservasAnteriores(int.Parse(item["cdplusu"].ToString()));

                                    item["tiq_vigentes_al_reservar"] = (int.Parse(item["tiquetesTotales"].ToString())) - bll.reservasAnterioresFecha(int.Parse(item["cdplusu"].ToString()), Convert.ToDateTime(item["fecha_clase"].ToString()));
                                }
                            }
                        }
                    }
                }

                return rtn;
            }
            catch (Exception)
            {
                return null;
            }
        }








        /// <summary>
        /// Permite realizar reserva de una clase a el cliente
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="fechaclase"></param>
        /// <param name="cdhorario_clase"></param>
        /// <returns>retornar cdreserva o mensaje de error</returns>
        [WebMethod]
        public string InsertarReserva(string Identificacion, int cdgimnasio, int cdhorario_clase, string fechaclase, string intensidad, int megas, int megasDisponibles, string ubicacion)
        {
            // Delegates to insertarReservaV2, passing the identification, gym, timetable id, class
            // date, intensity and location as strings, plus null and an empty observation. The
            // BLL's string is returned as is, and an exception is returned as its message, so
            // callers always receive text.
            try
            {
                ReservasBll bll = new ReservasBll(cdgimnasio);
                string strKeyCliente = Identificacion;
                string strKeyClase = cdgimnasio.ToString();
                string strKeyHorarioClase = cdhorario_clase.ToString();
                string strKeyFechaClaseAux = fechaclase;
                string strKeyintensidad = intensidad;
                string strKeyUbicacion = ubicacion;
                string strkeyObservacion = "";

                string mensajeError = bll.insertarReservaV2(strKeyCliente, strKeyClase, strKeyHorarioClase, strKeyFechaClaseAux, strKeyintensidad, strKeyUbicacion, null, strkeyObservacion);
                return mensajeError;
            }
            catch (Exception ex)
            {
                return ex.Message; ;
            }
        }


        /// <summary>
        /// Validates and creates a reservation directly. The client's latest plan must exist and
        /// not be expired, the plan definition and the chosen timetable must exist, and the date
        /// must be today or later. A timetable entry of the same class must also match the date
        /// range, the Spanish weekday name and the time of day. The method then fills a
        /// gim_reservas bean and returns the new id from Insert as text, or any exception's
        /// message.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string InsertarReservaOld(string Identificacion, int cdgimnasio, int cdhorario_clase, string fechaclase, string intensidad, int megas, int megasDisponibles, string ubicacion)
        {
            try
            {
                PlanesUsuarioBll bllPlanUsuario = new PlanesUsuarioBll(cdgimnasio);
                gim_planes_usuario beanPlanUsuario = bllPlanUsuario.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
                if (beanPlanUsuario == null)
                {
                    throw new Exception("Usted no posee un plan vigente para reservar");
                }
                // The expiry is compared with the current moment, so an expiry at midnight of the
                // current day is already rejected.
                if (beanPlanUsuario.plusu_fecha_vcto <= DateTime.Now)
                {
                    throw new Exception("Usted tiene el plan vencido");
                }

                gim_planes beanPlan = new gim_planes();
                PlanesBll bllPlan = new PlanesBll(cdgimnasio);
                beanPlan = bllPlan.GetPlanByIdPlan(Convert.ToInt32(beanPlanUsuario.plusu_codigo_plan), cdgimnasio);
                if (beanPlan == null)
                {
                    throw new Exception("No existe el plan");
                }

                HorariosClaseBll bllHorarioClase = new HorariosClaseBll(cdgimnasio);
                List<gim_horarios_clase> lstHorarios = new List<gim_horarios_clase>();
                gim_horarios_clase beanHorarioClase = new gim_horarios_clase();
                beanHorarioClase = bllHorarioClase.GetById(cdhorario_clase);
                if (beanHorarioClase == null)
                {
                    throw new Exception("El código de la clase seleccioanda no existe");
                }
                // All timetable entries of the same class are candidates, not only the chosen one;
                // the loop below picks the entry whose range, day and hour fit the requested date.
                lstHorarios = bllHorarioClase.GetHorariosClase(beanHorarioClase.cdclase, cdgimnasio);
                if (lstHorarios.Count == 0)
                {
                    throw new Exception("No existe horarios registrados para la clase seleccionada");
                }
                // The es-ES culture yields Spanish weekday names such as "lunes", which are
                // compared case-insensitively with the dia column.
                CultureInfo Cfcultura = new CultureInfo("es-ES");
                gim_horarios_clase beanHorario = new gim_horarios_clase();
                bool encontrado = false;
                // Only the time of day of the chosen timetable is kept. It is both the matching
                // key and the time written into the reservation.
                DateTime ClaseHoraClase = Convert.ToDateTime(beanHorarioClase.hora);
                TimeSpan HoraReservaAux = ClaseHoraClase.TimeOfDay;
                DateTime fechaclasex = Convert.ToDateTime(fechaclase);
                // The date is compared with today's date at midnight, so any time today passes.
                if (fechaclasex < DateTime.Now.Date)
                {
                    throw new Exception("Para realizar la reserva debe seleccionar una fecha mayor o igual a la fecha actual");
                }
                // Only the Hours component is tested, so a class at 00:30 is rejected as well as
                // one at midnight.
                if (HoraReservaAux.Hours == 0)
                {
                    throw new Exception("La hora de la clase no esta correctamente parametrizada");
                }
                DateTime FechaReserva = Convert.ToDateTime(fechaclase);
                for (int i = 0; i < lstHorarios.Count; i++)
                {
                    // The range test is inclusive at both ends and compares dates only.
                    if (FechaReserva.Date >= Convert.ToDateTime(lstHorarios[i].fecha_inicio).Date && FechaReserva.Date <= Convert.ToDateTime(lstHorarios[i].fecha_fin).Date)
                    {
                        if (lstHorarios[i].dia.ToLower() == Cfcultura.DateTimeFormat.GetDayName(FechaReserva.DayOfWeek).ToLower())
                        {
                            // The time must match exactly, seconds included.
                            if (HoraReservaAux == lstHorarios[i].hora.TimeOfDay)
                            {
                                beanHorario = lstHorarios[i];
                                encontrado = true;
                                break;
                            }
                        }
                    }
                }
                if (!encontrado)
                {
                    throw new Exception("La fecha para la reserva solicitada no coincide con el dia y la hora");
                }
                gim_gimnasio datosGimnasio = new gim_gimnasio();
                GimnasioBll bllGimnasio = new GimnasioBll(cdgimnasio);
                datosGimnasio = bllGimnasio.GetGymById(cdgimnasio);

                vw_DatosPlanReserva datosPlanReserva = new vw_DatosPlanReserva();
                int megasutilizadas = 0;
                int megasdisponibles = 0;
                int tiqutilizados = 0;
                int tiqdisponibles = 0;
                ReservasBll bllReservas = new ReservasBll(cdgimnasio);
                // When the gym does not use megas, the two incoming counts are stored as tickets
                // used and available; otherwise they are stored as megas. The other pair stays 0
                // in both cases.
                if (datosGimnasio.megas == false)
                {
                    tiqutilizados = megas;
                    tiqdisponibles = megasDisponibles;
                    datosPlanReserva = bllReservas.GetFirsPlanVigente(cdgimnasio, Identificacion, datosGimnasio.megas);
                }
                else
                {
                    megasutilizadas = megas;
                    megasdisponibles = megasDisponibles;
                    datosPlanReserva = bllReservas.GetFirsPlanVigente(cdgimnasio, Identificacion, datosGimnasio.megas);
                }

                //consulta para verificiar el cdresrva de la ultima reserva
                List<vw_ListaMisReservas> _lstListaMisReservas = new List<vw_ListaMisReservas>();
                _lstListaMisReservas = bllReservas.GetMisReservas(Identificacion, cdgimnasio);
                // The loop keeps the reservation with the highest cdreserva and its class date.
                // With no reservations the id stays 0 and the date stays the current time.
                int ultimaReserva = 0;
                DateTime fecha_ultimareserva = DateTime.Now;
                if (_lstListaMisReservas.Count == 0)
                {
                    ultimaReserva = 0;
                }
                else
                {
                    for (int i = 0; i < _lstListaMisReservas.Count; i++)
                    {
                        if (_lstListaMisReservas[i].cdreserva > ultimaReserva)
                        {
                            ultimaReserva = _lstListaMisReservas[i].cdreserva;
                            fecha_ultimareserva = _lstListaMisReservas[i].fecha_clase;
                        }
                    }
                }

                gim_reservas bean = new gim_reservas();
                bean.IdentificacionCliente = Identificacion;
                bean.cdplusu = beanPlanUsuario.cdplusu;
                bean.cdclase = beanHorarioClase.cdclase;
                bean.cdgimnasio = cdgimnasio;
                bean.cdhorario_clase = beanHorario.cdhorario_clase;
                // A TimeSpan formats as hh:mm:ss, so a class at 07:30 appends " 07:30:00" to the
                // date text before parsing.
                bean.fecha_clase = Convert.ToDateTime(fechaclase + " " + HoraReservaAux);
                bean.intensidad = intensidad;
                bean.estado = "Activa";
                bean.tiq_utilizados = tiqutilizados;
                bean.tiq_vigentes_al_reservar = tiqdisponibles;
                bean.megas_utilizadas = megasutilizadas;
                bean.megas_vigentes_al_reservar = megasdisponibles;
                bean.fecha_ultima_reserva = fecha_ultimareserva;
                bean.observaciones_cancela = string.Empty;
                bean.cdultima_reserva = ultimaReserva;
                // Cancellation closes one minute before the class starts.
                bean.fecha_maxima_cancelacion = bean.fecha_clase.AddMinutes(-1);
                bean.descripcion_plan = beanPlan.pla_descripc;
                bean.tipo_plan = beanPlan.pla_tipo;
                bean.fecha_vigencia_plan = Convert.ToDateTime(beanPlanUsuario.plusu_fecha_vcto);
                // The days left are the time to expiry in days, rounded by Convert.ToInt32 with
                // halves to even: 2.6 days gives "3" and 2.5 gives "2".
                bean.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(beanPlanUsuario.plusu_fecha_vcto) - DateTime.Now).TotalDays).ToString();
                bean.res_modificado = 1;
                bean.ubi_reserva = "";
                // A null or empty location is stored on the bean as "N/A", while Insert still
                // receives the raw location as a separate argument.
                bean.ubi_reserva = String.IsNullOrEmpty(ubicacion) ? "N/A" : ubicacion;
                bean.fksalon = beanHorario.salon;
                bean.cdsucursal = beanPlanUsuario.plusu_sucursal;

                // Insert also receives the plan's cdplusu, sucursal and the gym's megas flag, and
                // returns the new reservation id.
                int IdReserva = bllReservas.Insert(bean, cdgimnasio, Identificacion, beanPlanUsuario.cdplusu, datosGimnasio.megas, ubicacion, beanPlanUsuario.plusu_sucursal);
                return IdReserva.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message; ;
            }
        }



        /// <summary>
        /// Returns all of the gym's classes as a DataTable named Clases, or null on any error; a
        /// local FuncionesGenerales hides the field of the same name.
        /// </summary>
        [WebMethod]
        public DataTable ConsultarClases(int idGimnasio)
        {
            try
            {
                FuncionesGenerales func = new FuncionesGenerales();
                ClasesBll bll = new ClasesBll(idGimnasio);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.GetAllList(idGimnasio));

                dt.TableName = "Clases";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The id used to build the timetable BLL comes from the request's query string "id", not
        /// from a parameter. A missing or non-numeric id throws inside the inner try and is
        /// replaced by a new exception, which the outer catch turns into null like any other
        /// failure.
        /// </summary>
        [WebMethod]
        public DataTable ConsultarHorarios(int cdclase)
        {
            try
            {
                int SucId = 0;

                try
                {
                    // QueryString returns null for a missing key, so ToString throws
                    // NullReferenceException here; a non-numeric value makes Convert.ToInt32 throw
                    // FormatException.
                    SucId = Convert.ToInt32(Context.Request.QueryString["id"].ToString());
                }
                catch (Exception)
                {
                    throw new Exception("No se encontro query string id.");
                }


                FuncionesGenerales func = new FuncionesGenerales();
                HorariosClaseBll bll = new HorariosClaseBll(SucId);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.GetListaHorariosClase(cdclase));

                dt.TableName = "HorariosClase";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the reservations ListadoReservasModificadas selects as gim_reservas, or null on
        /// error.
        /// </summary>
        [WebMethod]
        public DataTable InsertarModificarRetornarReservasWEBtoNET(int cdgimnasio)
        {
            try
            {
                ReservasBll bll = new ReservasBll(cdgimnasio);
                DataTable dt = new DataTable();
                dt = func.LINQToDataTable(bll.ListadoReservasModificadas(cdgimnasio));
                dt.TableName = "gim_reservas";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Passes a table of reservations back to listaReservasModificarEstado; any exception
        /// returns false.
        /// </summary>
        [WebMethod]
        public bool InsertarModificarRetornarResultadoReservasWEBtoNET(DataTable dtReserva, int cdgimnasio)
        {
            try
            {
                ReservasBll bll = new ReservasBll(cdgimnasio);
                return bll.listaReservasModificarEstado(dtReserva, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses sex_codigo (short) and sex_nombre rows through text, sets sex_modificado to
        /// false, and returns the int array from mGuardarSexos, or null on error.
        /// </summary>
        [WebMethod]
        public int[] InsertarModificarRetornarSexos(DataTable Sexos, int cdgimnasio)
        {
            try
            {
                SexosBll comando = new SexosBll(cdgimnasio);
                List<gim_sexos> competencias = new List<gim_sexos>();
                for (int i = 0; i < Sexos.Rows.Count; i++)
                {
                    gim_sexos column = new gim_sexos();
                    column.sex_codigo = short.Parse(Sexos.Rows[i]["sex_codigo"].ToString());
                    column.sex_nombre = Sexos.Rows[i]["sex_nombre"].ToString();
                    column.sex_modificado = false;
                    column.bool_modificado_replica = null;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarSexos(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// subg_decdescuento is read as decimal, so the incoming column must be typed Decimal; a
        /// Double column makes Field throw and the batch returns null. The other reads are
        /// non-nullable ints and bools, so they must be present too.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarSubgrupos(DataTable Subgrupos, int cdgimnasio)
        {
            try
            {
                SubgruposBll comando = new SubgruposBll(cdgimnasio);
                List<gim_subgrupos> competencias = new List<gim_subgrupos>();

                foreach (DataRow row in Subgrupos.Rows)
                {
                    gim_subgrupos column = new gim_subgrupos();
                    column.subg_intcodigo = row.Field<int>("subg_intcodigo");
                    column.subg_charnombre = row.Field<string>("subg_charnombre");
                    column.subg_intcodigogrupo = row.Field<int>("subg_intcodigogrupo");
                    column.subg_decdescuento = row.Field<decimal>("subg_decdescuento");
                    column.subg_intdiasadicionales = row.Field<int>("subg_intdiasadicionales");
                    column.subg_intmegasadicionales = row.Field<int>("subg_intmegasadicionales");
                    column.subg_bitActivaValidarEdad = row.Field<bool>("subg_bitActivaValidarEdad");
                    column.subg_intEdadInicial = row.Field<int>("subg_intEdadInicial");
                    column.subg_intEdadFinal = row.Field<int>("subg_intEdadFinal");
                    column.subg_modificado = false;
                    column.bool_modificado_replica = false;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.mGuardarSubgrupos(competencias);

            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Maps sucursal rows and passes the list to InsertarModificarSucursalesNET, returning its
        /// int list or null on error. suc_dtmHoraFinTurnoManana is a required DateTime read.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornaSucursales(DataTable sucursales, int cdgimnasio)
        {
            try
            {
                SucursalesBll bll = new SucursalesBll(cdgimnasio);
                List<gim_sucursales> lst = new List<gim_sucursales>();
                foreach (DataRow dr in sucursales.Rows)
                {
                    gim_sucursales bean = new gim_sucursales();
                    bean.suc_intpkIdentificacion = dr.Field<int>("suc_intpkIdentificacion");
                    bean.suc_strfkGimnasioNit = dr.Field<string>("suc_strfkGimnasioNit");
                    bean.suc_strCodigo = dr.Field<string>("suc_strCodigo");
                    bean.suc_strNombre = dr.Field<string>("suc_strNombre");
                    bean.suc_strDireccion = dr.Field<string>("suc_strDireccion");
                    bean.suc_strTelefono = dr.Field<string>("suc_strTelefono");
                    bean.suc_strfkEmpleado = dr.Field<string>("suc_strfkEmpleado");
                    bean.suc_intfkCodigoDian = dr.Field<int?>("suc_intfkCodigoDian");
                    bean.suc_bitActiva = dr.Field<bool?>("suc_bitActiva");
                    bean.suc_bitCambiarFechaInicioDiaCompra = dr.Field<bool?>("suc_bitCambiarFechaInicioDiaCompra");
                    bean.suc_bitPermiteCambioPlan = dr.Field<bool?>("suc_bitPermiteCambioPlan");
                    bean.suc_strDescripcionCampo1 = dr.Field<string>("suc_strDescripcionCampo1");
                    bean.suc_strDescripcionCampo2 = dr.Field<string>("suc_strDescripcionCampo2");
                    bean.suc_strDescripcionCampo3 = dr.Field<string>("suc_strDescripcionCampo3");
                    bean.suc_dtmHoraFinTurnoManana = dr.Field<DateTime>("suc_dtmHoraFinTurnoManana");
                    bean.suc_strDatoCorreo = dr.Field<string>("suc_strDatoCorreo");
                    bean.suc_strDatoFtp = dr.Field<string>("suc_strDatoFtp");
                    bean.suc_strDatoPagina = dr.Field<string>("suc_strDatoPagina");
                    bean.bool_modificado_replica = dr.Field<bool?>("bool_modificado_replica");
                    bean.bits_replica = "000000000000000000000000000000";
                    bean.strNuCLA = dr.Field<string>("strNuCLA");
                    bean.suc_intfkCodigoDianWeb = dr.Field<int?>("suc_intfkCodigoDianWeb");
                    bean.cdgimnasio = cdgimnasio;
                    lst.Add(bean);
                }
                return bll.InsertarModificarSucursalesNET(lst);
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Parses identification-type rows through text, with the code as short, sets both modified
        /// flags to null, and returns GuardarTipoIdentificacion's list, or null on error.
        /// </summary>
        [WebMethod]
        public List<int> InsertarModificarRetornarTipoIDs(DataTable TipoIDs, int cdgimnasio)
        {
            try
            {
                TipoIdentificacionBll comando = new TipoIdentificacionBll(cdgimnasio);
                List<gim_tipo_identificacion> competencias = new List<gim_tipo_identificacion>();
                for (int i = 0; i < TipoIDs.Rows.Count; i++)
                {
                    gim_tipo_identificacion column = new gim_tipo_identificacion();
                    column.tipoiden_codigo = short.Parse(TipoIDs.Rows[i]["tipoiden_codigo"].ToString());
                    column.tipoiden_descripc = TipoIDs.Rows[i]["tipoiden_descripc"].ToString();
                    column.tipoiden_modificado = null;
                    column.bool_modificado_replica = null;
                    column.bits_replica = "000000000000000000000000000000";
                    column.cdgimnasio = cdgimnasio;
                    competencias.Add(column);
                }
                return comando.GuardarTipoIdentificacion(competencias);
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Returns null without any lookup when the identification is empty or the company id is
        /// not positive. Otherwise the external company id is resolved to a companyID for the BLL,
        /// while consularInformacionPaciente still receives the original idEmpresa. A missing
        /// company throws and is rethrown to the caller.
        /// </summary>
        [WebMethod]
        public DataTable ConsultarInformacionPaciente(string identificacion, int idEmpresa)
        {
            try
            {
                if (String.IsNullOrEmpty(identificacion) || idEmpresa <= 0)
                {
                    return null;
                }

                eCompany beanCompany = new eCompany();
                CompanyBll bllCompany = new CompanyBll();
                beanCompany = bllCompany.getbyCompanyMelleTia(idEmpresa);
                if (beanCompany == null)
                {
                    throw new Exception("No se encontro company");
                }

                ClientesBll bll = new ClientesBll(beanCompany.companyID);
                return bll.consularInformacionPaciente(idEmpresa, identificacion);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns false in three cases: empty input, a date not in exact dd-MM-yyyy form, or any
        /// exception from the BLL. Slashes or a one-digit day therefore fail. true means only that
        /// CambiarFechaRecurrencia returned without throwing.
        /// </summary>
        [WebMethod]
        public bool CambiarFechaCobroRecurrente(string identificacion, string nuevaFecha, int cdgimnasio)
        {
            try
            {
                if (String.IsNullOrEmpty(identificacion) || String.IsNullOrEmpty(nuevaFecha))
                {
                    return false;
                }

                DateTime FechaAux = DateTime.ParseExact(nuevaFecha, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                PEL_CobrosRecurrentesBll bll = new PEL_CobrosRecurrentesBll(cdgimnasio);
                bll.CambiarFechaRecurrencia(identificacion, FechaAux, cdgimnasio);
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// String-returning variant of the same operation. It returns "Falso" for empty input,
        /// "Verdadero" after the change, and "Error de Comunicacion," plus the message for a bad
        /// date or a BLL failure, matching the string protocol of GetDatosComercio.
        /// </summary>
        [WebMethod]
        public string CambiarFechaCobroRecurrente1(string identificacion, string nuevaFecha, int cdgimnasio)
        {
            try
            {
                if (String.IsNullOrEmpty(identificacion) || String.IsNullOrEmpty(nuevaFecha))
                {
                    return "Falso";
                }

                DateTime FechaAux = DateTime.ParseExact(nuevaFecha, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                PEL_CobrosRecurrentesBll bll = new PEL_CobrosRecurrentesBll(cdgimnasio);
                bll.CambiarFechaRecurrencia(identificacion, FechaAux, cdgimnasio);
                return "Verdadero";
            }
            catch (Exception ex)
            {
                return "Error de Comunicacion," + ex.Message;
            }

        }


        /// <summary>
        /// Checks three kinds of recurring charge in a fixed order: active recurring debit,
        /// recurring card charge, then active debit account. It returns true at the first one found
        /// and false when all three lookups return null. A gym id of 0, or a null or empty client
        /// id, throws "Error Datos", which is rethrown to the caller.
        /// </summary>
        [WebMethod]
        public bool GetRecurrenceByClientByGym(string clientId, int gymId)
        {
            try
            {
                DataTable dt = new DataTable();

                CobroRecuDebitoBll cobroRecuDebitoBll = new CobroRecuDebitoBll(gymId);
                PEL_CobroRecuDebito cobroRecuDebitoBean = new PEL_CobroRecuDebito();

                CobroRecurrenteBll cobroRecurrenteBll = new CobroRecurrenteBll(gymId);
                PEL_CobrosRecurrentes cobroRecurrenteBean = new PEL_CobrosRecurrentes();

                eDebitAccount debitAccountBean = new eDebitAccount();
                DebitAccountBll debitAccountBll = new DebitAccountBll(gymId);

                if (gymId == 0 || gymId.ToString() == "" || clientId == null || clientId.ToString() == "")
                {
                    throw new Exception("Error Datos");
                }

                cobroRecuDebitoBean = cobroRecuDebitoBll.GetCobroRecuDebitoActivo(clientId, gymId);
                if (cobroRecuDebitoBean != null)
                {
                    return true;
                }

                cobroRecurrenteBean = cobroRecurrenteBll.GetCobroRecurrente(clientId, gymId);
                if (cobroRecurrenteBean != null)
                {
                    return true;
                }

                debitAccountBean = debitAccountBll.getActiveByClient(clientId, gymId);
                if (debitAccountBean != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cancels each kind of recurring charge the client has, independently and in order: the
        /// recurring card charge, the active recurring debit, then the active debit account. After
        /// each successful cancellation it reloads the record, gathers the client, plan, sucursal
        /// and gym name, and emails the client. Mail errors are swallowed, while any other
        /// exception is rethrown. The method returns true even when nothing was found to cancel.
        /// </summary>
        [WebMethod]
        public bool CancelRecurrence(string clientId, int gymId, string employeeId)
        {
            try
            {
                int transactionId = 0;
                if (gymId == 0 || gymId.ToString() == "" || clientId == null || clientId.ToString() == "")
                {
                    throw new Exception("Error Datos");
                }

                PEL_CobrosRecurrentesBll cobroRecurrenteBll = new PEL_CobrosRecurrentesBll(gymId);
                CobroRecurrenteBll ccobroRecurrenteBll = new CobroRecurrenteBll(gymId);
                CobroRecuDebitoBll cobroDebitoBll = new CobroRecuDebitoBll(gymId);
                PEL_CobrosRecurrentes cobroRecurrenteBean = new PEL_CobrosRecurrentes();
                PEL_CobroRecuDebito cobroRecurrenteDebitoBean = new PEL_CobroRecuDebito();
                DebitAccountBll debitAccountBll = new DebitAccountBll(gymId);

                // Every cancellation below records this same observation naming the acting
                // employee.
                string strObservacionCancelado = "Cancelado por el empleado: " + employeeId;
                bool cancelBoolean = false;

                EnvioMail envioMail = new EnvioMail();

                cobroRecurrenteBean = ccobroRecurrenteBll.GetCobroRecurrente(clientId, gymId);
                if (cobroRecurrenteBean != null)
                {

                    transactionId = cobroRecurrenteBean.cr_Id;
                    // The id found through CobroRecurrenteBll is what the PEL_CobrosRecurrentesBll
                    // delete receives, with empty text and a null motive list for the remaining
                    // arguments.
                    cancelBoolean = cobroRecurrenteBll.DeleteCobroRecurrenteClienteCreditoById(gymId, strObservacionCancelado, transactionId, "", (List<eMotivosCancel>)null);
                    if (cancelBoolean)
                    {

                        //ENVIO DEL MAIL INFORMATIVO PARA EL CLINTE
                        //El propósito de envíar este correo electrónico, es para que los usuarios que cancelan su pago
                        //recurrente en el sistema, sepan que ya no se les debitará de su cuenta el pago respectivo,
                        //mencionada anteriormente en cada cobro antes de realizar el debito.

                        ClientesBll clienteBll = new ClientesBll(gymId);
                        gim_clientes clienteBean = new gim_clientes();

                        PlanesBll planBll = new PlanesBll(gymId);
                        gim_planes planBean = new gim_planes();

                        SucursalesBll sucursalBll = new SucursalesBll(gymId);
                        gim_sucursales sucursalBean = new gim_sucursales();

                        PEL_TokenBll pelTokenBll = new PEL_TokenBll();
                        PEL_Tokens pelTokenBean = new PEL_Tokens();

                        // The record is reloaded by id after the delete to read the token, plan,
                        // sucursal and identification used in the mail.
                        cobroRecurrenteBean = cobroRecurrenteBll.GetCobroByid(transactionId, gymId);
                        // The token's tk_UltimosCuatro value is what the mail shows in place of a
                        // card number.
                        pelTokenBean = pelTokenBll.GetTokenByIdToken(cobroRecurrenteBean.FK_strTokenUtilizado);

                        planBean = planBll.GetPlanByIdPlan(cobroRecurrenteBean.cr_intIdPlan, gymId);
                        sucursalBean = sucursalBll.GetSucursalById(cobroRecurrenteBean.cr_intIdSucursal, gymId);

                        string strIdentificacion = cobroRecurrenteBean.cr_strIdentificacion;
                        clienteBean = clienteBll.GetClienteByIdentificacionYGym(strIdentificacion, gymId);

                        // If the client, plan, sucursal or token lookup returned null, these
                        // property reads throw outside the mail try block. The exception is then
                        // rethrown, and the later kinds of charge are not processed.
                        string correo = clienteBean.cli_mail;
                        string nombre = clienteBean.cli_nombres;
                        string numTarjeta = pelTokenBean.tk_UltimosCuatro;
                        string plan = planBean.pla_descripc;
                        string sucursal = sucursalBean.suc_strNombre;
                        string nombreGimnasio = "";
                        GimnasioBll gymBll = new GimnasioBll(gymId);
                        gim_gimnasio gymBean = gymBll.GetGymById(gymId);
                        // A missing gym or gym name leaves nombreGimnasio empty, so the subject
                        // starts with " - Cancelación".
                        if (gymBean != null)
                        {
                            if (gymBean.gim_nombre_gimnasio != null)
                            {
                                nombreGimnasio = gymBean.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            envioMail.Enviar_Correo_Desde_Gimnasio(gymId, correo, nombreGimnasio + " - Cancelación de plan del cliente: " + strIdentificacion + " " + correo + " " + nombre, envioMail.Cuerpo_Correo_CancelacionRecurrencia(nombre, correo, gymId, plan, numTarjeta, sucursal));
                        }
                        catch (Exception)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }
                }

                cobroRecurrenteDebitoBean = cobroDebitoBll.GetCobroRecuDebitoActivo(clientId, gymId);
                if (cobroRecurrenteDebitoBean != null)
                {

                    transactionId = cobroRecurrenteDebitoBean.crd_intId;
                    cancelBoolean = cobroDebitoBll.DeleteCobroRecurrenteClienteDebitoById(gymId, strObservacionCancelado, transactionId);
                    if (cancelBoolean)
                    {

                        //ENVIO DEL MAIL INFORMATIVO PARA EL CLINTE
                        //El propósito de envíar este correo electrónico, es para que los usuarios que cancelan su pago
                        //recurrente en el sistema, sepan que ya no se les debitará de su cuenta el pago respectivo,
                        //mencionada anteriormente en cada cobro antes de realizar el debito.

                        ClientesBll clienteBll = new ClientesBll(gymId);
                        gim_clientes clienteBean = new gim_clientes();

                        PlanesBll planBll = new PlanesBll(gymId);
                        gim_planes planBean = new gim_planes();

                        SucursalesBll sucursalBll = new SucursalesBll(gymId);
                        gim_sucursales sucursalBean = new gim_sucursales();

                        cobroRecurrenteDebitoBean = cobroDebitoBll.GetCobroRecuDebitobyId(transactionId, gymId);
                        planBean = planBll.GetPlanByIdPlan(cobroRecurrenteDebitoBean.crd_intPlan, gymId);
                        sucursalBean = sucursalBll.GetSucursalById(cobroRecurrenteDebitoBean.crd_intSucursal, gymId);

                        string strIdentificacion = cobroRecurrenteDebitoBean.crd_strIdentificacion;
                        clienteBean = clienteBll.GetClienteByIdentificacionYGym(strIdentificacion, gymId);

                        string correo = clienteBean.cli_mail;
                        string nombre = clienteBean.cli_nombres;
                        // Debit charges have no token here, so the mail shows "****" where card
                        // digits would go.
                        string numTarjeta = "****";
                        string plan = planBean.pla_descripc;
                        string sucursal = sucursalBean.suc_strNombre;
                        string nombreGimnasio = "";
                        GimnasioBll gymBll = new GimnasioBll(gymId);
                        gim_gimnasio gymBean = gymBll.GetGymById(gymId);
                        if (gymBean != null)
                        {
                            if (gymBean.gim_nombre_gimnasio != null)
                            {
                                nombreGimnasio = gymBean.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            envioMail.Enviar_Correo_Desde_Gimnasio(gymId, correo, nombreGimnasio + " - Cancelación de plan del cliente: " + strIdentificacion + " " + correo + " " + nombre, envioMail.Cuerpo_Correo_CancelacionRecurrencia(nombre, correo, gymId, plan, numTarjeta, sucursal));
                        }
                        catch (Exception)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }



                    }
                }

                eDebitAccount debitAccountBean = new eDebitAccount();
                debitAccountBean = debitAccountBll.getActiveByClient(clientId, gymId);
                if (debitAccountBean != null)
                {
                    transactionId = debitAccountBean.debitAccountID;
                    // The debit account is deleted by client, plan, branch and id, with 0 and an
                    // empty string filling the last two arguments.
                    cancelBoolean = debitAccountBll.deleteByID(debitAccountBean.clientID, debitAccountBean.planID, debitAccountBean.branchID, gymId, strObservacionCancelado, transactionId, 0, string.Empty);
                    if (cancelBoolean)
                    {

                        //ENVIO DEL MAIL INFORMATIVO PARA EL CLINTE
                        //El propósito de envíar este correo electrónico, es para que los usuarios que cancelan su pago
                        //recurrente en el sistema, sepan que ya no se les debitará de su cuenta el pago respectivo,
                        //mencionada anteriormente en cada cobro antes de realizar el debito.

                        AccountDebitAccountBll accountAuxBll = new AccountDebitAccountBll(gymId);
                        AccountDebitAccount accountAuxBean = new AccountDebitAccount();

                        ClientesBll clienteBll = new ClientesBll(gymId);
                        gim_clientes clienteBean = new gim_clientes();

                        PlanesBll planBll = new PlanesBll(gymId);
                        gim_planes planBean = new gim_planes();

                        SucursalesBll sucursalBll = new SucursalesBll(gymId);
                        gim_sucursales sucursalBean = new gim_sucursales();

                        accountAuxBean = accountAuxBll.getAccountDebitAccount(debitAccountBean.accountDebitAccountID);

                        planBean = planBll.GetPlanByIdPlan(debitAccountBean.planID, gymId);
                        sucursalBean = sucursalBll.GetSucursalById(debitAccountBean.branchID, gymId);

                        string strIdentificacion = clientId;
                        clienteBean = clienteBll.GetClienteByIdentificacionYGym(strIdentificacion, gymId);

                        string correo = clienteBean.cli_mail;
                        string nombre = clienteBean.cli_nombres;

                        // Shows the last four characters of the account number, so "0012345678"
                        // gives "5678"; a shorter number such as "123" is shown whole.
                        string numTarjeta = accountAuxBean.AccountNumber.Length >= 4 ? accountAuxBean.AccountNumber.Substring(accountAuxBean.AccountNumber.Length - 4, 4) : accountAuxBean.AccountNumber;
                        string plan = planBean.pla_descripc;
                        string sucursal = sucursalBean.suc_strNombre;
                        string nombreGimnasio = "";
                        GimnasioBll gymBll = new GimnasioBll(gymId);
                        gim_gimnasio gymBean = gymBll.GetGymById(gymId);
                        if (gymBean != null)
                        {
                            if (gymBean.gim_nombre_gimnasio != null)
                            {
                                nombreGimnasio = gymBean.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            envioMail.Enviar_Correo_Desde_Gimnasio(gymId, correo, nombreGimnasio + " - Cancelación de plan del cliente: " + clientId + " " + correo + " " + nombre, envioMail.Cuerpo_Correo_CancelacionRecurrencia(nombre, correo, gymId, plan, numTarjeta, sucursal));
                        }
                        catch (Exception)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }
                }

                // true only means that no exception escaped; it does not say whether anything was
                // cancelled.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records a "Recuperar Password Empleado" send for the client in the mail history, then
        /// returns send_mailId as it stands on the bean after Insert. Any exception is rethrown.
        /// </summary>
        [WebMethod]
        public int generateCodeChangePassword(int cdgimnasio, string cli_identifi)
        {
            try
            {
                EnviomailBll envMail = new EnviomailBll(cdgimnasio);
                gim_envio_mail envHist = new gim_envio_mail();
                envHist.fecha_envio = DateTime.Now;
                envHist.tipo_envio = "Recuperar Password Empleado";
                envHist.cdgimnasio = cdgimnasio;
                envHist.cdcliente = cli_identifi;
                envHist.activo = true;
                EnvioMail correo = new EnvioMail();
                envMail.Insert(envHist);

                Int32 lastId = 0;
                lastId = envHist.send_mailId;
                return lastId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a user account for the identification when none exists. The client is looked up
        /// under gym 92: when found, the user is checked and created under 92, otherwise under 99.
        /// An existing user is left unchanged, the method returns true in both cases, and
        /// exceptions are rethrown.
        /// </summary>
        [WebMethod]
        public bool saveUser(string cli_identifi, string cli_mail, string cli_nombres)
        {
            try
            {
                int cdgimnasio = 92;
                gim_clientes empleado = new gim_clientes();
                ClientesBll emp = new ClientesBll(cdgimnasio);
                empleado = emp.GetClienteByIdentifiString(cli_identifi, cdgimnasio);

                UsuariosBll userBll = new UsuariosBll(cdgimnasio);
                gim_usuarios usuario = new gim_usuarios();

                if (empleado != null)
                {
                    usuario = userBll.GetUsuarioByIdentificacion(cli_identifi);
                    if (usuario == null)
                    {
                        CryptoMD5 c = new CryptoMD5();
                        gim_usuarios nuevo = new gim_usuarios();
                        nuevo.usu_documento = cli_identifi;
                        nuevo.usu_usuario = cli_mail;
                        nuevo.usu_contrasena = c.GetMD5(cli_identifi);
                        nuevo.usu_perfil = 2;
                        nuevo.bits_replica = "111111111111111111111111111111";
                        nuevo.usu_modificado = 1;
                        nuevo.bool_modificado_replica = true;
                        nuevo.nombre = cli_nombres;
                        nuevo.email = cli_mail;
                        nuevo.estado = "Activo";
                        userBll.Insert(nuevo, cdgimnasio);
                    }
                }
                else
                {
                    cdgimnasio = 99;
                    userBll = new UsuariosBll(cdgimnasio);
                    usuario = new gim_usuarios();
                    usuario = userBll.GetUsuarioByIdentificacion(cli_identifi);
                    if (usuario == null)
                    {
                        CryptoMD5 c = new CryptoMD5();
                        gim_usuarios nuevo = new gim_usuarios();
                        nuevo.usu_documento = cli_identifi;
                        nuevo.usu_usuario = cli_mail;
                        nuevo.usu_contrasena = c.GetMD5(cli_identifi);
                        nuevo.usu_perfil = 2;
                        nuevo.bits_replica = "111111111111111111111111111111";
                        nuevo.usu_modificado = 1;
                        nuevo.bool_modificado_replica = true;
                        nuevo.nombre = cli_nombres;
                        nuevo.email = cli_mail;
                        nuevo.estado = "Activo";
                        userBll.Insert(nuevo, cdgimnasio);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
