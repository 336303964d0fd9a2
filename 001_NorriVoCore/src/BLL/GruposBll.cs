/*
 * Reads and writes group records in the gim_grupos table, and every query is filtered by a gym
 * code (cdgimnasio). Each public method opens its own data context through instanciaOBJCn, which
 * depends on the code given to the constructor, so the constructor's gym and a method's cdgimnasio
 * argument are separate values. Insert takes the next code from the existing rows before saving.
 * Insert and Update both record an audit movement through MovementsBll, holding JSON of the row,
 * but only when the session employee identification is non-empty. mGuardarGrupos is a bulk upsert
 * that keeps the incoming codes.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class GruposBll
    {
        /// <summary>
        /// Zero means no gym was given, so instanciaOBJCn uses the parameterless context
        /// constructor.
        /// </summary>
        private Int32 _cdgimnasio = 0;

        public GruposBll(Int32 cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public GruposBll() { _cdgimnasio = 0; }

        /// <summary>
        /// Builds a fresh context on each call, and each caller disposes it with using, so no
        /// context is shared between methods.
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

        public List<gim_grupos> ListaGruposByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_grupos.Where(grupos => grupos.cdgimnasio == cdgimnasio).OrderBy(grupos => grupos.gim_descripcion_grupo).ToList();
            }
        }

        public gim_grupos GetGrupo(double Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_grupos.FirstOrDefault(p => p.gim_codigo_grupo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Returns one more than the highest code among this gym's groups, or 1 when it has none.
        /// For example, codes 1, 2 and 5 give 6. It reads the rows through ListaGruposByGym, which
        /// opens a second context separate from the caller's.
        /// </summary>
        private double getIdConsecutivo(int cdgimnasio)
        {
            var listaGrupos = new List<gim_grupos>();
            listaGrupos = ListaGruposByGym(cdgimnasio);

            double idConsecutivo = 1;
            if (listaGrupos != null && listaGrupos.Count > 0)
                idConsecutivo = listaGrupos.Max(p => p.gim_codigo_grupo) + 1;

            return idConsecutivo;
        }

        /// <summary>
        /// Builds an untyped DataTable with only code and description, ordered by description.
        /// Columns added by name default to string, so a code of 4 is stored as the text of that
        /// double.
        /// </summary>
        public DataTable getAllGroupByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                var query = data.gim_grupos.Where(grupos => grupos.cdgimnasio == cdgimnasio).OrderBy(grupos => grupos.gim_descripcion_grupo);

                var q1 = query.Select(grupos => new { grupos.gim_codigo_grupo, grupos.gim_descripcion_grupo }).ToList();

                DataTable d = new DataTable();
                d.Clear();
                d.Columns.Add("gim_codigo_grupo");
                d.Columns.Add("gim_descripcion_grupo");

                foreach (var o in q1)
                {
                    var r = d.NewRow();
                    r["gim_codigo_grupo"] = o.gim_codigo_grupo;
                    r["gim_descripcion_grupo"] = o.gim_descripcion_grupo;

                    d.Rows.Add(r);
                }


                return d;
            }
        }

        /// <summary>
        /// Upserts each group by matching code and gym. A match gets its description overwritten
        /// and its modified and replica flags reset. A non-match is inserted with its own code,
        /// which is kept rather than generated. Each item is submitted on its own, so earlier items
        /// stay saved if a later one fails.
        /// </summary>
        public List<double> mGuardarGrupos(List<gim_grupos> listaGrupos)
        {

            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                List<double> listaGruposGuardados = new List<double>();

                try
                {
                    var lst = new List<gim_grupos>();
                    foreach (var item in listaGrupos)
                    {
                        var b = data.gim_grupos.FirstOrDefault(formaPago => formaPago.gim_codigo_grupo == item.gim_codigo_grupo && formaPago.cdgimnasio == item.cdgimnasio);
                        if (b != null)
                        {
                            b.gim_descripcion_grupo = item.gim_descripcion_grupo;
                            b.gim_modificado = 0;
                            b.bool_modificado_replica = false;
                            data.SubmitChanges();
                            listaGruposGuardados.Add(item.gim_codigo_grupo);

                        }
                        else
                        {
                            // Wraps the single item in a list for InsertAllOnSubmit. The list is
                            // cleared after the submit so the next new item is not queued again.
                            lst.Add(item);
                            data.gim_grupos.InsertAllOnSubmit(lst);
                            data.SubmitChanges();
                            lst.Clear();
                            listaGruposGuardados.Add(item.gim_codigo_grupo);
                        }

                    }

                    return listaGruposGuardados;
                }
                catch (Exception)
                {

                    // On any exception, returns the codes saved before the failure. The failing
                    // item is left out because its code is added only after its SubmitChanges
                    // succeeds.
                    return listaGruposGuardados;
                }


            }
            
        }

        public void Insert(gim_grupos grupos)
        {
            using (var data = instanciaOBJCn())
            {
                // Overwrites any incoming code with the next consecutive one. This runs before
                // InsertOnSubmit, so the saved row and the audit JSON carry the generated code.
                grupos.gim_codigo_grupo = getIdConsecutivo(grupos.cdgimnasio);
                data.gim_grupos.InsertOnSubmit(grupos);
                data.SubmitChanges();
                var movementBll = new MovementsBll(grupos.cdgimnasio);
                // A null identification becomes empty, which later skips the audit insert.
                var employee = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertToJson = new Helpers.ConvertEntityToJSON<gim_grupos>();

                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = employee,
                    TableName = "gim_grupos",
                    TableNameShow = "Grupos",
                    TypeMovemnt = "I",
                    cdgimnasio = grupos.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = convertToJson.GetJSONFromEntity(grupos)
                };

                if (!string.IsNullOrEmpty(employee))
                {
                    movementBll.Insert(mov);
                }
            }
        }

        public void Update(gim_grupos grupos)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                // The new instance is discarded at once; b ends up as the tracked row or null.
                gim_grupos b = new gim_grupos();
                b = data.gim_grupos.FirstOrDefault(p => p.gim_codigo_grupo == grupos.gim_codigo_grupo && p.cdgimnasio == grupos.cdgimnasio);

                if (b == null)
                    throw new Exception("No se encontró el tipo de identificación a modificar.");

                var movementBll = new MovementsBll(grupos.cdgimnasio);
                var employee = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty; ;
                var convertToJson = new Helpers.ConvertEntityToJSON<gim_grupos>();
                // The movement is built before the fields are copied so that RegisterBefore
                // captures the stored row as it was before the update.
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = employee,
                    TableName = "gim_grupos",
                    TableNameShow = "Grupos",
                    TypeMovemnt = "U",
                    cdgimnasio = grupos.cdgimnasio,
                    RegisterBefore = convertToJson.GetJSONFromEntity(b),
                };

                b.bool_modificado_replica = grupos.bool_modificado_replica;
                b.gim_modificado = grupos.gim_modificado;
                b.cdgimnasio = grupos.cdgimnasio;
                b.gim_descripcion_grupo = grupos.gim_descripcion_grupo;
                b.gim_descuento_grupo = grupos.gim_descuento_grupo;
                b.bits_replica = grupos.bits_replica;
                data.SubmitChanges();
                // Serialized after SubmitChanges, so RegisterAfter reflects what was saved.
                mov.RegisterAfter = convertToJson.GetJSONFromEntity(b); 
                if (!string.IsNullOrEmpty(employee))
                {
                    movementBll.Insert(mov);
                }
                
            }
        }

        /// <summary>
        /// Projects to description/value pairs for a dropdown. Convert.ToInt32 rounds the double
        /// code, so 3.0 becomes "3". Distinct drops duplicate pairs.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext data = instanciaOBJCn())
            {
                return data.gim_grupos
                    .Where(grupos => grupos.cdgimnasio == cdgimnasio)
                    .OrderBy(grupos => grupos.gim_descripcion_grupo)
                    .Select(grupos => new DropDownInfoEntityString
                    {
                        Description = grupos.gim_descripcion_grupo,
                        Value = Convert.ToInt32(grupos.gim_codigo_grupo).ToString()
                    })
                    .Distinct()
                    .ToList();
            }
        }

    }
}
