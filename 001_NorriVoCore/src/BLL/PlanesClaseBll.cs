/*
 * Reads and changes links between classes and plans, both as stored rows and as a listing view. A
 * gym code stored at construction picks the connection each method opens: zero uses the default
 * context and any other value a gym-specific one. Every method opens its own context, materializes
 * its results, and disposes the context before returning. The search filter builds on the class
 * listing, and insertion refuses a class and plan pair that already exists.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;


namespace NorriVo.Core.BLL
{
    public class PlanesClaseBll
    {

        /// <summary>
        /// Zero, the value the parameterless constructor sets, makes instanciaOBJCn use the default
        /// connection.
        /// </summary>
        int _cdgimnasio = 0;
        public PlanesClaseBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public PlanesClaseBll()
        {
            _cdgimnasio = 0;
        }

        public gim_planes_clase GetById(int cdplan_clase)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns null when no row has that id.
                var clase = db.gim_planes_clase.FirstOrDefault(p => p.cdplan_clase == cdplan_clase);
                return clase;
            }
        }


        /// <summary>
        /// The query is executed before its context is disposed at the end of the using
        /// block, so the returned plans are enumerated in memory.
        /// </summary>
        public IQueryable<vw_ListaPlanesClase> GetPlanByClase(int cdclase)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var plan = db.vw_ListaPlanesClase.Where(p => p.cdclase == cdclase).ToList().AsQueryable();
                return plan;
            }
        }


        /// <summary>
        /// Filtering happens in memory after GetPlanByClase has loaded every plan of the class.
        /// Example: a search of "Yoga" matches a description "Plan YOGA mañana", and rows with a
        /// null description are always dropped.
        /// </summary>
        public IQueryable<vw_ListaPlanesClase> ApplyFilterByClase(string search, int claseId)
        {
            if (string.IsNullOrEmpty(search))
            {
                return GetPlanByClase(claseId);
            }
            else
            {
                var info = GetPlanByClase(claseId);
                search = search.ToLower();
                info = info.Where(x => x.pla_descripc != null && x.pla_descripc.ToLower().Contains(search));
                return info;
            }
        }

        /// <summary>
        /// Same query as listaPlanesClaseTwo; both filter on class and gym together.
        /// </summary>
        public List<gim_planes_clase> listaPlanesClase(int cdclase, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var lista = db.gim_planes_clase.Where(planesClase => planesClase.cdclase == cdclase && planesClase.cdgimnasio == cdgimnasio).ToList();
                return lista;
            }
        }
        public List<gim_planes_clase> listaPlanesClaseTwo(int cdclase, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var lista = db.gim_planes_clase.Where(planesClase => planesClase.cdclase == cdclase && planesClase.cdgimnasio == cdgimnasio).ToList();
                return lista;
            }
        }

        public List<gim_planes_clase> listaPlanesClasebygym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var lista = db.gim_planes_clase.Where(planesClase => planesClase.cdgimnasio == cdgimnasio).ToList();
                return lista;
            }
        }



        /// <summary>
        /// Returns the class links of one plan within a gym.
        /// </summary>
        public List<gim_planes_clase> listaPlanesClaseByPlan(int? cdplan, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var lista = db.gim_planes_clase.Where(planesClase => planesClase.cdplan == cdplan && planesClase.cdgimnasio == cdgimnasio).ToList();
                return lista;
            }
        }

        /// <summary>
        /// Returns false without saving when a link with the same class and plan exists, in any
        /// gym, since the check does not filter on cdgimnasio.
        /// </summary>
        public bool Insert(gim_planes_clase entity)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var planexist = new gim_planes_clase();
                planexist = db.gim_planes_clase.FirstOrDefault(p => p.cdclase == entity.cdclase && p.cdplan == entity.cdplan);
                if (planexist == null)
                {
                    db.gim_planes_clase.InsertOnSubmit(entity);
                    db.SubmitChanges();
                    return true;
                }
                else
                    return false;
            }
        }


        public bool DeleteById(int cdplan_clase)
        {

            // Any exception from the lookup, the delete or the submit, including a lookup that
            // finds no row, is reported as false.
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    gim_planes_clase entity = new gim_planes_clase();
                    entity = db.gim_planes_clase.FirstOrDefault(p => p.cdplan_clase == cdplan_clase);
                    db.gim_planes_clase.DeleteOnSubmit(entity);
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Every call returns a new context, which each caller disposes through its using block.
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
