/*
 * Manages service records per company, where srv_codigo is a per-company sequential code assigned
 * here at insertion. Each method uses its own data context. Insert computes the next code, saves
 * the row and logs an "I" movement. Update copies four fields onto the stored row and logs a "U"
 * movement holding JSON of the row before and after.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ServiciosBLL
    {

        /// <summary>
        /// Returns the company's services ordered by code, or an empty list when it has none.
        /// </summary>
        public List<gim_servicio_comf> GetListServicios(int cdgimnasio)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                return Context.gim_servicio_comf.Where(cp => cp.cdgimnasio == cdgimnasio).OrderBy(cp => cp.srv_codigo).ToList();
            }
        }

        public gim_servicio_comf getServicio(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                return Context.gim_servicio_comf.FirstOrDefault(p => p.srv_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// The next code is the highest existing code plus one, or 1 when the company has no
        /// services. For codes 1, 2 and 5 it returns 6, so gaps are not reused.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_servicio_comf> l = new List<gim_servicio_comf>();
            l = GetListServicios(cdgimnasio);
            int code = 1;
            if (l != null && l.Count > 0)
                code = l.Max(p => p.srv_codigo) + 1;
            return code;
        }


        public void Insert(gim_servicio_comf Servicios)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                // The code is computed with a separate context before this insert, so it reflects
                // the rows committed at that moment. A result above 32767 makes Convert.ToInt16
                // throw an OverflowException.
                Servicios.srv_codigo = Convert.ToInt16(getIdConsecutivo(Servicios.cdgimnasio));
                Context.gim_servicio_comf.InsertOnSubmit(Servicios);
                Context.SubmitChanges();

                MovementsBll oMovementsBll = new MovementsBll(Servicios.cdgimnasio);
                ConvertEntityToJSON<gim_servicio_comf> jSonParser = new ConvertEntityToJSON<gim_servicio_comf>();

                string jsonf = string.Empty;
                string jsonff = jSonParser.GetJSONFromEntity(Servicios);

                oMovementsBll.InsertMovement("gim_servicio_comf", "Servicios", "I", Servicios.cdgimnasio, jsonf, jsonff);

            }

        }

        public void Update(gim_servicio_comf Servicios)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                gim_servicio_comf s = new gim_servicio_comf();
                s = Context.gim_servicio_comf.FirstOrDefault(p => p.srv_codigo == Servicios.srv_codigo && p.cdgimnasio == Servicios.cdgimnasio);
                if (s == null)
                    throw new Exception("No se encontró el Servicio a modificar.");

                MovementsBll oMovementsBll = new MovementsBll(s.cdgimnasio);
                ConvertEntityToJSON<gim_servicio_comf> jSonParser = new ConvertEntityToJSON<gim_servicio_comf>();
                // Captured before the fields are overwritten, to serve as the movement's
                // before-image.
                string JSON = jSonParser.GetJSONFromEntity(s);

                // Only these four fields are copied from the argument; the other columns of the
                // stored row keep their values.
                s.srv_modificado_replica = Servicios.srv_modificado_replica;
                s.srv_modificado = Servicios.srv_modificado;
                s.bits_replica = Servicios.bits_replica;
                s.srv_descripcion = Servicios.srv_descripcion;
                Context.SubmitChanges();

                string JSON1 = jSonParser.GetJSONFromEntity(s);

                oMovementsBll.InsertMovement("gim_servicio_comf", "Servicios", "U", s.cdgimnasio, JSON, JSON1);
            }
        }

    }
}
