/*
 * Reads and writes gym job positions (gim_cargos) through a LINQ to SQL data context, and each
 * method opens and disposes its own context. Reads are filtered by gym and ordered by description.
 * Insert gives a new position the next code for its gym, which is the current highest code plus
 * one, and then saves it. Insert and Update both build an audit record holding JSON snapshots of
 * the entity. They pass that record to MovementsBll only when the session employee has a non-empty
 * identification.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
namespace NorriVo.Core.BLL
{
    public class CargosBll
    {

        /// <summary>
        /// Método para la consulta de los cargos
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<DAL.gim_cargos> listadoProfesionesByGym(int cdgimnasio)
        {
            using (var data_context = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open, so callers receive
                // entities already loaded into memory.
                return data_context.gim_cargos.Where(carg => carg.cdgimnasio == cdgimnasio).OrderBy(carg => carg.car_descripcio).ToList();
            }
        }


        /// <summary>
        /// Método para la consulta de los cargos
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<DAL.gim_cargos> listadoProfesionesByGymAll(int cdgimnasio)
        {
            using (var data_context = new AbstractEntityDataContext())
            {

                // Runs the same query as listadoProfesionesByGym, and getIdConsecutivo uses it to
                // see every position of the gym.
                return data_context.gim_cargos.Where(carg => carg.cdgimnasio == cdgimnasio).OrderBy(carg => carg.car_descripcio).ToList();
            }
        }

        /// <summary>
        /// Método para la consulta de un cargo por su id
        /// </summary>
        /// <param name="Codigo"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public gim_cargos GetCargo(int Codigo, int cdgimnasio)
        {
            using (var data_context = new AbstractEntityDataContext())
            {
                // Returns null when no position matches both the code and the gym.
                return  data_context.gim_cargos.FirstOrDefault(p => p.car_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Metodo para obtener el mayor id consecutivo segun el id
        /// del gimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_cargos> objListCargos = new List<gim_cargos>();
            objListCargos = this.listadoProfesionesByGymAll(cdgimnasio);
            // The default of 1 covers a gym with no positions yet. For example, existing codes 1,
            // 2 and 5 give 6.
            int consecutivo = 1;
            if (objListCargos != null && objListCargos.Count > 0)
                consecutivo = objListCargos.Max(p => p.car_codigo) + 1;


            return consecutivo;

        }
        /// <summary>
        /// Método para insertar  un cargo del gimnasio
        /// </summary>
        /// <param name="cargo"></param>
        public void Insert(gim_cargos cargo)
        {
            using (var data_context = new AbstractEntityDataContext())
            {
                // The code is set before the entity is queued, so the stored row and the JSON
                // snapshot below both carry it.
                cargo.car_codigo = getIdConsecutivo(cargo.cdgimnasio);
                data_context.gim_cargos.InsertOnSubmit(cargo);
                // The position is saved before the audit step runs, so it stays stored even when
                // no movement is written.
                data_context.SubmitChanges();


                MovementsBll clsMovement = new MovementsBll(cargo.cdgimnasio);
                // A null identification becomes an empty string, which skips the audit insert
                // further down.
                var loginUser = clsMovement.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_cargos> entityJson = new ConvertEntityToJSON<gim_cargos>();

                // An insert has no earlier state, so RegisterBefore is empty and only the saved
                // entity is serialized.
                MovementsTables objMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_cargos",
                    TableNameShow = "Cargos",
                    TypeMovemnt = "I",
                    cdgimnasio = cargo.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = entityJson.GetJSONFromEntity(cargo)
                };

                if (!string.IsNullOrEmpty(loginUser))
                {
                    clsMovement.Insert(objMovements);
                }

            }
        }

        /// <summary>
        /// Método para actualizar un cargo del gimnasio
        /// </summary>
        /// <param name="cargo"></param>
        public void Update(gim_cargos cargo)
        {
            using (var data_context = new AbstractEntityDataContext())
            {
                gim_cargos objCargo = new gim_cargos();

                objCargo = data_context.gim_cargos.FirstOrDefault(p => p.car_codigo == cargo.car_codigo && p.cdgimnasio == Convert.ToInt32(cargo.cdgimnasio));

                // Update throws instead of creating a position when the code and gym pair is not
                // found.
                if (objCargo == null)
                    throw new Exception("No se encontró el cargo a modificar.");

                MovementsBll clsMovement = new MovementsBll(objCargo.cdgimnasio);
                var loginUser = clsMovement.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_cargos> entityJson = new ConvertEntityToJSON<gim_cargos>();

                // The before-image is serialized here because the tracked entity is changed in the
                // next step, and a later snapshot would show the new value.
                MovementsTables objMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_cargos",
                    TableNameShow = "Cargos",
                    TypeMovemnt = "U",
                    cdgimnasio = objCargo.cdgimnasio,
                    RegisterBefore = entityJson.GetJSONFromEntity(objCargo),
                };

                // Only the description is copied from the argument, so any other fields it carries
                // are ignored.
                objCargo.car_descripcio=cargo.car_descripcio;
                
                data_context.SubmitChanges();
                // The after-image is taken from the same tracked object once the change has been
                // submitted.
                objMovements.RegisterAfter = entityJson.GetJSONFromEntity(objCargo);

                if (!string.IsNullOrEmpty(loginUser))
                {
                    clsMovement.Insert(objMovements);
                }


            }
        }
    }
}
