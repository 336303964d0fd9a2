/*
 * Looks up skinfold reference rows, either one row by its description or all active rows in
 * display order.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class MaestroPliegueBll
    {

        /// <summary>
        /// Obtiene un Pliegue dado su nombre
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public tblMaestroPliegues GetByName(string name)
        {
            using (var context = new DAL.AbstractEntityDataContext())
            {
                // Trims and lowercases both sides, so "  Tricipital " matches "tricipital". If no
                // row matches, null is returned.
                var m = context.tblMaestroPliegues.Where(x => x.strDescripcion.ToString().Trim().ToLower() == name.Trim().ToLower()).FirstOrDefault();
                return m;
            }
        }

        public List<tblMaestroPliegues> GetAll()
        {
            using (var context = new DAL.AbstractEntityDataContext())
            {
                // Only rows with bitActivo set are returned, in ascending intOrden.
                var m = context.tblMaestroPliegues.Where(p => p.bitActivo == true).OrderBy(p => p.intOrden).ToList();
                return m;
            }
        }
    }
}
