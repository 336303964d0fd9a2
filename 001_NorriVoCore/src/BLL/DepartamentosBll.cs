/*
 * Reads and writes department rows in gim_departamentos, always filtered by the gym code
 * cdgimnasio, through short-lived data contexts that are disposed before each method returns.
 * Every query builds its context through instanciaOBJCn, so the gym code given to the constructor
 * decides which context constructor is used, while the cdgimnasio arguments decide which rows are
 * returned. Insert and Update save the row first and then record an audit movement through
 * MovementsBll, holding the entity's JSON before and after the change. mGuardarDepartamentos
 * upserts a batch row by row and reports the codes it handled.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace NorriVo.Core.BLL
{
    public class DepartamentosBll
    {
        /// <summary>
        /// Zero means no gym was given and selects the parameterless data context; any other value
        /// selects the gym-specific overload.
        /// </summary>
        private int _cdgimnasio = 0;
        public DepartamentosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public DepartamentosBll()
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
        /// DataBind replaces the list's items, so the "SELECCIONE" placeholder is inserted after
        /// binding to keep it at index 0.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = this.listaDepartamentos(cdgimnasio);
            ddl.DataValueField = "dep_codigo";
            ddl.DataTextField = "dep_nombre";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        public gim_departamentos getDepartamento(int IdDepartamento, int cdgimnasio)
        {
            using (var _db = instanciaOBJCn())
            {
                return _db.gim_departamentos.FirstOrDefault(p => p.dep_codigo == IdDepartamento && p.cdgimnasio == cdgimnasio);
            }
        }

        public List<gim_departamentos> getDepartamentoPaisList(int idPais, int cdgimnasio)
        {
            using (var _db = instanciaOBJCn())
            {
                List<gim_departamentos> result = _db.gim_departamentos.Where(dep => dep.cdgimnasio == cdgimnasio && dep.dep_pais == idPais).OrderBy(dep => dep.dep_nombre).ToList();
                return result;
            }
        }

        /// <summary>
        /// Without an ordering, which of a country's several departments comes back is not defined
        /// by this query.
        /// </summary>
        public gim_departamentos getDepartamentoPais(int idPais, int cdgimnasio)
        {
            using (var _db = instanciaOBJCn())
            {
                return _db.gim_departamentos.FirstOrDefault(p => p.dep_pais == idPais && p.cdgimnasio == cdgimnasio);
            }
        }

        public gim_departamentos getDepartamentoBySucursal(int idSucursal, int cdgimnasio)
        {
            using (var _db = instanciaOBJCn())
            {
                // suc_Departamento is compared as a nullable int, so dep_codigo is cast to int?
                // for the join; branches with a null department match nothing, and the method then
                // returns null.
                gim_departamentos result = (from d in _db.gim_departamentos
                                            join s in _db.gim_sucursales on (int?)d.dep_codigo equals s.suc_Departamento
                                            where d.cdgimnasio == cdgimnasio && s.cdgimnasio == cdgimnasio && s.suc_intpkIdentificacion == idSucursal
                                            select d).FirstOrDefault();
                return result;
            }
        }
        public List<gim_departamentos> listaDepartamentos(int cdgimansio)
        {
            using (var _db = instanciaOBJCn())
            {
                List<gim_departamentos> result = _db.gim_departamentos.Where(dep => dep.cdgimnasio == cdgimansio).ToList();
                return result;
            }
        }

        public List<gim_departamentos> listaDepartamentos(int gymId, int codDptoPais)
        {
            using (var _db = instanciaOBJCn())
            {
                List<gim_departamentos> result = _db.gim_departamentos.Where(dep => dep.cdgimnasio == gymId && dep.dep_pais == codDptoPais).ToList();
                return result;
            }
        }

        /// <summary>
        /// Makes the next code as the gym's highest dep_codigo plus one, for example codes 3 and 7
        /// give 8, and 1 when the gym has no departments; the read goes through listaDepartamentos
        /// and its own context.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_departamentos> lstDep = new List<gim_departamentos>();
            lstDep = listaDepartamentos(cdgimnasio);

            int maxId = 1;
            if (lstDep != null && lstDep.Count > 0)
                maxId = lstDep.Max(p => p.dep_codigo) + 1;

            return maxId;
        }

        public List<eGenericEntity> getListDepartment(int cdgimnasio)
        {
            using (var _db = instanciaOBJCn())
            {
                var resutl = _db.gim_departamentos
                                .Where(dep => dep.cdgimnasio == cdgimnasio)
                                .Select(dep => new eGenericEntity
                                {
                                    id = dep.dep_codigo,
                                    value = dep.dep_nombre
                                }).ToList();
                return resutl;
            }
        }

        /// <summary>
        /// The rows are loaded into memory first and then copied into a DataTable by
        /// FuncionesGenerales.LINQToDataTable.
        /// </summary>
        public DataTable getAllDepartamentoByGym(int cdgimansio)
        {
            using (var _db = instanciaOBJCn())
            {
                List<gim_departamentos> dep_list = _db.gim_departamentos.Where(dep => dep.cdgimnasio == cdgimansio).ToList();

                FuncionesGenerales fg = new FuncionesGenerales();
                DataTable dt = new DataTable();
                dt = fg.LINQToDataTable(dep_list);

                return dt;
            }
        }
        public void Insert(gim_departamentos departamento)
        {
            using (var db = instanciaOBJCn())
            {
                // The code is assigned before InsertOnSubmit, so any dep_codigo the caller set is
                // replaced.
                departamento.dep_codigo = getIdConsecutivo(departamento.cdgimnasio);
                db.gim_departamentos.InsertOnSubmit(departamento);
                db.SubmitChanges();

                var objMovement = new MovementsBll(departamento.cdgimnasio);
                var session = objMovement.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                // The audit JSON is built after SubmitChanges, so RegisterAfter holds the saved
                // row, including the code assigned above.
                var objMove = new ConvertEntityToJSON<gim_departamentos>();

                var move = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = session,
                    TableName = "gim_departamentos",
                    TableNameShow = "Departamentos",
                    TypeMovemnt = "I",
                    cdgimnasio = departamento.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = objMove.GetJSONFromEntity(departamento)
                };

                // Without a logged-in employee identification, no movement is written, but the
                // department insert has already been saved.
                if (!String.IsNullOrEmpty(session))
                {
                    objMovement.Insert(move);
                }
            }
        }
        public void Update(gim_departamentos departamento)
        {
            using (var db = instanciaOBJCn())
            {
                gim_departamentos tmpDepartamento = new gim_departamentos();
                // The row is matched by both code and gym; a missing row throws before anything is
                // saved or logged.
                tmpDepartamento = db.gim_departamentos.FirstOrDefault(p => p.dep_codigo == departamento.dep_codigo && p.cdgimnasio == departamento.cdgimnasio);

                if (tmpDepartamento == null)
                    throw new Exception("No se encontró el departamento a modificar.");

                var objMovement = new MovementsBll(departamento.cdgimnasio);
                var session = objMovement.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                var objMove = new ConvertEntityToJSON<gim_departamentos>();

                var move = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = session,
                    TableName = "gim_departamentos",
                    TableNameShow = "Departamentos",
                    TypeMovemnt = "U",
                    cdgimnasio = departamento.cdgimnasio,
                    RegisterBefore = objMove.GetJSONFromEntity(tmpDepartamento)
                };

                // Only these five fields are copied from the argument; every other column of the
                // stored row is kept.
                tmpDepartamento.bool_modificado_replica = departamento.bool_modificado_replica;
                tmpDepartamento.dep_modificado = departamento.dep_modificado;
                tmpDepartamento.dep_nombre = departamento.dep_nombre;
                tmpDepartamento.codigo_string = departamento.codigo_string;
                tmpDepartamento.bits_replica = departamento.bits_replica;

                db.SubmitChanges();

                move.RegisterAfter = objMove.GetJSONFromEntity(tmpDepartamento);

                if (!String.IsNullOrEmpty(session))
                {
                    objMovement.Insert(move);
                }
            }
        }
        /// <summary>
        /// Upserts each department by code and gym, saving each one with its own SubmitChanges
        /// call, and returns the code of every item that was handled, whether updated or inserted.
        /// </summary>
        public List<int> mGuardarDepartamentos(List<gim_departamentos> listaDepartamentos)
        {
            using (var db = instanciaOBJCn())
            {
                List<int> listaIdsNoIncluidos = new List<int>();
                try
                {
                    List<gim_departamentos> listaDepa = new List<gim_departamentos>();

                    foreach (gim_departamentos item in listaDepartamentos)
                    {
                        gim_departamentos doc = db.gim_departamentos.Where(departamentos => departamentos.dep_codigo == item.dep_codigo && departamentos.cdgimnasio == item.cdgimnasio).FirstOrDefault();

                        // An existing row gets the new name, and its dep_modificado and
                        // bool_modificado_replica values are reset to 0 and false.
                        if (doc != null)//ACTUALIZA
                        {
                            doc.dep_nombre = item.dep_nombre;
                            doc.dep_modificado = 0;
                            doc.bool_modificado_replica = false;
                            
                            db.SubmitChanges();

                            listaIdsNoIncluidos.Add(item.dep_codigo);
                        }
                        else //INSERTA
                        {
                            // New items are inserted with the dep_codigo they arrive with, not one
                            // from getIdConsecutivo.
                            listaDepa.Add(item);

                            db.gim_departamentos.InsertAllOnSubmit(listaDepa);
                            db.SubmitChanges();
                            // Clearing the list after each submit stops the next InsertAllOnSubmit
                            // from queuing the same item again.
                            listaDepa.Clear();
                            listaIdsNoIncluidos.Add(item.dep_codigo);
                        }
                    }
                    return listaIdsNoIncluidos;
                }
                catch (Exception)
                {
                    // If any item fails, the exception is swallowed and the codes handled up to
                    // that point are returned; items saved before the failure stay saved.
                    return listaIdsNoIncluidos;
                }
            }
        }
    }
}
