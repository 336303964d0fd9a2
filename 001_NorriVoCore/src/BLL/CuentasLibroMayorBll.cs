/*
 * Reads and writes general-ledger account rows for one gym, and supplies them as drop-down items.
 * Each method opens its own data context through instanciaOBJCn and disposes it before returning,
 * so no context is shared between calls. InsertUpdate either inserts or edits a row, depending on
 * the Value of the drop-down item it receives. After every successful write it records a movement
 * through MovementsBll, holding JSON snapshots of the row from before and after the change. The
 * drop-down lists put the row id in Value and the account code in Value1, which is the shape
 * InsertUpdate reads back.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class CuentasLibroMayorBll
    {

        /// <summary>
        /// Selects which data context constructor instanciaOBJCn uses; zero, set by the
        /// parameterless constructor, picks the default one.
        /// </summary>
        private int _cdgimnasio = 0;

        public CuentasLibroMayorBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public CuentasLibroMayorBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context that the caller must dispose. A non-zero gym id is passed to the
        /// context constructor, and 0 uses the parameterless one.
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

        /// <summary>
        /// Returns true whenever no exception is thrown, because the else-if condition is the exact
        /// negation of the first test, so one branch always runs.
        /// </summary>
        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            bool response = false;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                tbl_Maestro_Cuentas_de_libro_mayor clm = new tbl_Maestro_Cuentas_de_libro_mayor();

                // A Value of "0", empty or null means a new account. Anything else is treated as
                // the id of an existing row.
                if (eDatos.Value == "0" || eDatos.Value == "" || eDatos.Value == null)
                {
                    clm.cdgimnasio = cdgimnasio;
                    clm.codigo_string = eDatos.Value1;
                    clm.descripcion = eDatos.Description;
                    clm.fechacreacion = DateTime.Now;

                    dbContext.tbl_Maestro_Cuentas_de_libro_mayor.InsertOnSubmit(clm);
                    dbContext.SubmitChanges();

                    //MOVIMIENTOS ENTITY
                    MovementsBll objMovBll = new MovementsBll(clm.cdgimnasio);
                    // The new row is serialized after SubmitChanges, and the old snapshot is empty
                    // because nothing existed before the insert.
                    ConvertEntityToJSON<tbl_Maestro_Cuentas_de_libro_mayor> ConvertEntityToJSONObj = new ConvertEntityToJSON<tbl_Maestro_Cuentas_de_libro_mayor>();
                    string oldObjJSON = string.Empty;
                    string newObjJSON = ConvertEntityToJSONObj.GetJSONFromEntity(clm);
                    objMovBll.InsertMovement("tbl_Maestro_Cuentas_de_libro_mayor", "Cuentas de libro mayor", "I", clm.cdgimnasio, oldObjJSON, newObjJSON);
                    //FIN MOVIMIENTOS ENTITY

                    response = true;
                }
                else if(eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
                {
                    // The id is compared as text, so Value "12" matches id 12 but "012" does not.
                    // The gym filter stops one gym from editing another gym's account.
                    clm = dbContext.tbl_Maestro_Cuentas_de_libro_mayor.Where(p => p.id.ToString() == eDatos.Value && p.cdgimnasio == cdgimnasio).FirstOrDefault();

                    if (clm == null)
                    {
                        throw new Exception("No se encontró la cuenta de libro mayor a editar.");
                    }
                    //MOVIMIENTOS ENTITY
                    MovementsBll objMovBll = new MovementsBll(clm.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Cuentas_de_libro_mayor> ConvertEntityToJSONObj = new ConvertEntityToJSON<tbl_Maestro_Cuentas_de_libro_mayor>();
                    // The old snapshot must be taken before the fields are reassigned; taken
                    // later, it would equal the new snapshot.
                    string oldObjJSON = ConvertEntityToJSONObj.GetJSONFromEntity(clm);
                    //FIN MOVIMIENTOS ENTITY

                    clm.descripcion = eDatos.Description;
                    clm.codigo_string = eDatos.Value1;
                    // Only the description and code change on edit; cdgimnasio and fechacreacion
                    // keep their stored values.
                    dbContext.SubmitChanges();

                    //MOVIMIENTOS ENTITY
                    string newObjJSON = ConvertEntityToJSONObj.GetJSONFromEntity(clm);
                    objMovBll.InsertMovement("tbl_Maestro_Cuentas_de_libro_mayor", "Cuenta de libro mayor", "U", clm.cdgimnasio, oldObjJSON, newObjJSON);
                    //FIN MOVIMIENTOS ENTITY
                    response = true;
                }
            }
            return response;
        }

        /// <summary>
        /// Builds items for the given gym sorted by description, with Value as the id text and
        /// Value1 as the code. The list is materialized before the context is disposed.
        /// </summary>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            List<DropDownInfoEntityString3> objOBJECT;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                objOBJECT =
                    (from p in dbContext.tbl_Maestro_Cuentas_de_libro_mayor
                     where p.cdgimnasio == cdgimnasio
                     orderby p.descripcion
                     select new DropDownInfoEntityString3
                     {
                         Description = p.descripcion,
                         Value = (p.id).ToString(),
                         Value1 = p.codigo_string
                     }
                    ).Distinct().ToList();
            }
            return objOBJECT;
        }
        /// <summary>
        /// Same as GetDropDownListInfo3 but without the account code.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            List<DropDownInfoEntityString> objOBJECT;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                objOBJECT =
                    (from p in dbContext.tbl_Maestro_Cuentas_de_libro_mayor
                     where p.cdgimnasio == cdgimnasio
                     orderby p.descripcion
                     select new DropDownInfoEntityString
                     {
                         Description = p.descripcion,
                         Value = (p.id).ToString()                        
                     }
                    ).Distinct().ToList();
            }
            return objOBJECT;
        }
    }
}
