/*
 * Reads, inserts and updates holidays in gim_festivos, each numbered within its gym by
 * nro_festivo. The gym id given to the constructor only chooses which data context constructor is
 * called; each method filters by the gym passed to it or carried on the entity. Insert numbers a
 * new holiday as the gym's highest number plus one. Both writes log a JSON snapshot through
 * MovementsBll when the session has a login.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class FestivosBLL
    {
        /// <summary>
        /// Set once by a constructor; 0 makes instanciaOBJCn call the parameterless context
        /// constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        public FestivosBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public FestivosBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Creates a new context on every call, and each caller disposes it with its using block; a
        /// nonzero _cdgimnasio is passed to the context constructor.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            return new AbstractEntityDataContext(_cdgimnasio);
        }

        public List<gim_festivos> GetListFestivos(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_festivos.Where(cp => cp.cdgimnasio == cdgimnasio).OrderBy(cp => cp.nro_festivo).ToList();

            }
        }
        /// <summary>
        /// Returns null when the gym has no holiday with that number.
        /// </summary>
        public gim_festivos getFestivo(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_festivos.FirstOrDefault(p => p.nro_festivo == Codigo && p.cdgimnasio == cdgimnasio);

            }
        }
        /// <summary>
        /// Next nro_festivo for the gym is the highest existing number plus one, or 1 when the gym
        /// has no holidays; for example, 1, 2 and 5 give 6.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_festivos> lista = new List<gim_festivos>();
            lista = GetListFestivos(cdgimnasio);
            int codigo = 1;
            if (lista != null && lista.Count > 0)
                codigo = lista.Max(p => p.nro_festivo) + 1;
            return codigo;
        }
        /// <summary>
        /// Only the date parts are compared, so a holiday stored with a time of day matches any
        /// moment of that date; returns null when there is none.
        /// </summary>
        public gim_festivos getFestivobyDate(DateTime fecha, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_festivos.Where(p => System.Convert.ToDateTime(p.dia_festivo).Date == fecha.Date && p.cdgimnasio == cdgimnasio).FirstOrDefault();

            }
        }
        public void Insert(gim_festivos festivos)
        {
            using (var db = instanciaOBJCn())
            {
                // Convert.ToInt16 throws OverflowException if the next number passes 32767.
                festivos.nro_festivo = Convert.ToInt16(getIdConsecutivo(festivos.cdgimnasio));
                db.gim_festivos.InsertOnSubmit(festivos);
                db.SubmitChanges();

                MovementsBll lMovementsBLL = new MovementsBll(festivos.cdgimnasio);
                string loginModify = lMovementsBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_festivos> Convertir = new ConvertEntityToJSON<gim_festivos>();
                var lMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_festivos",
                    TableNameShow = "Festivos",
                    TypeMovemnt = "I",
                    cdgimnasio = festivos.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = Convertir.GetJSONFromEntity(festivos)
                };
                if (!string.IsNullOrEmpty(loginModify))
                { lMovementsBLL.Insert(lMovements); }
            }
        }



        /// <summary>
        /// Matches on nro_festivo and cdgimnasio together, then copies only the replica flag, the
        /// modified-day field and dia_festivo; it throws when no such holiday exists.
        /// </summary>
        public void Update(gim_festivos festivos)
        {
            using (var db = instanciaOBJCn())
            {
                var result = new gim_festivos();

                result = db.gim_festivos.FirstOrDefault(p => p.nro_festivo == festivos.nro_festivo && p.cdgimnasio == festivos.cdgimnasio);

                if (result == null) throw new Exception("No se encontró el festivo a modificar.");
                MovementsBll lMovementsBLL = new MovementsBll(result.cdgimnasio);
                string loginModify = lMovementsBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_festivos> Convertir = new ConvertEntityToJSON<gim_festivos>();
                // The before snapshot is taken ahead of the assignments so that it records the old
                // values.
                var lMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_festivos",
                    TableNameShow = "Festivos",
                    TypeMovemnt = "U",
                    cdgimnasio = result.cdgimnasio,
                    RegisterBefore = Convertir.GetJSONFromEntity(result)
                };
                result.bool_modificado_replica = festivos.bool_modificado_replica;
                result.dia_modificado = festivos.dia_modificado;
                result.dia_festivo = festivos.dia_festivo;

                db.SubmitChanges();

                lMovements.RegisterAfter = Convertir.GetJSONFromEntity(result);
                if (!string.IsNullOrEmpty(loginModify))
                { lMovementsBLL.Insert(lMovements); }
            }
        }


    }

}
