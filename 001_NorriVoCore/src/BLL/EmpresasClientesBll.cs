/*
 * Reads, inserts and updates rows of gim_empresasclientes (client companies) for a gym, through a
 * data context opened per call and disposed before returning. Every method opens its own context
 * with instanciaOBJCn, so results are materialized (ToList, DataTable or a single entity) while
 * the context is still open. Writes go through SubmitChanges. Insert and updateEmpresaCliente also
 * build a MovementsTables record holding JSON snapshots of the row, and pass it to
 * MovementsBll.Insert only when the session employee has a non-empty IdentificacionUsuario. The
 * batch method mGuardarEmpresasCliente commits each item on its own, so earlier items stay saved
 * if a later one fails.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System;
using System.Data;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Newtonsoft.Json;

/**
 * Controlador que se encarga de generar los procesos relacionados a procEmpresasCliente.aspx.
 */
namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Controlador procEmpresasCliente.aspx
    /// </summary>
    /// @since 1.0
    public class EmpresasClientesBll
    {
        /// <summary>
        /// Gym code used only to choose which data context constructor to call; 0 selects the
        /// parameterless one.
        /// </summary>
        private int _cdgimnasio = 0; 
        /// <summary>
        /// Binds every context this instance opens to the given gym code; passing 0 behaves the
        /// same as the parameterless constructor.
        /// </summary>
        public EmpresasClientesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio; 
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public EmpresasClientesBll()
        {
            _cdgimnasio = 0; 
        }
        /// <summary>
        /// Método privado para retornar instancia de contexto en Linq.
        /// </summary>
        /// <returns>Return instancia del EF.</returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Builds a new context on each call, and the caller must dispose it. For example,
            // _cdgimnasio = 7 gives new AbstractEntityDataContext(7), while 0 gives the default
            // one. The filters in the query methods use their own cdgimnasio arguments, not this
            // field.
            return _cdgimnasio == 0 ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio); 
        }

        /// <summary>
        /// Returns the gym's client companies as an IQueryable. The rows are already loaded into
        /// memory, so later operators run in memory and do not touch the database.
        /// </summary>
        public System.Linq.IQueryable GetEmpresasC(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                var _rg = from empresasclientes in objCn.gim_empresasclientes
                          where empresasclientes.cdgimnasio == cdgimnasio
                          select empresasclientes;
                
                // ToList runs the query before the using block disposes the context. AsQueryable
                // then wraps the in-memory list, so callers never enumerate against a disposed
                // context.
                return _rg.ToList().AsQueryable();
            } 
        }

        /// <summary>
        /// Retorna información de la tabla gim_empresasclientes dependiendo del gimnasio solicitado.
        /// </summary>
        /// <param name="cdgimnasio">Código de gimnasio</param>
        public List<gim_empresasclientes> getEmpresasByGym(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // ToList forces the query to run while objCn is open; an empty list is returned
                // when the gym has no companies.
                var lstEmpresasClientes = objCn.gim_empresasclientes.Where(empresasclientes => empresasclientes.cdgimnasio == cdgimnasio).ToList();
                return lstEmpresasClientes;
            }
        }
        /// <summary>
        /// Retorna información de la tabla gim_empresasclientes dependiendo del gimnasio solicitado en una DataTable.
        /// </summary>
        /// <param name="cdGimnasio">Código de gimnasio</param>
        public DataTable consultarEmpresaClientePorGym(int cdGimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // The query is deferred here. It runs when LINQToDataTable enumerates it, which
                // happens inside the using block.
                var lstEmpresasClientes = from empresasclientes in objCn.gim_empresasclientes where empresasclientes.cdgimnasio == cdGimnasio select empresasclientes;
                DataTable dtResultado = new DataTable();
                FuncionesGenerales QueryToTable = new FuncionesGenerales();
                dtResultado = QueryToTable.LINQToDataTable(lstEmpresasClientes.AsEnumerable());
                // The table is named so that callers that address it by name, for example inside a
                // DataSet, find it as dtEmpresasClientes.
                dtResultado.TableName = "dtEmpresasClientes";
                return dtResultado;
            }
        }

        /// <summary>
        /// Busqueda de empresa por email 
        /// </summary>
        ///  <param name="Email">email</param>
        /// <returns>Returns describing empresa found</returns>
        public gim_empresasclientes getEmpresaByEmail(string Email)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Compares the trimmed email column with the trimmed argument. The only filter is
                // the email, and the first matching row comes back, or null when none matches.
                var obj = objCn.gim_empresasclientes.FirstOrDefault(p => p.emprcli_strEmail.Trim() == Email.Trim());
                return obj; 
            }
        }

        /// <summary>
        /// Busqueda de empresa por nit
        /// </summary>
        ///  <param name="Nit">nit</param>
        /// <returns>Returns describing empresa found</returns>
        public gim_empresasclientes getEmpresaByNit(string Nit, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Matches on the RealNIT column, with both sides trimmed and limited to the given
                // gym; returns null when nothing matches.
                var obj = objCn.gim_empresasclientes.FirstOrDefault(p => p.RealNIT.Trim() == Nit.Trim() && p.cdgimnasio == cdgimnasio);
                return obj;
            }
        }
        public gim_empresasclientes eGetEmpresaByNit(string Nit, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Matches on emprcli_strNit rather than RealNIT, with both sides trimmed and
                // limited to the gym; returns null when nothing matches.
                var obj = objCn.gim_empresasclientes.FirstOrDefault(p => p.emprcli_strNit.Trim() == Nit.Trim() && p.cdgimnasio == cdgimnasio);
                return obj;
            }
        }
        public gim_empresasclientes getEmpresaByPromocionalCode(string Nit, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Treats the code argument as a NIT and matches it against emprcli_strNit within
                // the gym, using the same predicate as eGetEmpresaByNit.
                var obj = objCn.gim_empresasclientes.FirstOrDefault(p => p.emprcli_strNit.Trim() == Nit.Trim() && p.cdgimnasio == cdgimnasio);
                return obj;
            }
        }
        public gim_empresasclientes getEmpresaByNitFact(string Nit, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Uses the same predicate as getEmpresaByNit, matching RealNIT within the gym.
                var obj = objCn.gim_empresasclientes.FirstOrDefault(p => p.RealNIT.Trim() == Nit.Trim() && p.cdgimnasio == cdgimnasio);
                return obj;
            }
        }

        /// <summary>
        /// Returns true only when a row in the gym matches emprcli_strNit (both sides trimmed) and
        /// also has emprcli_bitconvenio set to true. A matching NIT whose convenio flag is false
        /// gives false.
        /// </summary>
        public Boolean getEmpresaConvenioByNitRest(string Nit, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                gim_empresasclientes empresaConv = new gim_empresasclientes(); 
                // The query result replaces the entity created on the line above, so null here
                // means no row matched.
                empresaConv = objCn.gim_empresasclientes.FirstOrDefault(p => p.emprcli_strNit.Trim() == Nit.Trim() && p.cdgimnasio == cdgimnasio && p.emprcli_bitconvenio == true);
                if (empresaConv == null)
                    return false; 
                return true;
            }
        }

        /// <summary>
        /// Consulta de empresas clientes
        /// </summary>
        /// <returns> datatable que contiene  todas las empresas cliente de un gimnasio</returns>
        public System.Data.DataTable getAllEmpresa(int cdgimansio)
        {
            // Loads the gym's rows into a list first, so LINQToDataTable works on materialized
            // entities. No table name is set on the returned DataTable.
            using (var objCn = instanciaOBJCn())
            {
                var lstEmpresaCliente = (from em in objCn.gim_empresasclientes
                          where em.cdgimnasio == cdgimansio
                          select em).ToList();
                FuncionesGenerales funcionesGenerales = new FuncionesGenerales();
                DataTable data = new DataTable();
                data = funcionesGenerales.LINQToDataTable(lstEmpresaCliente);
                return data;

            }
        }

        /// <summary>
        /// Actualiza empresa dependiendo el nit
        /// </summary>
        /// <param name="empresa">empresa a actualizar</param>
        public bool updateEmpresaCliente(gim_empresasclientes empresa)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Finds the stored row by the incoming RealNIT, accepting a match on either the
                // RealNIT or the emprcli_strNit column, within the incoming gym. So a row whose
                // RealNIT is still empty can be found through its old NIT column.
                gim_empresasclientes objEmpresa = objCn.gim_empresasclientes.FirstOrDefault(p => p.cdgimnasio == empresa.cdgimnasio && (p.RealNIT.Trim() == empresa.RealNIT.Trim() || p.emprcli_strNit.Trim() == empresa.RealNIT.Trim()));
                // Throws instead of inserting, so this method only ever updates an existing row.
                if (objEmpresa == null)
                    throw new Exception("No existe la empresa cliente"); 
               
                var myMovement1 = new MovementsBll(objEmpresa.cdgimnasio);
                // An empty login suppresses the audit insert below; the null-conditional operators
                // turn a missing session employee into an empty string.
                string strLogin = myMovement1.GetSessionEmployee()?.IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_empresasclientes> convertEntityToJSON = new ConvertEntityToJSON<gim_empresasclientes>();
                // RegisterBefore is serialized here, before any field is copied, so it records the
                // row as it was stored. Moving this below the assignments would make the before
                // and after snapshots equal.
                var movementTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = strLogin,
                    TableName = "gim_empresasclientes",
                    TableNameShow = "Empresas clientes",
                    TypeMovemnt = "U",
                    cdgimnasio = objEmpresa.cdgimnasio,
                    RegisterBefore = convertEntityToJSON.GetJSONFromEntity(objEmpresa)
                };  

                // Marks the row as changed, with both flags set; mGuardarEmpresasCliente sets the
                // same two fields to false and 0.
                objEmpresa.bool_modificado_replica = true;
                // Every editable column is overwritten from the argument, including null values. A
                // caller that wants a partial update must first fill the entity with the current
                // values.
                objEmpresa.cdgimnasio = empresa.cdgimnasio;
                objEmpresa.emprcli_bitconvenio = empresa.emprcli_bitconvenio; 
                objEmpresa.emprcli_bitcorporativo = empresa.emprcli_bitcorporativo;
                objEmpresa.emprcli_boolFactCxC = empresa.emprcli_boolFactCxC;
                objEmpresa.emprcli_boolFactUltDiaMes = empresa.emprcli_boolFactUltDiaMes;
                objEmpresa.emprcli_intCodCobroAdic = empresa.emprcli_intCodCobroAdic;
                objEmpresa.emprcli_intgrupo = empresa.emprcli_intgrupo;
                objEmpresa.emprcli_intNumDiaFact = empresa.emprcli_intNumDiaFact;
                objEmpresa.emprcli_intnumempleados = empresa.emprcli_intnumempleados;
                objEmpresa.emprcli_intplan = empresa.emprcli_intplan;
                objEmpresa.emprcli_intsubgrupo = empresa.emprcli_intsubgrupo;
                objEmpresa.emprcli_modificado = 1;
                objEmpresa.emprcli_strContacto = empresa.emprcli_strContacto;
                objEmpresa.emprcli_strDireccion = empresa.emprcli_strDireccion;
                objEmpresa.emprcli_strEmail = empresa.emprcli_strEmail;
                objEmpresa.emprcli_strNit = empresa.emprcli_strNit;
                objEmpresa.emprcli_strNombre = empresa.emprcli_strNombre;
                objEmpresa.emprcli_strTelefono = empresa.emprcli_strTelefono;
                objEmpresa.emprcli_bitRegistroBene = empresa.emprcli_bitRegistroBene;
                objEmpresa.bits_replica = empresa.bits_replica;
                objEmpresa.EmailInvoices = empresa.EmailInvoices;
                objEmpresa.TypePersonID = empresa.TypePersonID;
                objEmpresa.TaxSystemID = empresa.TaxSystemID;
                // RealNIT is overwritten last among the identity fields. If it changes, later
                // lookups by the old value through getEmpresaByNit no longer find this row.
                objEmpresa.RealNIT = empresa.RealNIT;
                objEmpresa.VerificationDigit = empresa.VerificationDigit;
                objEmpresa.strResponsabilities = empresa.strResponsabilities;
                objEmpresa.Esquema_de_tributos_fiscales = empresa.Esquema_de_tributos_fiscales;
                objEmpresa.Direccion_exterior = empresa.Direccion_exterior;
                objEmpresa.Direccion_interior = empresa.Direccion_interior;
                objEmpresa.Numero_de_registro_ID_tributario = empresa.Numero_de_registro_ID_tributario;
                objEmpresa.Barrio = empresa.Barrio;
                objEmpresa.Localidad = empresa.Localidad;
                objEmpresa.Ciudad = empresa.Ciudad;
                objEmpresa.Departamento = empresa.Departamento;
                objEmpresa.Pais = empresa.Pais;
                objEmpresa.Condiciones_de_pago = empresa.Condiciones_de_pago;
                objEmpresa.Moneda = empresa.Moneda;

                // The update is committed before the audit record is written, so an update can be
                // committed without any movement record.
                objCn.SubmitChanges();

                // RegisterAfter is taken after SubmitChanges, so it reflects the saved state,
                // including the two flags set above.
                movementTables.RegisterAfter = convertEntityToJSON.GetJSONFromEntity(objEmpresa);
                if (!string.IsNullOrEmpty(strLogin))
                {
                    myMovement1.Insert(movementTables);
                }

            }
            // Returns true on every path that does not throw; a missing company surfaces as an
            // exception, not as false.
            return true;
        }

        /// <summary>
        /// Crear empresa cliente
        /// </summary>
        ///  <params name="empresasCliente">empresa cliente a crear</params>
        /// <returns>true => Insert completo </returns>
        public bool Insert(gim_empresasclientes empresasCliente)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Duplicate check on trimmed RealNIT within the same gym. A second row with the
                // same emprcli_strNit but a different RealNIT is not treated as a duplicate here.
                gim_empresasclientes objNoclub = objCn.gim_empresasclientes.FirstOrDefault(p => p.RealNIT.Trim() == empresasCliente.RealNIT.Trim() && p.cdgimnasio == empresasCliente.cdgimnasio);
                if (objNoclub != null)
                    throw new Exception("No se puede insertar la empresa " + objNoclub.emprcli_strNit + " - gimnasio " + objNoclub.cdgimnasio + " porque ya existe.");


                objCn.gim_empresasclientes.InsertOnSubmit(empresasCliente);
                // The row is committed before the audit data is built, so a failure while building
                // or writing the movement leaves the insert in place.
                objCn.SubmitChanges();

                var myMovement1 = new MovementsBll(empresasCliente.cdgimnasio);
                string strLogin = myMovement1.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_empresasclientes> convertEntityToJSON = new ConvertEntityToJSON<gim_empresasclientes>();
                // TypeMovemnt "I" with an empty RegisterBefore marks a creation. RegisterAfter is
                // the inserted entity after SubmitChanges, so any values filled in by the database
                // on submit are included.
                var movementTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = strLogin,
                    TableName = "gim_empresasclientes",
                    TableNameShow = "Empresas clientes",
                    TypeMovemnt = "I",
                    cdgimnasio = empresasCliente.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = convertEntityToJSON.GetJSONFromEntity(empresasCliente)
                };

                if (!string.IsNullOrEmpty(strLogin))
                {
                    myMovement1.Insert(movementTables);
                }
            }
            return true;
        }

        /// <summary>
        /// guarda y actualiza un listado de empresa cliente 
        /// </summary>
        /// <param name="listaEmpresasCliente">listado de empresa a guardar</param>
        /// <returns>lista de respuesta en string</returns>
        public List<string> mGuardarEmpresasCliente(List<gim_empresasclientes> listaEmpresasCliente)
        {
            // Upserts each item by matching emprcli_strNit and cdgimnasio exactly, without
            // trimming, and returns the NITs processed in order.
            using (var objCn = instanciaOBJCn())
            {
                List<string> listEmpresaGuardada = new List<string>();

                try
                {
                    foreach (gim_empresasclientes item in listaEmpresasCliente)
                    {
                        gim_empresasclientes objEmpresaCliente = new gim_empresasclientes();
                        // The lookup is exact, unlike the trimmed comparisons used elsewhere, so
                        // "900 " and "900" count as different companies here.
                        objEmpresaCliente = objCn.gim_empresasclientes.Where(p => p.emprcli_strNit == item.emprcli_strNit && p.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (objEmpresaCliente != null)
                        {
                            // Only seven business fields are copied on update; address, tax,
                            // billing and RealNIT columns of the stored row are left as they were.
                            objEmpresaCliente.emprcli_strEmail = item.emprcli_strEmail;
                            objEmpresaCliente.emprcli_strNombre = item.emprcli_strNombre;
                            objEmpresaCliente.emprcli_intsubgrupo = item.emprcli_intsubgrupo;
                            objEmpresaCliente.emprcli_intplan = item.emprcli_intplan;
                            objEmpresaCliente.emprcli_bitconvenio = item.emprcli_bitconvenio;
                            objEmpresaCliente.emprcli_bitcorporativo = item.emprcli_bitcorporativo;
                            objEmpresaCliente.emprcli_intnumempleados = item.emprcli_intnumempleados;
                            objEmpresaCliente.emprcli_modificado = 0;
                            objEmpresaCliente.bool_modificado_replica = false;
                            // Committing inside the loop makes each item its own save; the items
                            // before a failure stay in the database.
                            objCn.SubmitChanges();
                            
                        }
                        else 
                        {
                            // When no row matches, the passed entity itself is attached and
                            // inserted, with every field as the caller set it.
                            objCn.gim_empresasclientes.InsertOnSubmit(item);
                            objCn.SubmitChanges();
                        }
                        // The NIT is added only after its SubmitChanges succeeds, so the list
                        // names exactly the items committed.
                        listEmpresaGuardada.Add(item.emprcli_strNit);
                    }

                    return listEmpresaGuardada;

                }
                catch (Exception)
                {
                    // Any exception ends the loop and returns the items saved so far. For example,
                    // with three items and a failure on the second, the result holds only the
                    // first NIT and no error reaches the caller.
                    return listEmpresaGuardada;  
                }
            }
        }
        /// <summary>
        /// Retorna el combobox content "value" and "description" with the collection gim_empresasclientes
        /// </summary>
        /// <param name="cdgimnasio">Número del cdgimnasio</param>
        /// <returns>List string</returns>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            // Builds dropdown pairs for the gym, with the company name as Description and its NIT
            // as Value.
            using (var objCn = instanciaOBJCn())
            {
                return (from empresasclientes in objCn.gim_empresasclientes
                        where empresasclientes.cdgimnasio == cdgimnasio
                        select new DropDownInfoEntityString
                        {
                            // Value falls back to emprcli_strNit when RealNIT is null. Distinct
                            // then drops repeated name/value pairs, so two rows named "Acme" with
                            // RealNIT null and strNit "900" give one entry.
                            Description = empresasclientes.emprcli_strNombre,
                            Value = empresasclientes.RealNIT == null
                                ? empresasclientes.emprcli_strNit
                                : empresasclientes.RealNIT
                            
                        }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Retorna el combobox content "value" and "description" with the collection gim_empresasclientes
        /// </summary>
        /// <param name="cdgimnasio">Número del cdgimnasio</param>
        /// <returns>List string</returns>
        public List<DropDownInfoEntityString> GetDropDownListInfoFact(int cdgimnasio)
        {
            // Same as GetDropDownListInfo, except that Value is always RealNIT, so companies
            // without one appear with a null Value.
            using (var objCn = instanciaOBJCn())
            {
                return (from empresasclientes in objCn.gim_empresasclientes
                        where empresasclientes.cdgimnasio == cdgimnasio
                        select new DropDownInfoEntityString
                        {
                            Description = empresasclientes.emprcli_strNombre,
                            Value = empresasclientes.RealNIT
                        }).Distinct().ToList();
            }
        }
    }
}
