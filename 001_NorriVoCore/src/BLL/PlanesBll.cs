/*
 * Reads gym plans, branch-plan links, units of measure and courtesy profiles for one gym, mostly
 * through LINQ queries on a data context returned by instanciaOBJCn. Each method opens its own
 * context in a using block and turns results into a list or single entity before the context is
 * disposed. Every query here filters on the cdgimnasio or GYMID argument rather than on the
 * _cdgimnasio field. GetProfilesAllowCourtesies instead runs a stored procedure over a plain
 * SqlConnection built from the context's connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {
        /// <summary>
        /// Gym code kept by the constructors; it stays 0 when the parameterless constructor is
        /// used.
        /// </summary>
        private int _cdgimnasio = 0;
        public PlanesBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public PlanesBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Matches on plan code within the gym and returns null when no row matches; if several
        /// match, FirstOrDefault returns whichever the database yields first.
        /// </summary>
        public gim_planes GetPlanByIdPlan(int IdPlan, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                return (from p in db.gim_planes where p.pla_codigo == IdPlan && p.cdgimnasio == cdgimnasio select p).FirstOrDefault();
            }
        }

        /// <summary>
        /// Same lookup as GetPlanByIdPlan, but keyed on cdplan instead of pla_codigo.
        /// </summary>
        public gim_planes GetPlanByIdPlanidentity(int cdplan, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                return (from p in db.gim_planes where p.cdplan == cdplan && p.cdgimnasio == cdgimnasio select p).FirstOrDefault();
            }
        }

        /// <summary>
        /// Adds bitPaquete == false, so a plan flagged as a package yields null even when its code
        /// and gym match.
        /// </summary>
        public gim_planes GetPlanByIdPlanSinPaquetes(int IdPlan, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                return (from p in db.gim_planes where p.pla_codigo == IdPlan && p.cdgimnasio == cdgimnasio && p.bitPaquete == false select p).FirstOrDefault();
            }
        }

        public List<gim_planes> ListaDePlanesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // With deferred loading off, related entities are not loaded lazily later, which
                // would otherwise need the context that is disposed when this method returns.
                db.DeferredLoadingEnabled = false;
                // Includes deactivated plans, unlike most lists below; sorted by description.
                return (from planes in db.gim_planes where planes.cdgimnasio == cdgimnasio orderby planes.pla_descripc select planes).ToList();
            }
        }

        /// <summary>
        /// Returns the gym's units of measure sorted by strDescipcion; an empty list when the gym
        /// has none.
        /// </summary>
        public List<tbl_Maestro_Unidad_Medida> Lista_UnidadMedicion(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                return (from planes in db.tbl_Maestro_Unidad_Medida where planes.cdgimnasio == cdgimnasio orderby planes.strDescipcion select planes).ToList();
            }
        }

        public List<gim_planes> ListaDePlanesByGymActivos(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Only plans whose pla_desactivado is false, sorted by description.
                return (from planes in db.gim_planes where planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false orderby planes.pla_descripc select planes).ToList();
            }
        }

        public List<gim_planes> ListaDePlanesByGym1(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                return (from planes in db.gim_planes where planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false orderby planes.pla_descripc select planes).ToList();
            }
        }

        /// <summary>
        /// Returns a list, so a plan code that is inactive or absent gives an empty list and
        /// duplicate codes give several entries.
        /// </summary>
        public List<gim_planes> ListaDePlanesByGymId(int cdgimnasio, int id)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                return (from planes in db.gim_planes where planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false && planes.pla_codigo == id orderby planes.pla_descripc select planes).ToList();
            }
        }

        public List<gim_planes> ListaDePlanesByGymSinPaquetes(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Active plans that are not packages.
                return (from planes in db.gim_planes where planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false && planes.bitPaquete == false orderby planes.pla_descripc select planes).ToList();
            }
        }

        public bool PlanVigenteVentaLinea(int cdgimnasio, int idplan, int sucursal)
        {
            gim_planes_sucursal plan;
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Joins each plan to its branch rows on plan code and keeps the branch row only
                // when gym, branch, plan code and the online-sale flag all match.
                plan = db.gim_planes.
                    Join(db.gim_planes_sucursal, pl => pl.pla_codigo, detalle => detalle.plansuc_intpkPlan, (pl, detalle) => new { pl, detalle }).
                    Where(w => w.pl.cdgimnasio == cdgimnasio && w.detalle.plansuc_intpkSucursal == sucursal && w.detalle.plansuc_ventaonline == true && w.detalle.plansuc_intpkPlan == idplan && w.pl.pla_codigo == idplan).
                    Select(s => s.detalle).
                    FirstOrDefault();
            }
            // Null means no branch row met every condition, so the plan is not sold online at that
            // branch; for example plan 5 with ventaonline false at branch 2 gives false.
            if (plan != null)
            {
                return (plan.plansuc_ventaonline == true); //Si esta activa devuelve true.
            }
            else
            {
                return false;
            }
        }

        public List<gim_planes> ListPlanesByGymAndProfilesAllowCourtesies(int cdgimnasio, int profile)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // A plan joins one row per matching courtesy record for the role; ToList runs the
                // query, then Distinct removes repeats in memory before the final list.
                return (from PL in db.gim_planes
                        join PAC in db.ProfilesAllowCourtesies
                            on PL.pla_codigo equals PAC.PlanID
                        where PL.cdgimnasio == cdgimnasio
                        && PL.pla_desactivado == false
                        && PL.bitPaquete == false
                        && PAC.RolId == profile
                        orderby PL.pla_descripc
                        select PL).ToList().Distinct().ToList();
            }
        }

        public List<gim_planes> ListaDePlanesByGymWithOutAdditionalPayment(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Leaves out plan code 999 and inactive plans; Distinct here is part of the SQL
                // query.
                return (from planes in db.gim_planes where planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false && planes.pla_codigo != 999 orderby planes.pla_descripc select planes).Distinct().ToList();
            }
        }

        public List<gim_planes> ListaDePlanesByGymWithOutAdditionalPaymentSuc(int cdgimnasio, int idsucursal)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    // Keeps a plan only if it is active, is not code 999, and has an active branch
                    // row for this branch in the same gym; a plan with several matching branch
                    // rows appears once per row.
                    return (from planes in db.gim_planes
                            join PS in db.gim_planes_sucursal
                            on planes.pla_codigo equals PS.plansuc_intpkPlan
                            where planes.cdgimnasio == cdgimnasio
                            && planes.pla_desactivado == false
                            && planes.pla_codigo != 999
                            && PS.plansuc_intpkSucursal == idsucursal
                            && PS.cdgimnasio == cdgimnasio
                            && PS.plansuc_bitActiva == true
                            orderby planes.pla_descripc
                            select planes).ToList();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public System.Data.DataTable GetProfilesAllowCourtesies(int GYMID, int PlanID)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                System.Data.DataTable ProfilesAllowCourtesies = new System.Data.DataTable();

                // A separate ADO.NET connection is opened from the context's connection string, so
                // the procedure runs outside the context.
                using (SqlConnection cn = new SqlConnection(db.Connection.ConnectionString.ToString()))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = "spProfilesAllowCourtesies";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;

                        // The action value selects which operation the stored procedure performs;
                        // each parameter's SqlDbType is set explicitly after AddWithValue.
                        cmd.Parameters.AddWithValue("@action", "getProfilesAllowedCourtesies").SqlDbType = System.Data.SqlDbType.VarChar;
                        cmd.Parameters.AddWithValue("@GYMID", GYMID).SqlDbType = System.Data.SqlDbType.Int;
                        cmd.Parameters.AddWithValue("@PlanID", PlanID).SqlDbType = System.Data.SqlDbType.Int;

                        System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader();
                        // Load reads every row of the result into the DataTable and creates its
                        // columns from the result schema, so callers get an empty table when no
                        // profile matches.
                        ProfilesAllowCourtesies.Load(reader);

                        // The table is fully loaded before the connection closes, so it stays
                        // usable after return; the using block would also dispose the connection.
                        cn.Close();

                        return ProfilesAllowCourtesies;
                    }
                }
            }
        }

    }
}
