/*
 * Reads and writes hobby records in the gim_hobbies table, and every query is filtered by a gym
 * code (cdgimnasio). Each public method opens its own data context from instanciaOBJCn, which uses
 * the constructor's gym code, while the filters use each method's own argument. Insert assigns the
 * next integer code from the existing rows, and Insert and Update log an audit movement with JSON
 * snapshots through MovementsBll when a session employee identification is present.
 * mGuardarHobbies upserts a batch and keeps the incoming codes, and the read methods return the
 * same ordered rows as entities, a DataTable, generic id/value pairs or dropdown items.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class HobbiesBll
    {
        /// <summary>
        /// Zero selects the parameterless context constructor in instanciaOBJCn.
        /// </summary>
        private Int32 _cdgimnasio = 0;

        public HobbiesBll(Int32 cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public HobbiesBll() { _cdgimnasio = 0; }

        /// <summary>
        /// Each call creates a new context, which the calling method disposes.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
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
        /// Returns null when no hobby matches both the code and the gym.
        /// </summary>
        public gim_hobbies getHobbie(Int32 Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_hobbies.FirstOrDefault(p => p.hob_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        public List<gim_hobbies> ListaHobiesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_hobbies.Where(hobbies => hobbies.cdgimnasio == cdgimnasio).OrderBy(hobbies => hobbies.hob_nombre).ToList();
            }
        }

        /// <summary>
        /// Takes the highest hob_codigo for the gym plus one, or 1 for an empty list. For example,
        /// codes 2 and 7 give 8. The lookup runs in its own context through ListaHobiesByGym.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var listaHobies = new List<gim_hobbies>();
            listaHobies = ListaHobiesByGym(cdgimnasio);
            int idConsecutivo = 1;
            if (listaHobies != null && listaHobies.Count > 0)
                idConsecutivo = listaHobies.Max(p => p.hob_codigo) + 1;

            return idConsecutivo;
        }

        /// <summary>
        /// Maps each hobby to a generic entity with the code as id and the name as value, ordered
        /// by name.
        /// </summary>
        public List<eGenericEntity> getHobbies(int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_hobbies
                        .Where(hb => hb.cdgimnasio == cdgimnasio)
                        .OrderBy(hb => hb.hob_nombre)
                        .Select(hb => new eGenericEntity { id = hb.hob_codigo, value = hb.hob_nombre })
                        .ToList();

            }

        }

        /// <summary>
        /// Loads the full entities and hands them to FuncionesGenerales.LINQToDataTable, so the
        /// table's columns follow that helper's conversion of gim_hobbies.
        /// </summary>
        public System.Data.DataTable getAllHobbiesByGym(int cdgimnasio)
        {

            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                var query = data.gim_hobbies.Where(hobbies => hobbies.cdgimnasio == cdgimnasio).OrderBy(hobbies => hobbies.hob_nombre);

                var q1 = query.ToList();

                var _support = new FuncionesGenerales();
                System.Data.DataTable datasource = new System.Data.DataTable();
                datasource = _support.LINQToDataTable(q1);
                return datasource;
            }
        }

        public void Insert(gim_hobbies hobbie)
        {
            using (var data = instanciaOBJCn())
            {
                // Replaces any incoming code before the insert, so the row and the RegisterAfter
                // JSON both use the generated code.
                hobbie.hob_codigo = getIdConsecutivo(hobbie.cdgimnasio);
                data.gim_hobbies.InsertOnSubmit(hobbie);
                data.SubmitChanges();
                var movementBll = new MovementsBll(hobbie.cdgimnasio);
                var employee = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertToJson = new Helpers.ConvertEntityToJSON<gim_hobbies>();

                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = employee,
                    TableName = "gim_hobbies",
                    TableNameShow = "Hobbies",
                    TypeMovemnt = "I",
                    cdgimnasio = hobbie.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = convertToJson.GetJSONFromEntity(hobbie)
                };

                // The movement is written only when an employee identification was found.
                // Otherwise the hobby is still inserted but has no audit record.
                if (!string.IsNullOrEmpty(employee))
                {
                    movementBll.Insert(mov);
                }

            }
        }

        public void Update(gim_hobbies hobbie)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                // This instance is immediately replaced by the query result.
                gim_hobbies b = new gim_hobbies();
                b = data.gim_hobbies.FirstOrDefault(p => p.hob_codigo == hobbie.hob_codigo && p.cdgimnasio == hobbie.cdgimnasio);

                if (b == null)
                    throw new Exception("No se encontró el hobbie a modificar.");

                var movementBll = new MovementsBll(hobbie.cdgimnasio);
                var employee = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertToJson = new Helpers.ConvertEntityToJSON<gim_hobbies>();

                // Built before the fields change, so that RegisterBefore holds the stored row.
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = employee,
                    TableName = "gim_hobbies",
                    TableNameShow = "Hobbies",
                    TypeMovemnt = "U",
                    cdgimnasio = hobbie.cdgimnasio,
                    RegisterBefore = convertToJson.GetJSONFromEntity(b),
                };

                // Only the replica flag, the modified value and the name are copied. The code and
                // gym stay as they were because they identified the row.
                b.bool_modificado_replica = hobbie.bool_modificado_replica;
                b.hob_modificado = hobbie.hob_modificado;
                b.hob_nombre = hobbie.hob_nombre;

                data.SubmitChanges();
                // Taken after SubmitChanges, so the snapshot matches the saved state.
                mov.RegisterAfter = convertToJson.GetJSONFromEntity(b);
                if (!string.IsNullOrEmpty(employee))
                {
                    movementBll.Insert(mov);
                }

            }
        }

        /// <summary>
        /// For each hobby, updates the name and resets both modified flags when the code and gym
        /// match, and otherwise inserts the item with its own code. Every item is submitted
        /// separately. For example, input codes 3 (existing) and 9 (new) return [3, 9].
        /// </summary>
        public List<int> mGuardarHobbies(List<gim_hobbies> listaHobbies)
        {

            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                List<int> listaHobbiesGuardados = new List<int>();

                try
                {
                    var lst = new List<gim_hobbies>();
                    foreach (var item in listaHobbies)
                    {
                        var b = data.gim_hobbies.FirstOrDefault(formaPago => formaPago.hob_codigo == item.hob_codigo && formaPago.cdgimnasio == item.cdgimnasio);
                        if (b != null)
                        {
                            b.hob_nombre = item.hob_nombre;
                            b.hob_modificado = 0;
                            b.bool_modificado_replica = false;
                            data.SubmitChanges();
                            listaHobbiesGuardados.Add(item.hob_codigo);

                        }
                        else
                        {
                            // A one-item list feeds InsertAllOnSubmit and is cleared afterward, so
                            // no item is queued twice.
                            lst.Add(item);
                            data.gim_hobbies.InsertAllOnSubmit(lst);
                            data.SubmitChanges();
                            lst.Clear();
                            listaHobbiesGuardados.Add(item.hob_codigo);
                        }

                    }

                    return listaHobbiesGuardados;
                }
                catch (Exception)
                {

                    // Any exception ends the loop and returns only the codes whose submit had
                    // already succeeded.
                    return listaHobbiesGuardados;
                }


            }

        }

        /// <summary>
        /// Produces ordered name/code pairs for a dropdown, with the integer code turned into text
        /// and duplicate pairs removed by Distinct.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_hobbies
                    .Where(hobbies => hobbies.cdgimnasio == cdgimnasio)
                    .OrderBy(hobbies => hobbies.hob_nombre)
                    .Select(hobbies => new DropDownInfoEntityString
                    {
                        Description = hobbies.hob_nombre,
                        Value = hobbies.hob_codigo.ToString()
                    })
                    .Distinct()
                    .ToList();
            }
        }
    }


}
