/*
 * Manages the currency table: listing, inserting, editing and exporting currencies, and building
 * drop-down items from them. Each method opens its own data context through instanciaOBJCn and
 * finishes all query work before that context is disposed. InsertUpdate decides between insert and
 * edit from the Value of a drop-down item, and it logs each write through MovementsBll with JSON
 * snapshots from before and after the write. The drop-down lists return the currency id in Value
 * and the currency code in Value1, matching what InsertUpdate expects.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;

namespace NorriVo.Core.BLL
{
    public class MonedasBll
    {

        /// <summary>
        /// Zero, the value the parameterless constructor keeps, makes instanciaOBJCn use the
        /// default context constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        public MonedasBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public MonedasBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Gives the caller a fresh context to dispose. A non-zero gym id goes to the context
        /// constructor.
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
        /// ToList runs inside the using block, because a deferred query enumerated after the
        /// context is disposed would fail.
        /// </summary>
        public List<gim_divisas> listadoMonedasByGym(int cdgimnasio)
        {
            using(AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                var listado = dbContext.gim_divisas.OrderBy(monedas => monedas.div_strDescripcion);

                return listado.ToList();
            }
        }

        /// <summary>
        /// One branch always runs, since the else-if is the negation of the insert test, so the
        /// method returns true unless an exception is thrown.
        /// </summary>
        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            bool response = false;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                gim_divisas moneda = new gim_divisas();

                if (eDatos.Value == "0" || eDatos.Value == "" || eDatos.Value == null)
                {
                    // New currencies always get the "$" symbol and the "attach_money" icon; only
                    // the code and description come from the caller.
                    moneda.div_strSimbolo = "$";
                    moneda.div_strCodigo = eDatos.Value1;
                    moneda.div_strDescripcion = eDatos.Description;
                    moneda.div_icon = "attach_money";

                    dbContext.gim_divisas.InsertOnSubmit(moneda);
                    dbContext.SubmitChanges();

                    //MOVIMIENTOS ENTITY
                    MovementsBll objMovBll = new MovementsBll(cdgimnasio);
                    ConvertEntityToJSON<gim_divisas> ConvertEntityToJSONObj = new ConvertEntityToJSON<gim_divisas>();
                    string oldObjJSON = string.Empty;
                    string newObjJSON = ConvertEntityToJSONObj.GetJSONFromEntity(moneda);
                    // The movement is recorded under the cdgimnasio argument, with an empty old
                    // snapshot because the row did not exist before.
                    objMovBll.InsertMovement("gim_divisas", "Monedas", "I", cdgimnasio, oldObjJSON, newObjJSON);
                    //FIN MOVIMIENTOS ENTITY

                    response = true;
                }
                else if (eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
                {
                    // The lookup matches the id as text and applies no gym filter, so Value "3"
                    // finds currency 3 for any caller.
                    moneda = dbContext.gim_divisas.Where(p => p.div_intId.ToString() == eDatos.Value).FirstOrDefault();

                    if (moneda == null)
                    {
                        throw new Exception("No se encontró la localidad a editar.");
                    }
                    //MOVIMIENTOS ENTITY
                    MovementsBll objMovBll = new MovementsBll(cdgimnasio);
                    ConvertEntityToJSON<gim_divisas> ConvertEntityToJSONObj = new ConvertEntityToJSON<gim_divisas>();
                    // The snapshot is taken before the description and code are overwritten, so it
                    // keeps the prior state for the movement log.
                    string oldObjJSON = ConvertEntityToJSONObj.GetJSONFromEntity(moneda);
                    //FIN MOVIMIENTOS ENTITY

                    moneda.div_strDescripcion = eDatos.Description;
                    moneda.div_strCodigo = eDatos.Value1;
                    // Symbol and icon are left as stored; only the description and code are
                    // updated.
                    dbContext.SubmitChanges();

                    //MOVIMIENTOS ENTITY
                    string newObjJSON = ConvertEntityToJSONObj.GetJSONFromEntity(moneda);
                    objMovBll.InsertMovement("gim_divisas", "Moneda", "U", cdgimnasio, oldObjJSON, newObjJSON);
                    //FIN MOVIMIENTOS ENTITY
                    response = true;
                }
            }
            return response;
        }

        /// <summary>
        /// The ordered query is passed to FuncionesGenerales.LINQToDataTable inside the using
        /// block, so it is enumerated while the context is still open.
        /// </summary>
        public System.Data.DataTable getDataTable(int cdgimnasio)
        {
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                System.Linq.IOrderedQueryable<gim_divisas> monedas = dbContext.gim_divisas.OrderBy(p => p.div_strDescripcion);

                System.Data.DataTable dtMonedas = new System.Data.DataTable();
                FuncionesGenerales fGenerales = new FuncionesGenerales();
                dtMonedas = fGenerales.LINQToDataTable(monedas);
                return dtMonedas;
            }

        }

        /// <summary>
        /// Lists currencies sorted by description, with Value as the id text and Value1 as the
        /// code, for the item that InsertUpdate later receives.
        /// </summary>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            List<DropDownInfoEntityString3> objOBJECT;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                objOBJECT =
                    (from p in dbContext.gim_divisas
                     orderby p.div_strDescripcion
                     select new DropDownInfoEntityString3
                     {
                         Description = p.div_strDescripcion,
                         Value = (p.div_intId).ToString(),
                         Value1 = p.div_strCodigo
                     }
                    ).Distinct().ToList();
            }
            return objOBJECT;
        }

        /// <summary>
        /// Same as GetDropDownListInfo3 without the currency code.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            List<DropDownInfoEntityString> objOBJECT;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                objOBJECT =
                    (from p in dbContext.gim_divisas
                     orderby p.div_strDescripcion
                     select new DropDownInfoEntityString
                     {
                         Description = p.div_strDescripcion,
                         Value = (p.div_intId).ToString()
                     }
                    ).Distinct().ToList();
            }
            return objOBJECT;
        }
    }
}
