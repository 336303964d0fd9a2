/*
 * Business rules for the gim_empresas table, where each company row belongs to a gym through
 * cdgimnasio and is identified inside it by its NIT. Reads come from LINQ-to-SQL contexts built by
 * instanciaOBJCn, or from the spEmpresas stored procedure, and are returned as entities,
 * DataTables or the eEnterprise and eGenericEntity DTOs. Every write method follows the same
 * order: validate, submit the row, optionally upsert its ConfiguracionPTSIIGO row when the
 * supplier is EnterpriseTKN.PTSIIGO, then log a movement through MovementsBll with JSON before and
 * after images. The only shared state is _cdgimnasio, which picks the connection. Each method
 * opens and disposes its own context, so no tracked entity outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data.OleDb;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class EmpresasBll
    {
        /// <summary>
        /// Zero selects the default data context; any other value selects the gym-specific one in
        /// instanciaOBJCn. Only the constructor sets it. It also feeds the city lookups in the
        /// eEnterprise projections, even when a method receives a different cdgimnasio argument.
        /// </summary>
        int _cdgimnasio = 0;
        public EmpresasBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }//constructor
        public EmpresasBll() {
            this._cdgimnasio = 0;
        }//constructor
        /// <summary>
        /// Returns a new context on every call. Callers own it and wrap it in using, so entities
        /// loaded here are detached once the method returns.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            return _cdgimnasio == 0 ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Runs spEmpresas with the filter type and gym code and returns every row it produces in a
        /// DataTable named "Resultado". A CommandTimeout of 0 makes ADO.NET wait with no limit.
        /// SqlDataAdapter.Fill opens and closes the connection itself, so no explicit Open is
        /// needed.
        /// </summary>
        public DataTable ConsultadeTablaSp(string tipofiltro, int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                // The LINQ context is used only to borrow its connection string. The stored
                // procedure runs on a separate SqlConnection.
                String cnGym = getDbContext.Connection.ConnectionString;
                using (SqlConnection cnn = new SqlConnection(cnGym))
                {
                    using (SqlCommand comando = new SqlCommand("spEmpresas", cnn))
                    {
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandTimeout = 0;
                        comando.Parameters.AddWithValue("@tipofiltro", tipofiltro);
                        comando.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        using (SqlDataAdapter adap = new SqlDataAdapter(comando))
                        {
                            DataTable dt = new DataTable();
                            adap.Fill(dt);
                            dt.TableName = "Resultado";
                            // These explicit Dispose and Close calls come before the return. The
                            // enclosing using blocks release the same objects again on exit.
                            adap.Dispose();
                            comando.Dispose();
                            cnn.Close();
                            cnn.Dispose();

                            return dt;
                        }
                    }
                }
            }

        }//Fin ConsultadeTabla

        public NorriVo.Core.DAL.gim_empresas ConsultadeRazonSocial(int cdgimnasio, string nit)
        {
            using (var getDbContext = instanciaOBJCn()) {
                // Compares NITs with hyphens removed on both sides and the input trimmed, so an
                // input of "900123-4" matches a stored "9001234". Returns null when no row
                // matches.
                NorriVo.Core.DAL.gim_empresas sqlauxiliar = getDbContext.gim_empresas.Where(g => g.cdgimnasio == cdgimnasio && g.gim_nit.Replace("-", "") == nit.Trim().Replace("-", "")).FirstOrDefault();
                return sqlauxiliar;
            }
        }//Fin Consulta de tabla

        //listas
        /// <summary>
        /// Obtiene una lista de razon social pero busca en gim tomando como referencia la nit de gim_seucursales, como restriccion el cdgimnasio 
        /// </summary>
        /// <param name="cdgimnasio">Codigo del gimnasio asociado al usuario, pasado como parametro en la funcion</param>
        /// <returns></returns>
        public List<NorriVo.Core.DAL.gim_empresas> ListsRazonSocialGym(int cdgimnasio)
        {

            using (var getDbContext = instanciaOBJCn())
            {
                // Collects the NITs referenced by the gym's branches into memory. LINQ to SQL
                // turns the Contains below into an SQL IN list.
                List<string> query_suc = (from s in getDbContext.gim_sucursales
                                          where
                                          s.cdgimnasio == cdgimnasio 
                                          select s.suc_strfkGimnasioNit).ToList();
                // Keeps only the gym's companies that have at least one branch pointing at their
                // NIT. If the gym has no branches, the list is empty and so is the result.
                List<NorriVo.Core.DAL.gim_empresas> listsRazonSocialGym = (from g in getDbContext.gim_empresas where
                                                                                  g.cdgimnasio == cdgimnasio &&
                                                                                  query_suc.Contains(g.gim_nit)
                                                                              select g).ToList();
                return listsRazonSocialGym;
            }//Fin whith
        }//Fin ListsRazonSocialGym

        /// <summary>
        /// Obtiene la lista de razon social pero pasandolo directo sin filtar gym_sucursales
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<NorriVo.Core.DAL.gim_empresas> ListsRazonSocialGym2(int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                // Same gym filter as ListsRazonSocialGym, but with no branch check, so companies
                // without branches are included.
                List<NorriVo.Core.DAL.gim_empresas> listsRazonSocialGym = (from g in getDbContext.gim_empresas
                                                                              where
                                                                                  g.cdgimnasio == cdgimnasio
                                                                              select g).ToList();
                return listsRazonSocialGym;
            }//Fin whith
        }//Fin ListsRazonSocialGym2

        /// <summary>
        /// Obtiene una lista de razon social pero busca en gim tomando como referencia la nit
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="nit"></param>
        /// <returns></returns>
        public List<NorriVo.Core.DAL.gim_empresas> ListsRazonSocialNit(int cdgimnasio, string NIT)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                // Exact match against the trimmed input. The stored NIT is neither trimmed nor
                // stripped of hyphens, unlike in ConsultadeRazonSocial, so "900123-4" and
                // "9001234" do not match here.
                List<NorriVo.Core.DAL.gim_empresas> listsRazonSocialGym = (from g in getDbContext.gim_empresas
                                                                              where
                                                                                  g.cdgimnasio == cdgimnasio &&
                                                                                  g.gim_nit == NIT.Trim()
                                                                              select g).ToList();
                return listsRazonSocialGym;
            }

        }//ListsRazonSocialNit

        /// <summary>
        /// LLena el combo 
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {

            //Se llena con el procedimiento que ya esta armado ListsRazonSocialGym
            ddl.DataSource = ListsRazonSocialGym(cdgimnasio);
            // Each item's value is the NIT and its text is the razón social. Data comes from
            // ListsRazonSocialGym, so only companies with a branch appear.
            ddl.DataValueField = "gim_nit";
            ddl.DataTextField = "gim_razon_social";
            ddl.DataBind();
            // The placeholder is inserted after DataBind so it stays at index 0. It uses
            // "SELECCIONE" as both text and value, so callers detect "nothing chosen" by comparing
            // against that string.
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;

        }//Fin llenarDDL

        public bool InsertarRazonSocial(NorriVo.Core.DAL.gim_empresas empresa)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                // Null input is rejected before any query runs, although the context has already
                // been created.
                if (empresa == null)
                {
                    throw new Exception("No se encontraron datos para guardar.");
                }//Fin if

                NorriVo.Core.DAL.gim_empresas bfm = new NorriVo.Core.DAL.gim_empresas();
                // Duplicate check on gym plus trimmed NIT. A match aborts the insert with the
                // existing NIT in the message.
                bfm = getDbContext.gim_empresas.Where(g => g.cdgimnasio == empresa.cdgimnasio && g.gim_nit == empresa.gim_nit.Trim()).FirstOrDefault();

                if (bfm != null)
                {
                    throw new Exception("Ya existe este Nit: " + bfm.gim_nit);
                }
                // Marks the new row as modified and sets the replication bit string before
                // insertion. saveEnterprise and editEnterprise set the same marks.
                getDbContext.CommandTimeout = 0;
                empresa.bool_modificado_replica = true;
                empresa.gim_modificado = true;
                empresa.bits_replica = "111111111111111111111111111111";
                getDbContext.gim_empresas.InsertOnSubmit(empresa);
                // The row is committed before the movement is logged, so a failure in logging does
                // not undo the insert.
                getDbContext.SubmitChanges();
                MovementsBll conetxMovements = new MovementsBll(empresa.cdgimnasio);
                // An employee with no IdentificacionUsuario becomes an empty string, and that
                // skips the movement log.
                string loginEmployee = conetxMovements.GetSessionEmployee().IdentificacionUsuario??string.Empty;
                var convertEntityToJSON = new ConvertEntityToJSON<NorriVo.Core.DAL.gim_empresas>();
                // For an insert, RegisterBefore is empty. RegisterAfter is serialized after
                // SubmitChanges, so values the database set on submit are part of the image.
                var movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginEmployee,
                    TableName = "gim_empresas",
                    TableNameShow = "Empresas",
                    TypeMovemnt = "I",
                    cdgimnasio = empresa.cdgimnasio,
                    RegisterAfter = convertEntityToJSON.GetJSONFromEntity(empresa),
                    RegisterBefore = string.Empty
                };
                // The movement is written only when a login was found in session. Anonymous calls
                // still insert the company, but leave no log entry.
                if (!string.IsNullOrEmpty(loginEmployee)) conetxMovements.Insert(movement);
                return true;
            }

        }//fin InsertarRazonSocial

        /// <summary>
        /// Updates an existing company, found by gym plus trimmed NIT, by copying fields from the
        /// passed entity onto the tracked row and submitting. It throws when no row matches.
        /// </summary>
        public bool ActualizarRazonSocial(NorriVo.Core.DAL.gim_empresas empresa)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                if (empresa == null)
                {
                    throw new Exception("No se encontraron datos para Actualizar.");
                }//Fin if

                NorriVo.Core.DAL.gim_empresas bfm = new NorriVo.Core.DAL.gim_empresas();
                bfm = getDbContext.gim_empresas.Where(g => g.cdgimnasio == empresa.cdgimnasio && g.gim_nit == empresa.gim_nit.Trim()).FirstOrDefault();

                if (bfm == null)
                    throw new Exception("No se encontro el Nit: " + empresa.gim_nit + " para ser actualizado sus datos.");
                MovementsBll conetxMovements = new MovementsBll(bfm.cdgimnasio);
                string loginEmployee = conetxMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertEntityToJSON = new ConvertEntityToJSON<NorriVo.Core.DAL.gim_empresas>();
                // RegisterBefore is serialized before any field is reassigned, so it holds the
                // database values. RegisterAfter is filled only after SubmitChanges.
                var movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginEmployee,
                    TableName = "gim_empresas",
                    TableNameShow = "Empresas",
                    TypeMovemnt = "U",
                    cdgimnasio = bfm.cdgimnasio,
                    RegisterBefore = convertEntityToJSON.GetJSONFromEntity(bfm)
                };
                if (bfm.gim_nit != null)
                {
                    //Asigno los nuevos datos
                    getDbContext.CommandTimeout = 0;
                    // The copy below leaves cdgimnasio, gim_nit and gim_sucursal at their stored
                    // values by self-assignment. The TechnologicalSupplier fields,
                    // Regimen_tributario and strRegistroMercantil are not touched at all. LINQ to
                    // SQL change tracking only writes the columns whose values actually differ.
                    bfm.bits_replica = "111111111111111111111111111111";
                    bfm.cdgimnasio = bfm.cdgimnasio;
                    bfm.bool_modificado_replica = empresa.bool_modificado_replica;
                    bfm.gim_ban_codsuper = empresa.gim_ban_codsuper;
                    bfm.gim_celular = empresa.gim_celular;
                    bfm.gim_ciudad = empresa.gim_ciudad;
                    bfm.gim_codredeban = empresa.gim_codredeban;
                    bfm.bool_modificado_replica = empresa.bool_modificado_replica;
                    bfm.gim_departamento = empresa.gim_departamento;
                    bfm.gim_direccion = empresa.gim_direccion;
                    bfm.gim_fax = empresa.gim_fax;
                    bfm.gim_logo = empresa.gim_logo;
                    bfm.gim_mail = empresa.gim_mail;
                    bfm.gim_modificado = empresa.gim_modificado;
                    bfm.gim_nit = bfm.gim_nit;
                    bfm.gim_nombre_gimnasio = empresa.gim_nombre_gimnasio;
                    bfm.gim_razon_social = empresa.gim_razon_social;
                    bfm.gim_represen = empresa.gim_represen;
                    bfm.gim_sucursal = bfm.gim_sucursal;
                    bfm.gim_telefono = empresa.gim_telefono;
                    bfm.gim_telefono2 = empresa.gim_telefono2;
                    bfm.gim_web = empresa.gim_web;
                    bfm.gim_UsuarioFTP = empresa.gim_UsuarioFTP;
                    bfm.gim_tiq_cortesia = empresa.gim_tiq_cortesia;
                    bfm.gim_strnulius = empresa.gim_strnulius;
                    bfm.gim_smtp = empresa.gim_smtp;
                    bfm.gim_servidorFTP = empresa.gim_servidorFTP;
                    bfm.gim_sede = empresa.gim_sede;
                    bfm.gim_rutaXML = empresa.gim_rutaXML;
                    bfm.gim_mensaje_mail = empresa.gim_mensaje_mail;
                    bfm.gim_indVersXmlActual = empresa.gim_indVersXmlActual;
                    bfm.gim_indVersActulizada = empresa.gim_indVersActulizada;
                    bfm.gim_firma_mail = empresa.gim_firma_mail;
                    bfm.gim_fec_pro = empresa.gim_fec_pro;
                    bfm.gim_dias_f = empresa.gim_dias_f;
                    bfm.gim_dias_cortesia = empresa.gim_dias_cortesia;
                    bfm.gim_cupos_spinning = empresa.gim_cupos_spinning;
                    bfm.gim_con_mes = empresa.gim_con_mes;
                    bfm.gim_con_act = empresa.gim_con_act;
                    bfm.gim_claveFTP = empresa.gim_claveFTP;
                    bfm.gim_acmolius = empresa.gim_acmolius;
                    // After the submit, the after image is taken from the same tracked object. The
                    // movement is written only when a session login exists, as in
                    // InsertarRazonSocial.
                    getDbContext.SubmitChanges();
                    movement.RegisterAfter = convertEntityToJSON.GetJSONFromEntity(bfm);
                    if (!string.IsNullOrEmpty(loginEmployee)) conetxMovements.Insert(movement);
                    return true;
                }
                else
                {
                    throw new Exception("No se encontro el Nit: " + bfm.gim_nit + " para ser actualizado sus datos.");
                }//else
            }//Fin whith

        }////fin ActualizarRazonSocial


        /// <summary>
        /// Same branch-based filter as ListsRazonSocialGym, projected to key/value pairs with the
        /// NIT as key and the company's gym name as value, for selectors.
        /// </summary>
        public List<eGenericEntity> getBusiness(int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                List<string> query_suc = (from s in getDbContext.gim_sucursales
                                          where
                                          s.cdgimnasio == cdgimnasio
                                          select s.suc_strfkGimnasioNit).ToList();
                List<eGenericEntity> businessList = (from e in getDbContext.gim_empresas
                                                     where e.cdgimnasio == cdgimnasio &&
                                                     query_suc.Contains(e.gim_nit)
                                                     select new eGenericEntity
                                                     {
                                                         key = e.gim_nit,
                                                         value = e.gim_nombre_gimnasio
                                                     }).ToList();
                return businessList;
            }//Fin whith
        }//Fin getBusiness

        /// <summary>
        /// Finds one company by gym and trimmed NIT and projects it to eEnterprise.
        /// getStringBase64, decryptPassword and getCityByDepartment cannot become SQL, so LINQ to
        /// SQL runs them client-side in this final projection, once for the single row read.
        /// Returns null when the NIT is not found.
        /// </summary>
        public eEnterprise geteEnterprise(string nit, int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                IQueryable<gim_empresas> enterprise = from e in getDbContext.gim_empresas
                                                      where e.cdgimnasio == cdgimnasio  && e.gim_nit == nit.Trim()
                                                      select e;
                var list = (from e in enterprise
                            select new eEnterprise
                            {
                                address = e.gim_direccion,
                                businessName = e.gim_razon_social,
                                cellPhone = e.gim_celular,
                                cityID = ((int?)e.gim_ciudad) == null ? 0 : (int?)e.gim_ciudad,
                                departmentID = ((int?)e.gim_departamento) == null ? 0 : (int?)e.gim_departamento,
                                email = e.gim_mail,
                                fax = e.gim_fax,
                                name = e.gim_nombre_gimnasio,
                                nit = e.gim_nit,
                                representative = e.gim_represen == null ? "" : e.gim_represen,
                                telephone1 = e.gim_telefono,
                                telephone2 = e.gim_telefono2,
                                webPage = e.gim_web,
                                imageEnterprise = e.gim_logo == null ? string.Empty : getStringBase64(e.gim_logo.ToArray()),
                                nameImageEnterprise = "",
                                technologicalSupplierID = ((int?)e.TechnologicalSupplierID) == null ? 0 : (int?)e.TechnologicalSupplierID,
                                technologicalSupplierUser = e.TechnologicalSupplierUser == null ? "" : e.TechnologicalSupplierUser,
                                technologicalSupplierPassword = e.TechnologicalSupplierPassword == null ? "" : (e.TechnologicalSupplierPassword == "" ? "" : decryptPassword(e.TechnologicalSupplierPassword)),
                                listCity = getCityByDepartment(e.gim_departamento == null ? 0 : e.gim_departamento, this._cdgimnasio),
                                IdEmpresa = e.intId,
                                bitAsignacionManualDocumentosElectronicos = e.bitAsignacionManualDocumentosElectronicos, 
                                regimenTributario = Convert.ToInt32(e.Regimen_tributario),
                                strRegistroMercantil = e.strRegistroMercantil
                            }).FirstOrDefault();
                // Only companies whose supplier is EnterpriseTKN.PTSIIGO get the extra document
                // and tax settings, read from ConfiguracionPTSIIGO by the company's intId. When no
                // config row exists, those DTO fields keep their defaults.
                if(list != null && list.technologicalSupplierID == (int)EnterpriseTKN.PTSIIGO) {
                    var config = new ConfiguracionPTSIIGO();
                    config = getDbContext.ConfiguracionPTSIIGO.Where(x => x.gim_empresasID == list.IdEmpresa).FirstOrDefault();
                    if(config != null) {
                        list.docCode = Convert.ToInt32(config.DocCode);
                        list.taxAddId = Convert.ToInt32(config.TaxAddId);
                        list.taxAddName = config.TaxAddName;
                        list.taxDiscountId = Convert.ToInt32(config.TaxDiscountId);
                        list.taxDiscountName = config.TaxDiscountName;
                    }
                }
                return list;
            }//Fin using
         }//Fin geteEnterprise

        /// <summary>
        /// What the company screens load at once for a gym: its licensed branch (gim_gimnasio.gim_sucursal),
        /// the departments, the legal representatives already registered (gym and companies), the
        /// technological suppliers, the gym's companies and the tax regimes.
        /// </summary>
        public eDataEnterprise getDataEnterprise(int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                eDataEnterprise data = new eDataEnterprise();
                // If the gym row is missing, or its branch column is null, branchLicensed becomes
                // 0.
                int? branch = getDbContext.gim_gimnasio.Where(g => g.cdgimnasio == cdgimnasio).Select(g => g.gim_sucursal).FirstOrDefault();
                data.branchLicensed = branch ?? 0;
                data.listDepartment = new DepartamentosBll(cdgimnasio).getListDepartment(cdgimnasio);

                // The gym's representative and those of all its companies are read in one
                // concatenated query. Blank entries are then dropped, the rest trimmed and
                // de-duplicated in memory, so "ABC " and "ABC" produce a single item with the same
                // key and value.
                List<string> representatives = getDbContext.gim_gimnasio.Where(g => g.cdgimnasio == cdgimnasio).Select(g => g.gim_represen)
                    .Concat(getDbContext.gim_empresas.Where(e => e.cdgimnasio == cdgimnasio).Select(e => e.gim_represen)).ToList();
                data.listRepresentative = representatives.Where(r => !string.IsNullOrWhiteSpace(r)).Select(r => r.Trim()).Distinct()
                    .Select(r => new eGenericEntity { key = r, value = r, cdgimnasio = cdgimnasio }).ToList();

                data.listTechnologicalSupplier = new TechnologicalSupplierBll().getListTechnologicalSupplier();

                // ToList runs before Select so the projection executes in memory, which lets it
                // use int.TryParse with an out variable. A null or non-numeric regime becomes 0.
                // Unlike geteEnterprise, it loads no logo, password or city list, and nullable IDs
                // are passed through without defaulting to 0.
                data.listEnterprise = getDbContext.gim_empresas.Where(e => e.cdgimnasio == cdgimnasio).ToList().Select(e => new eEnterprise
                {
                    nit = e.gim_nit,
                    businessName = e.gim_razon_social,
                    name = e.gim_nombre_gimnasio,
                    address = e.gim_direccion,
                    departmentID = e.gim_departamento,
                    cityID = e.gim_ciudad,
                    telephone1 = e.gim_telefono,
                    telephone2 = e.gim_telefono2,
                    cellPhone = e.gim_celular,
                    fax = e.gim_fax,
                    representative = e.gim_represen == null ? "" : e.gim_represen,
                    email = e.gim_mail,
                    webPage = e.gim_web,
                    technologicalSupplierID = e.TechnologicalSupplierID,
                    cdgimnasio = e.cdgimnasio,
                    branchID = e.gim_sucursal,
                    IdEmpresa = e.intId,
                    bitAsignacionManualDocumentosElectronicos = e.bitAsignacionManualDocumentosElectronicos,
                    regimenTributario = int.TryParse(e.Regimen_tributario, out int regimen) ? regimen : 0,
                    strRegistroMercantil = e.strRegistroMercantil
                }).ToList();

                data.listRegimenTributario = new TaxSystemBLL(cdgimnasio).getListTaxSistem();
                return data;
            }//Fin using
        }//Fin getDataEnterprise

        /// <summary>
        /// Lookup like geteEnterprise, but the NIT is matched with hyphens removed on both sides,
        /// as in ConsultadeRazonSocial. Nullable IDs are not defaulted to 0, and IdEmpresa, regime,
        /// registro mercantil and the PTSIIGO settings are not filled.
        /// </summary>
        public eEnterprise geteEnterprisewithoutscript(string nit, int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                var enterprise = getDbContext.gim_empresas.Where(e => e.cdgimnasio == cdgimnasio && e.gim_nit.Replace("-", "") == nit.Trim().Replace("-", "")).Select(e => new eEnterprise
                {
                    address = e.gim_direccion,
                    businessName = e.gim_razon_social,
                    cellPhone = e.gim_celular,
                    cityID = e.gim_ciudad,
                    departmentID = e.gim_departamento,
                    email = e.gim_mail,
                    fax = e.gim_fax,
                    name = e.gim_nombre_gimnasio,
                    nit = e.gim_nit,
                    representative = e.gim_represen == null ? "" : e.gim_represen,
                    telephone1 = e.gim_telefono,
                    telephone2 = e.gim_telefono2,
                    webPage = e.gim_web,
                    imageEnterprise = e.gim_logo == null ? string.Empty : getStringBase64(e.gim_logo.ToArray()),
                    nameImageEnterprise = "",
                    technologicalSupplierID = e.TechnologicalSupplierID,
                    technologicalSupplierUser = e.TechnologicalSupplierUser == null ? "" : e.TechnologicalSupplierUser,
                    technologicalSupplierPassword = e.TechnologicalSupplierPassword == null ? "" : (e.TechnologicalSupplierPassword=="" ? "" : decryptPassword(e.TechnologicalSupplierPassword)),
                    listCity = getCityByDepartment(e.gim_departamento, this._cdgimnasio),
                    bitAsignacionManualDocumentosElectronicos = e.bitAsignacionManualDocumentosElectronicos
                    
                }).FirstOrDefault();
                return enterprise;
            }//Fin using
        }//Fin geteEnterprisewithoutscript

        /// <summary>
        /// Throws when the gym already has a company with this NIT. Both sides are trimmed, but
        /// hyphens are compared as stored, so "900123-4" does not collide with "9001234".
        /// </summary>
        void validateUniqueRecord(string nit, int cdgimnasio)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                var enterprise = getDbContext.gim_empresas.Where(e => e.gim_nit.Trim() == nit.Trim() && e.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (enterprise != null)
                    throw new Exception("Ya existe un registro con nit " + nit);
            }//Fin using
         }//Fin validateUniqueRecord

        /// <summary>
        /// Order matters: uniqueness and field validation both throw before anything is built or
        /// inserted. Columns the DTO does not carry get fixed blanks or zeros. The supplier
        /// password is stored encrypted.
        /// </summary>
        public void saveEnterprise(eEnterprise enterprise)
        {
            using (var getDbContext = instanciaOBJCn()) {
                validateUniqueRecord(enterprise.nit, enterprise.cdgimnasio);
                validateData(enterprise);
                gim_empresas newEnterprise = new gim_empresas();
                newEnterprise.gim_nit = enterprise.nit;
                // The logo is set only when the DTO carries a non-blank base64 image. Otherwise
                // gim_logo stays unset.
                if (enterprise.imageEnterprise.Trim() != "") newEnterprise.gim_logo = base64ToImage(enterprise.imageEnterprise);
                newEnterprise.bits_replica = "111111111111111111111111111111";
                newEnterprise.bool_modificado_replica = true;
                newEnterprise.gim_ban_codsuper = "";
                newEnterprise.gim_celular = enterprise.cellPhone;
                newEnterprise.gim_ciudad = enterprise.cityID;
                newEnterprise.gim_codredeban = "";
                newEnterprise.gim_departamento = enterprise.departmentID;
                newEnterprise.gim_direccion = enterprise.address;
                newEnterprise.gim_fax = enterprise.fax;
                newEnterprise.gim_mail = enterprise.email;
                newEnterprise.gim_modificado = true;
                newEnterprise.gim_nombre_gimnasio = enterprise.name;
                newEnterprise.gim_razon_social = enterprise.businessName;
                newEnterprise.gim_represen = enterprise.representative;
                newEnterprise.gim_sucursal = enterprise.branchID;
                newEnterprise.gim_telefono = enterprise.telephone1;
                newEnterprise.gim_telefono2 = enterprise.telephone2;
                newEnterprise.gim_web = enterprise.webPage;
                newEnterprise.gim_UsuarioFTP = "";
                newEnterprise.gim_tiq_cortesia = 0;
                newEnterprise.gim_strnulius = null;
                newEnterprise.gim_smtp = "";
                newEnterprise.gim_servidorFTP = "";
                newEnterprise.gim_sede = 0;
                newEnterprise.gim_rutaXML = "";
                newEnterprise.gim_mensaje_mail = "";
                newEnterprise.gim_indVersXmlActual = 0;
                newEnterprise.gim_indVersActulizada = 0;
                newEnterprise.gim_firma_mail = "";
                newEnterprise.gim_fec_pro = "";
                newEnterprise.gim_dias_f = "0";
                newEnterprise.gim_dias_cortesia = 0;
                newEnterprise.gim_cupos_spinning = 0;
                newEnterprise.gim_con_mes = "0";
                newEnterprise.gim_con_act = 0;
                newEnterprise.gim_claveFTP = "";
                newEnterprise.gim_acmolius = "";
                newEnterprise.TechnologicalSupplierID = enterprise.technologicalSupplierID;
                newEnterprise.TechnologicalSupplierUser = enterprise.technologicalSupplierUser;
                newEnterprise.TechnologicalSupplierPassword = encryptPassword(enterprise.technologicalSupplierPassword);
                newEnterprise.cdgimnasio = enterprise.cdgimnasio;
                newEnterprise.bitAsignacionManualDocumentosElectronicos = enterprise.bitAsignacionManualDocumentosElectronicos;
                newEnterprise.Regimen_tributario = enterprise.regimenTributario.ToString();
                newEnterprise.strRegistroMercantil = enterprise.strRegistroMercantil; 
                getDbContext.gim_empresas.InsertOnSubmit(newEnterprise);
                // The company is submitted first, so newEnterprise.intId reflects the saved row
                // before it is used as the ConfiguracionPTSIIGO foreign key below.
                getDbContext.SubmitChanges();

                // Upserts the PTSIIGO settings keyed by the company's intId. It inserts a row when
                // none exists and otherwise overwrites the five tax and document fields, each with
                // its own SubmitChanges.
                if(newEnterprise.TechnologicalSupplierID == (int)EnterpriseTKN.PTSIIGO) {
                    var config = new ConfiguracionPTSIIGO();
                    config = getDbContext.ConfiguracionPTSIIGO.Where(x => x.gim_empresasID == newEnterprise.intId).FirstOrDefault();
                    if(config == null) {
                        config = new ConfiguracionPTSIIGO();
                        config.cdgimnasio = newEnterprise.cdgimnasio;
                        config.gim_empresasID = newEnterprise.intId;
                        config.TaxAddId = enterprise.taxAddId;
                        config.TaxAddName = enterprise.taxAddName;
                        config.TaxDiscountId = enterprise.taxDiscountId;
                        config.TaxDiscountName = enterprise.taxDiscountName;
                        config.DocCode = enterprise.docCode;
                        getDbContext.ConfiguracionPTSIIGO.InsertOnSubmit(config);
                        getDbContext.SubmitChanges();
                    } else {
                        config.TaxAddId = enterprise.taxAddId;
                        config.TaxAddName = enterprise.taxAddName;
                        config.TaxDiscountId = enterprise.taxDiscountId;
                        config.TaxDiscountName = enterprise.taxDiscountName;
                        config.DocCode = enterprise.docCode;
                        getDbContext.SubmitChanges();
                    }
                }

                MovementsBll conetxMovements = new MovementsBll(newEnterprise.cdgimnasio);
                string loginEmployee = conetxMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertEntityToJSON = new ConvertEntityToJSON<NorriVo.Core.DAL.gim_empresas>();
                var registerBefore = string.Empty;

                var registerAfter = convertEntityToJSON.GetJSONFromEntity(newEnterprise);
                // Logs an insert ("I") with an empty before image and the saved entity as the
                // after image. InsertMovement is given only the table names, gym and images.
                conetxMovements.InsertMovement("gim_empresas", "Empresas", "I", newEnterprise.cdgimnasio, registerBefore, registerAfter);
            }//Fin using
        }//Fin saveEnterprise

        /// <summary>
        /// Validates the DTO, loads the company by gym plus trimmed NIT, overwrites its editable
        /// fields and submits. It then applies the same PTSIIGO upsert as saveEnterprise and logs a
        /// "U" movement with before and after JSON. The NIT identifies the row and is not changed.
        /// </summary>
        public void editEnterprise(eEnterprise enterprise)
        {
            using (var getDbContext = instanciaOBJCn())
            {
                validateData(enterprise);
                gim_empresas updEnterprise = new gim_empresas();
                updEnterprise = getDbContext.gim_empresas.Where(g => g.cdgimnasio == enterprise.cdgimnasio && g.gim_nit == enterprise.nit.Trim()).FirstOrDefault();
                MovementsBll conetxMovements = new MovementsBll(updEnterprise.cdgimnasio);
                string loginEmployee = conetxMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertEntityToJSON = new ConvertEntityToJSON<NorriVo.Core.DAL.gim_empresas>();
                // The before-image is captured before the logo assignment below, so RegisterBefore
                // keeps the previous logo.
                var registerBefore = convertEntityToJSON.GetJSONFromEntity(updEnterprise);
                if (enterprise.imageEnterprise.Trim() != "") updEnterprise.gim_logo = base64ToImage(enterprise.imageEnterprise);

                // gim_ban_codsuper and gim_codredeban are reset to "" on every edit, whatever they
                // held before.
                updEnterprise.bits_replica = "111111111111111111111111111111";
                updEnterprise.bool_modificado_replica = true;
                updEnterprise.gim_ban_codsuper = "";
                updEnterprise.gim_celular = enterprise.cellPhone;
                updEnterprise.gim_ciudad = enterprise.cityID;
                updEnterprise.gim_codredeban = "";
                updEnterprise.gim_departamento = enterprise.departmentID;
                updEnterprise.gim_direccion = enterprise.address;
                updEnterprise.gim_fax = enterprise.fax;
                updEnterprise.gim_mail = enterprise.email;
                updEnterprise.gim_modificado = true;
                updEnterprise.gim_nombre_gimnasio = enterprise.name;
                updEnterprise.gim_razon_social = enterprise.businessName;
                updEnterprise.gim_represen = enterprise.representative;
                updEnterprise.gim_sucursal = enterprise.branchID;
                updEnterprise.gim_telefono = enterprise.telephone1;
                updEnterprise.gim_telefono2 = enterprise.telephone2;
                updEnterprise.gim_web = enterprise.webPage;
                // A supplier ID of 0 from the DTO is stored as null. Choosing "none" clears the
                // supplier instead of saving 0.
                updEnterprise.TechnologicalSupplierID = enterprise.technologicalSupplierID == 0 ? null : enterprise.technologicalSupplierID;
                updEnterprise.TechnologicalSupplierUser = enterprise.technologicalSupplierUser;
                // The password is re-encrypted from the DTO on every edit. An empty field replaces
                // the stored password with the encryption of the empty input.
                updEnterprise.TechnologicalSupplierPassword = encryptPassword(enterprise.technologicalSupplierPassword);
                updEnterprise.bitAsignacionManualDocumentosElectronicos = enterprise.bitAsignacionManualDocumentosElectronicos;
                updEnterprise.Regimen_tributario = enterprise.regimenTributario.ToString();
                updEnterprise.strRegistroMercantil = enterprise.strRegistroMercantil; 
                getDbContext.SubmitChanges();

                // The check runs after the submit, so it uses the supplier just saved. Switching a
                // company to PTSIIGO creates its config row on that edit.
                if(updEnterprise.TechnologicalSupplierID == (int)EnterpriseTKN.PTSIIGO) {
                    var config = new ConfiguracionPTSIIGO();
                    config = getDbContext.ConfiguracionPTSIIGO.Where(x => x.gim_empresasID == updEnterprise.intId).FirstOrDefault();
                    if(config == null) {
                        config = new ConfiguracionPTSIIGO();
                        config.cdgimnasio = updEnterprise.cdgimnasio;
                        config.gim_empresasID = updEnterprise.intId;
                        config.TaxAddId = enterprise.taxAddId;
                        config.TaxAddName = enterprise.taxAddName;
                        config.TaxDiscountId = enterprise.taxDiscountId;
                        config.TaxDiscountName = enterprise.taxDiscountName;
                        config.DocCode = enterprise.docCode;
                        getDbContext.ConfiguracionPTSIIGO.InsertOnSubmit(config);
                        getDbContext.SubmitChanges();
                    } else {
                        config.TaxAddId = enterprise.taxAddId;
                        config.TaxAddName = enterprise.taxAddName;
                        config.TaxDiscountId = enterprise.taxDiscountId;
                        config.TaxDiscountName = enterprise.taxDiscountName;
                        config.DocCode = enterprise.docCode;
                        getDbContext.SubmitChanges();
                    }
                }

                // The after image is serialized after both submits, from the same tracked entity
                // as the before image.
                var registerAfter = convertEntityToJSON.GetJSONFromEntity(updEnterprise);
                conetxMovements.InsertMovement("gim_empresas", "Empresas", "U", updEnterprise.cdgimnasio, registerBefore, registerAfter);
            }//Fin using
        }//Fin editEnterprise

        /// <summary>
        /// Throws on the first failing rule: NIT, business name and name must not be blank after
        /// trimming. The credential checks apply only when technologicalSupplierID is not null, 0
        /// or 5. Then a user is required, and a password is required too unless the ID is 2 or 4.
        /// For example, ID 3 with a user but a blank password throws the password message, while ID
        /// 4 passes.
        /// </summary>
        void validateData(eEnterprise enterprise)
        {
            using (var getDbContext = instanciaOBJCn()) { 

                if (enterprise.nit.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo Nit");
                }

                if (enterprise.businessName.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo Razón social");
                }

                if (enterprise.name.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo Nombre");
                }

                if (enterprise.technologicalSupplierID != null && (enterprise.technologicalSupplierID != 0 && enterprise.technologicalSupplierID != 5))
                {
                    if (enterprise.technologicalSupplierUser.Trim() == "")
                    {
                        throw new System.Exception("No se permite vacio en el campo Usuario proveedor tecnologico");
                    }
                    if (enterprise.technologicalSupplierPassword.Trim() == "" && enterprise.technologicalSupplierID != 2 && enterprise.technologicalSupplierID != 4)
                    {
                        throw new System.Exception("No se permite vacio en el campo Contraseña proveedor tecnologico");
                    }
                }

            }

        }//Fin ValidateData

        /// <summary>
        /// Encodes the stored logo bytes as a plain base64 string with no data-URL header.
        /// base64ToImage accepts that form back as well, since a string without a comma is decoded
        /// unchanged.
        /// </summary>
        string getStringBase64(byte[] image)
        {
            try
            {
                byte[] ongArray = image.ToArray();
                string ongBase64 = Convert.ToBase64String(ongArray);
                return ongBase64;
            }
            catch (Exception e)
            {
                throw e;
            }
        }//Fin guetStringBase64

        /// <summary>
        /// For "data:image/png;base64,QUJD" the substring after the first comma, "QUJD", is decoded
        /// to the three bytes 0x41 0x42 0x43. Input that is not valid base64 throws FormatException
        /// to the caller.
        /// </summary>
        public byte[] base64ToImage(string base64String)
        {
            try
            {
                // Strips the data URL header, up to and including the first comma, before
                // decoding, so headers of any image type and length decode cleanly. A string
                // without a comma is decoded as it is.
                base64String = base64String.Substring(base64String.IndexOf(',') + 1);
                Byte[] bytes = Convert.FromBase64String(base64String);
                return bytes;
            }
            catch (Exception e)
            {
                throw e;
            }
        }//Fin base64ToImage

        /// <summary>
        /// Called by saveEnterprise and editEnterprise before TechnologicalSupplierPassword is
        /// stored. Whatever the helper throws is rethrown to the caller.
        /// </summary>
        public string encryptPassword(string password)
        {
            try
            {
                EncriptaRALTERO encryptar = new EncriptaRALTERO();
                // Encryption is delegated entirely to EncriptaRALTERO; the matching DesEncriptaRALTERO
                // reverses it in decryptPassword.
                password = encryptar.Encriptar(password);
                return password;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//Fin encryptPassword

        /// <summary>
        /// Called from the eEnterprise projections only when the stored password is non-empty, so
        /// an empty column never reaches the decryption helper.
        /// </summary>
        public string decryptPassword(string password)
        {
            try
            {
                DesEncriptaRALTERO encryptar = new DesEncriptaRALTERO();
                password = encryptar.DesEncriptar(password);
                return password;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//Fin decryptPassword      

        /// <summary>
        /// A null department returns an empty list without calling CiudadesBll. Any other value,
        /// including 0, is passed on for the lookup.
        /// </summary>
        List<eGenericEntity>getCityByDepartment(int? departmentID, int cdgimnasio)
        {
            try
            {
                List<eGenericEntity> cityList = new List<eGenericEntity>();
                if(departmentID != null)
                {
                    var getListCity = new CiudadesBll();
                    cityList = getListCity.getListCityByDepartmen(cdgimnasio, Convert.ToInt32(departmentID));
                }
                return cityList;
            } catch(Exception ex)
            {
                throw ex;
            }
        }//Fin getCityByDepartment

        /// <summary>
        /// Obtener el gim_nitsucursal
        /// </summary>
        /// <param name="IdSucursal"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public NorriVo.Core.DAL.gim_sucursales GetNitByIdSucursal(int IdSucursal, int cdgimnasio)
        {
            // Returns the whole branch row, or null, for a branch ID within the gym. Its
            // suc_strfkGimnasioNit is the link to gim_empresas.gim_nit used by the branch-filtered
            // lists above.
            using (var getDbContext = instanciaOBJCn())
            {
                //Consultamos con el parametro de entrada
                NorriVo.Core.DAL.gim_sucursales sucursal = getDbContext.gim_sucursales.Where(p => p.suc_intpkIdentificacion == IdSucursal && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                return sucursal;
            }//Fin using
        }//Fin GetNitByIdSucursal

        /// <summary>
        /// Trae la lista completa de empresas y la retorna en un DataTable
        /// </summary>
        /// <param name="cdgimansio"></param>
        /// <returns></returns>
        public DataTable getAllEmpresa(int cdgimansio)
        {
            // Loads every company of the gym into memory, then converts the entity list to a
            // DataTable with FuncionesGenerales.LINQToDataTable.
            using (var getDbContext = instanciaOBJCn())
            {
                //Lista de empresas
                var bfm = getDbContext.gim_empresas.Where(em => em.cdgimnasio == cdgimansio).ToList();
                FuncionesGenerales fg = new FuncionesGenerales();
                DataTable dtEmpresas = new DataTable();
                dtEmpresas = fg.LINQToDataTable(bfm);
                return dtEmpresas;
            }//Fin using
        }//Fin getAllEmpresa

        /// <summary>
        /// Consultar el Bearer Token de la empresa dependiendo de los parametros de entrada
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="TechnologicalSupplierID"></param>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public NorriVo.Core.DAL.gim_empresas getBearerTokenEmpresa(int cdgimnasio, int TechnologicalSupplierID, int sucursal)
        {
            // Returns the first company of the gym with this supplier and branch, or null. There
            // is no OrderBy, so if several rows match, which one comes back is up to the database.
            using (var getDbContext = instanciaOBJCn())
            {
                gim_empresas bfm = new gim_empresas();//Clase DAL
                bfm = getDbContext.gim_empresas.Where(e => e.cdgimnasio == cdgimnasio && e.TechnologicalSupplierID == TechnologicalSupplierID && e.gim_sucursal == sucursal).FirstOrDefault();
                return bfm;
            }//Fin using
        }//Fin getBearerTokenEmpresa

        /// <summary>
        /// Obtengo la clase empresa DAL y retorno su Nit
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="TechnologicalSupplierID"></param>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public gim_empresas getNitEmpresa(int cdgimnasio, int TechnologicalSupplierID, int sucursal)
        {
            // Same query as getBearerTokenEmpresa. It returns the whole entity, and the caller
            // reads gim_nit from it.
            using (var getDbContext = instanciaOBJCn())
            {
                gim_empresas bfm = new gim_empresas();//Clase DAL
                bfm = getDbContext.gim_empresas.Where(e => e.cdgimnasio == cdgimnasio && e.TechnologicalSupplierID == TechnologicalSupplierID && e.gim_sucursal == sucursal).FirstOrDefault();
                return bfm;
            }//Fin using
        }//Fin getNitEmpresa

    }//Fin clase
}
