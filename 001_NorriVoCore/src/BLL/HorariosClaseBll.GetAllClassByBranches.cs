/*
 * Lists the active classes of one gym branch that still have an active schedule, one entry per
 * class. Schedules are joined to their classes, filtered and grouped by class id inside the data
 * context, and the results are then copied into listClass objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Data.Linq.SqlClient;


namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        public List<listClass> GetAllClassByBranches(int cdgym, int branch)
        {
            using (var context = instanciaOBJCn())
            {
                // Only schedules whose end date is not before now count. Grouping by class id
                // collapses a class with several schedules into one entry. The image path is the
                // "path" app setting followed by the class image URL, or followed by the default
                // image when that URL is null.
                var classschedule = context.gim_horarios_clase
                       .Join(context.gim_clases, H => H.cdclase, C => C.cdclase, (H, C) => new { H, C })
                       .Where(@t0 => @t0.H.cdgimnasio == cdgym
                     && @t0.C.cdsucursal == branch
                     && @t0.H.fecha_fin >= DateTime.Now
                     && @t0.H.estado == "activo"
                     && @t0.C.estado == 1)
                        .GroupBy(@t0 => @t0.H.cdclase)
                        .Select(lstclass => new 
                        {
                            ClassId = lstclass.Select(c => c.H.cdclase).FirstOrDefault(),
                            ClassName = lstclass.Select(c => c.C.nombre).FirstOrDefault(),
                            ClassUrlimagen = System.Configuration.ConfigurationManager.AppSettings["path"].ToString() + (lstclass.Select(c => c.C.url_imagen).FirstOrDefault() != null ? lstclass.Select(c => c.C.url_imagen).FirstOrDefault() : "/images/Clases/defecto.jpg")
                        }).ToList();
                // If nothing matches, an empty list is returned rather than null.
                List<listClass> lstclasses = new List<listClass>();
                foreach(var c in classschedule)
                {
                    listClass aux = new listClass();
                    aux.ClassId = c.ClassId;
                    aux.ClassName = c.ClassName;
                    aux.ClassUrlimagen = c.ClassUrlimagen;
                    lstclasses.Add(aux);
                }
                return lstclasses;
            }
          
        }

      
    }
}
