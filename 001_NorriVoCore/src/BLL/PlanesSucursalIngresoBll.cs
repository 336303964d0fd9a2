/*
 * Stores and replaces, per gym code, the rows that link a plan to branches through a selling
 * branch and an entry branch. Each method opens its own data context through instanciaOBJCn, which
 * picks the context constructor from the gym code given to the class constructor, while the filter
 * values come from each method's parameters. Insert reads the plan's current rows, then deletes
 * them and inserts the new list inside one transaction, and finally logs a movement holding the
 * old and new rows as JSON. GuardarPlanesSucursalesIngreso does the same replacement for every
 * plan of a gym at once, without logging.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Web.Configuration;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class PlanesSucursalIngresoBll
    {
        /// <summary>
        /// Read only by instanciaOBJCn; zero selects the context constructor without a gym
        /// argument.
        /// </summary>
        int _cdgimnasio = 0;

        public PlanesSucursalIngresoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero, so every context this instance opens uses the parameterless
        /// constructor.
        /// </summary>
        public PlanesSucursalIngresoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns one entry branch per matching row, so duplicates appear when a plan has several
        /// selling branches: rows (sell 1, enter 5) and (sell 2, enter 5) give [5, 5].
        /// </summary>
        public int[] SucursalesIngresoByPlan(int plan, int cdgimnasio)
        {
            using (AbstractEntityDataContext entidad = instanciaOBJCn())
            {
                return (from plusuIngre in entidad.gim_planes_sucursal_ingreso
                        where plusuIngre.cdgimnasio == cdgimnasio && plusuIngre.sucing_intfkCodigoPlan == plan
                        select (plusuIngre.sucing_intfkSucursalEntrar)).ToArray();
            }
        }

        /// <summary>
        /// Grouping by the entry branch and keeping only the key gives distinct ids: the same two
        /// rows give [5].
        /// </summary>
        public int[] SucursalesIngresoByPlan2(int plan, int cdgimnasio)
        {
            using (AbstractEntityDataContext entidad = instanciaOBJCn())
            {
                return (from plusuIngre in entidad.gim_planes_sucursal_ingreso
                        where plusuIngre.cdgimnasio == cdgimnasio && plusuIngre.sucing_intfkCodigoPlan == plan
                        group plusuIngre.sucing_intfkSucursalEntrar by plusuIngre.sucing_intfkSucursalEntrar into g
                        select g.Key).ToArray();
            }
        }

        /// <summary>
        /// All four keys must match; returns null when no row does.
        /// </summary>
        public gim_planes_sucursal_ingreso GetPlanSucursalIng(int IdPlan, int IdSucursalVender, int IdSucursalEntrar, int cdgimnasio)
        {
            using (AbstractEntityDataContext entidad = instanciaOBJCn())
            {
                return entidad.gim_planes_sucursal_ingreso.FirstOrDefault(p => p.sucing_intfkCodigoPlan == IdPlan && p.sucing_intfkSucursalVender == IdSucursalVender &&
                p.sucing_intfkSucursalEntrar == IdSucursalEntrar && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        ///  Obtenemos las sucursales de ingreso por plan
        /// </summary>
        /// <param name="cdgimnasio"></param> IdGimnasio
        /// <returns></returns>
        public List<gim_planes_sucursal_ingreso> GetPlanBranchEntry(int cdgimnasio, int planId)
        {
            // When the plan has no rows, the method returns null instead of an empty list, so
            // callers such as Insert must check for null.
            List<gim_planes_sucursal_ingreso> sucursales = new List<gim_planes_sucursal_ingreso>();
            using (AbstractEntityDataContext entidad = instanciaOBJCn())
            {
                sucursales = entidad.gim_planes_sucursal_ingreso.Where(psi => psi.cdgimnasio == cdgimnasio && psi.sucing_intfkCodigoPlan == planId).ToList();
            }
            if (sucursales != null && sucursales.Count > 0)
            {
                return sucursales;
            }
            return null;
        }

        /// <summary>
        /// Runs immediately, without an explicit transaction or a movement record.
        /// </summary>
        public void eliminarPlanesSucursalIngPorPlan(int IdPlan, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                ctx.ExecuteCommand("delete from gim_planes_sucursal_ingreso where sucing_intfkCodigoPlan = {0} and cdgimnasio = {1}", IdPlan, cdgimnasio);
            }
        }

        /// <summary>
        /// Replaces all of a plan's rows for the gym with the given list; with an empty list, the
        /// plan ends up with no rows.
        /// </summary>
        public void Insert(List<gim_planes_sucursal_ingreso> plansucursal, int cdgimnasio, int planId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<gim_planes_sucursal_ingreso> lpsoldjson = new List<gim_planes_sucursal_ingreso>();
                // Runs in a separate context before the transaction starts, so oldJson holds the
                // rows as they were before the delete.
                lpsoldjson = GetPlanBranchEntry(cdgimnasio, planId);

                MovementsBll MovementsBll = new MovementsBll(cdgimnasio);
                var usua = MovementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_planes_sucursal_ingreso> JsonConverter = new ConvertEntityToJSON<gim_planes_sucursal_ingreso>();
                string oldJson = String.Empty;
                string newJson = String.Empty;

                // With no previous rows, oldJson stays empty.
                if (lpsoldjson != null)
                {
                    oldJson = JsonConverter.GetJSONFromListEntity(lpsoldjson);
                }

                // The connection is opened and the transaction set on the context so that the
                // delete and every SubmitChanges run in the same transaction.
                db.Connection.Open();
                db.Transaction = db.Connection.BeginTransaction();

                //Borro todos los insert anteriores
                db.ExecuteCommand("delete from gim_planes_sucursal_ingreso where sucing_intfkCodigoPlan = {0} and cdgimnasio = {1}", planId, cdgimnasio);

                List<gim_planes_sucursal_ingreso> planSucursalList = new List<gim_planes_sucursal_ingreso>();

                List<gim_planes_sucursal_ingreso> lpsinewjson = new List<gim_planes_sucursal_ingreso>();

                // Each row is submitted on its own inside the transaction, so a failure partway
                // rolls back the delete and the rows already inserted.
                foreach (gim_planes_sucursal_ingreso psingreso in plansucursal)
                {
                    planSucursalList.Add(psingreso);
                    lpsinewjson.Add(psingreso);
                    db.gim_planes_sucursal_ingreso.InsertAllOnSubmit(planSucursalList);
                    db.SubmitChanges();
                    planSucursalList.Clear();
                }
                // The movement below is written only after the commit, outside the transaction.
                db.Transaction.Commit();

                if (lpsinewjson != null && lpsinewjson.Count > 0)
                {
                    newJson = JsonConverter.GetJSONFromListEntity(lpsinewjson);
                }

                // Logged as "U" even when the plan had no earlier rows.
                MovementsBll.InsertMovement("gim_planes_sucursal_ingreso", "Planes sucursal ingreso", "U", cdgimnasio, oldJson, newJson);
            }
        }


        /// <summary>
        /// Deletes every row of the gym, across all plans, before inserting the list, so the list
        /// must hold the gym's complete set.
        /// </summary>
        public bool GuardarPlanesSucursalesIngreso(List<gim_planes_sucursal_ingreso> listaPlanSucursalIng, int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    //Borro todos los insert anteriores
                    string queryDelete = "delete from gim_planes_sucursal_ingreso where cdgimnasio = {0}";
                    db.Connection.Open();
                    db.Transaction = db.Connection.BeginTransaction();
                    db.ExecuteCommand(queryDelete, cdgimnasio);

                    List<gim_planes_sucursal_ingreso> planSucursalList = new List<gim_planes_sucursal_ingreso>();
                    foreach (gim_planes_sucursal_ingreso planSucursalIng in listaPlanSucursalIng)
                    {
                        // Each row is saved as not modified, whatever value it arrived with.
                        planSucursalIng.sucing_modificado = 0; //0 --> NO ha sido Modificado - #1 --> SI ha sido Modificado
                        planSucursalList.Add(planSucursalIng);
                        db.gim_planes_sucursal_ingreso.InsertAllOnSubmit(planSucursalList);
                        db.SubmitChanges();
                        planSucursalList.Clear();
                    }
                    // Reached only when all inserts succeed; otherwise the exception skips the
                    // commit and lands in the catch.
                    db.Transaction.Commit();
                    return true;
                }
            }
            catch (Exception)
            {
                // Every exception becomes false, so the caller cannot tell which step failed.
                return false;
            }
        }

        /// <summary>
        /// Returns a new context on each call; the caller owns it and disposes it with using.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }
    }
}
