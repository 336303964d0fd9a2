/*
 * Reads and writes family-group membership rows of a gym through LINQ to SQL, each public method
 * opening and disposing its own AbstractEntityDataContext. A row links a client identification to
 * a group id within a gym. Reads keep only rows whose gim_gf_estado is true and return one row, a
 * list, or a DataTable joined with client names. Insert numbers new rows with getFollowingId on
 * the same context it inserts with. Update edits the active row found by intId, and DeleteList
 * removes a group by reading its active rows and then issuing one SQL delete per row through
 * Delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Data.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class GrupoFamiliarDetalleBll
    {
        /// <summary>
        /// Returns the active row of the gym with this intId, or null when none matches; matches
        /// are loaded into memory and the one with the lowest gim_gf_IDgrupo is taken.
        /// </summary>
        public gim_grupoFamiliar GetFamilyGroupDetail(int id, int cdgimnasio)
        {

            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return (from grupo in context.gim_grupoFamiliar.Where(grupo => grupo.cdgimnasio == cdgimnasio
                                                                               && grupo.intId == id
                                                                               && grupo.gim_gf_estado == true)
                        orderby grupo.gim_gf_IDgrupo
                        select grupo).ToList().FirstOrDefault();
            }
        }

        /// <summary>
        /// Same lookup keyed on the client identification instead of intId; when the client sits in
        /// several active groups the lowest group id wins, e.g. rows in groups 7 and 3 give the row
        /// of group 3.
        /// </summary>
        public gim_grupoFamiliar GetFamilyGroupDetailByIdentification(string id, int cdgimnasio)
        {

            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return (from grupo in context.gim_grupoFamiliar.Where(grupo => grupo.cdgimnasio == cdgimnasio
                                                                               && grupo.gim_gf_IDCliente == id
                                                                               && grupo.gim_gf_estado == true)
                        orderby grupo.gim_gf_IDgrupo
                        select grupo).ToList().FirstOrDefault();
            }
        }

        /// <summary>
        /// Lists every active row of one group, sorted in the database; ToList builds the list
        /// before the context is disposed, and an empty list, not null, comes back when the group
        /// has no active rows.
        /// </summary>
        public List<gim_grupoFamiliar> GetListFamilyGroupDetail(int idMaestro, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return (from grupo in context.gim_grupoFamiliar.Where(grupo => grupo.cdgimnasio == cdgimnasio
                                                                               && grupo.gim_gf_IDgrupo == idMaestro
                                                                               && grupo.gim_gf_estado == true)
                        orderby grupo.gim_gf_IDgrupo
                        select grupo).ToList();
            }
        }

        /// <summary>
        /// Builds the member table of the group the given client belongs to, with two queries on
        /// one context: first the client's group id, then all active rows of that group joined with
        /// their client names.
        /// </summary>
        public DataTable GetListFamilyGroupDetailByIdentification(string id, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // When the client has no active row, FirstOrDefault leaves 0, so the second query
                // looks for group 0 of the gym.
                int idMaestro = 0;
                idMaestro = (from grupo in context.gim_grupoFamiliar.Where(grupo => grupo.cdgimnasio == cdgimnasio
                                                                                  && grupo.gim_gf_IDCliente == id
                                                                                  && grupo.gim_gf_estado == true)
                             select grupo.gim_gf_IDgrupo).FirstOrDefault();

                // Matches gim_gf_IDCliente as text against cli_identifi and also filters clients
                // to the same gym, so a client of another gym with the same identification adds no
                // row; ToList runs the join while the context is still open.
                var query = (from grupo in context.gim_grupoFamiliar
                             join cliente in context.gim_clientes on grupo.gim_gf_IDCliente.ToString() equals cliente.cli_identifi
                             where grupo.cdgimnasio == cdgimnasio
                             && grupo.gim_gf_IDgrupo == idMaestro
                             && grupo.gim_gf_estado == true
                             && cliente.cdgimnasio == cdgimnasio
                             select new
                             {
                                 gim_gf_IDgrupo = grupo.gim_gf_IDgrupo,
                                 gim_gf_fechamodificado = grupo.gim_gf_fechamodificado,
                                 cli_identifi = cliente.cli_identifi,
                                 cli_nombres = cliente.cli_nombres,
                                 cli_primer_apellido = cliente.cli_primer_apellido,
                                 cli_segundo_apellido = cliente.cli_segundo_apellido
                             }).ToList();

                var dt = new DataTable();
                FuncionesGenerales funciones = new FuncionesGenerales();
                // The anonymous rows go to LINQToDataTable, and the table it returns is named
                // DetalleGrupo.
                dt = funciones.LINQToDataTable(query);
                dt.TableName = "DetalleGrupo";
                return dt;
            }
        }

        /// <summary>
        /// Sets intId on the caller's object before inserting it, so after the call grupo.intId
        /// holds the id that was written.
        /// </summary>
        public void Insert(gim_grupoFamiliar grupo)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                grupo.intId = getFollowingId(dataContext);
                dataContext.gim_grupoFamiliar.InsertOnSubmit(grupo);
                dataContext.SubmitChanges();
            }
        }

        /// <summary>
        /// Only clients with an active row in the group are visited, and each goes through Delete
        /// with its own context, so rows are removed one statement at a time with no shared
        /// transaction.
        /// </summary>
        public void DeleteList(int idMaestro, int cdgimnasio)
        {
            List<gim_grupoFamiliar> listaGrupo = new List<gim_grupoFamiliar>();
            listaGrupo = GetListFamilyGroupDetail(idMaestro, cdgimnasio);
            foreach (gim_grupoFamiliar item in listaGrupo)
            {
                Delete(item);
            }
        }

        /// <summary>
        /// Deletes by client identification, gym and group with a raw command, not by intId, so
        /// every row sharing those three values goes whatever its gim_gf_estado; ExecuteCommand
        /// turns the {0} to {2} placeholders into command parameters.
        /// </summary>
        public void Delete(gim_grupoFamiliar grupo)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                string setencia;
                setencia = "delete from gim_grupoFamiliar where gim_gf_IDCliente = {0} and cdgimnasio = {1} and gim_gf_IDgrupo = {2}";
                dataContext.ExecuteCommand(setencia, grupo.gim_gf_IDCliente, grupo.cdgimnasio, grupo.gim_gf_IDgrupo);
            }
        }

        /// <summary>
        /// Loads the active row with the same gym and intId into this context, copies the caller's
        /// fields onto it and submits; change tracking produces the UPDATE. A row that is already
        /// inactive is not found and raises the exception.
        /// </summary>
        public void Update(gim_grupoFamiliar grupo)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                gim_grupoFamiliar grupoEdit = new gim_grupoFamiliar();
                grupoEdit = (from grupoBus in dataContext.gim_grupoFamiliar.Where(grupoBus => grupoBus.cdgimnasio == grupo.cdgimnasio
                                                                             && grupoBus.intId == grupo.intId && grupoBus.gim_gf_estado == true)
                             orderby grupoBus.gim_gf_IDgrupo
                             select grupoBus).ToList().FirstOrDefault();


                if (grupoEdit == null)
                    throw new Exception("No se encontró el barrio a editar.");

                // Every listed field is overwritten, cdgimnasio and gim_gf_estado included, so
                // passing estado false deactivates the row and the active-only reads stop
                // returning it.
                grupoEdit.gim_gf_IDgrupo = grupo.gim_gf_IDgrupo;
                grupoEdit.gim_gf_IDCliente = grupo.gim_gf_IDCliente;
                grupoEdit.gim_gf_fechamodificado = grupo.gim_gf_fechamodificado;
                grupoEdit.gim_gf_estado = grupo.gim_gf_estado;
                grupoEdit.bool_modificado_replica = grupo.bool_modificado_replica;
                grupoEdit.cdgimnasio = grupo.cdgimnasio;
                grupoEdit.bits_replica = grupo.bits_replica;
                dataContext.SubmitChanges();
            }

        }

        /// <summary>
        /// Loads every row of the table, across all gyms and states, and returns their count plus
        /// one: an empty table gives 1, five rows give 6.
        /// </summary>
        public int getFollowingId(AbstractEntityDataContext db)
        {
            List<gim_grupoFamiliar> query = (from grupoM in db.gim_grupoFamiliar select grupoM).ToList();
            if (query.Count == 0)
            {
                return 1;
            }
            return query.Count + 1;
        }

        /// <summary>
        /// Returns the same filtered rows as GetListFamilyGroupDetail, but the inner ToList loads
        /// them first and the orderby then sorts in memory.
        /// </summary>
        public List<gim_grupoFamiliar> DetalleGrupoFamiliar_PorIdGrupoFmailiar(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {

                return (from grupo in dataContext.gim_grupoFamiliar.Where(grupo => grupo.cdgimnasio == cdgimnasio
                                                                                   && grupo.gim_gf_IDgrupo == id
                                                                                   && grupo.gim_gf_estado == true).ToList()
                        orderby grupo.gim_gf_IDgrupo
                        select grupo).ToList();

            }

        }

    }
}
