/*
 * Manages payment-condition records per gym: listing them, turning them into a DataTable or
 * dropdown items, and inserting or updating one record while logging the change. Each method opens
 * its own data context through instanciaOBJCn, which chooses the context constructor from the gym
 * id given to this class. The query filters instead use the cdgimnasio argument passed to each
 * method. InsertUpdate saves first and then records a movement carrying JSON snapshots of the row
 * before and after the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using System.Web.Script.Serialization;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class CondicionesdePagoBll
    {
        /// <summary>
        /// Used only to pick how the data context is built; 0, the parameterless constructor's
        /// value, selects the context's default constructor.
        /// </summary>
        private int _cdgimnasio = 0;
        public CondicionesdePagoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public CondicionesdePagoBll()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// Returns a new context on every call, so each caller owns it and disposes it in its using
        /// block.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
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
        /// Returns the gym's payment conditions sorted by description, or an empty list when the
        /// gym has none.
        /// </summary>
        public List<tbl_Maestro_Condiciones_de_pago> listadoCondcionesPagoByGym(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.tbl_Maestro_Condiciones_de_pago.Where(condcionesPago => condcionesPago.cdgimnasio == cdgimnasio).OrderBy(condcionesPago => condcionesPago.descripcion).ToList();
            }
        }


        /// <summary>
        /// Value carries the record id as text: null, empty or "0" inserts a new row, and any other
        /// value updates the matching row. Value1 is stored as codigo_string and Description as
        /// descripcion.
        /// </summary>
        public Boolean InsertUpdate(DropDownInfoEntityString3 eDatos, Int32 cdgimnasio)
        {
            tbl_Maestro_Condiciones_de_pago localidad = new tbl_Maestro_Condiciones_de_pago();
            if ((eDatos.Value == "0" || eDatos.Value == "") || eDatos.Value == null)
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    localidad.cdgimnasio = cdgimnasio;
                    localidad.codigo_string = eDatos.Value1;
                    localidad.descripcion = eDatos.Description;
                    // Only inserts set the creation time; updates leave it unchanged.
                    localidad.fechacreacion = DateTime.Now;
                    cn.tbl_Maestro_Condiciones_de_pago.InsertOnSubmit(localidad);
                    // The movement below is logged only after SubmitChanges returns; if saving
                    // throws, no movement is written.
                    cn.SubmitChanges();
                    MovementsBll movBLL = new MovementsBll(localidad.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Condiciones_de_pago> entityToJSONOBJ = new ConvertEntityToJSON<tbl_Maestro_Condiciones_de_pago>();
                    // An insert has no previous state, so the log gets an empty old snapshot with
                    // action "I".
                    String jsonOLD = String.Empty;
                    String jsonNew = entityToJSONOBJ.GetJSONFromEntity(localidad);
                    movBLL.InsertMovement("tbl_Maestro_Condiciones_de_pago", "Condiciones de pago", "I", localidad.cdgimnasio, jsonOLD, jsonNew);
                    return true;
                }
            }
            else if (eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    // Matches by the id's string form, so Value "15" finds id 15 but "015" does
                    // not. The row must also belong to the given gym, otherwise the exception
                    // below is thrown.
                    localidad = cn.tbl_Maestro_Condiciones_de_pago.FirstOrDefault(p => p.id.ToString() == eDatos.Value && p.cdgimnasio == cdgimnasio);
                    if (localidad == null)
                    {
                        throw new Exception("No se encontró la localidad a editar.");                        
                    }
                    else
                    {
                        MovementsBll movBLL = new MovementsBll(localidad.cdgimnasio);
                        ConvertEntityToJSON<tbl_Maestro_Condiciones_de_pago> entityToJSONOBJ = new ConvertEntityToJSON<tbl_Maestro_Condiciones_de_pago>();
                        // The old snapshot is taken before the fields change, so the "U" movement
                        // holds a true before-and-after pair.
                        String jsonOLD = entityToJSONOBJ.GetJSONFromEntity(localidad);
                        localidad.descripcion = eDatos.Description;
                        localidad.codigo_string = eDatos.Value1;
                        cn.SubmitChanges();
                        String jsonNew = entityToJSONOBJ.GetJSONFromEntity(localidad);
                        movBLL.InsertMovement("tbl_Maestro_Condiciones_de_pago", "Condiciones de pago", "U", localidad.cdgimnasio, jsonOLD, jsonNew);
                        return true;
                    }
                }
            }
            return false;
        }


        public DataTable getDataTable(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // The query is deferred and only runs when LINQToDataTable enumerates it, so the
                // conversion must stay inside the using block, while the context is still open.
                var listaLinqEntity = cn.tbl_Maestro_Condiciones_de_pago.Where(p=>p.cdgimnasio == cdgimnasio).OrderBy(p=>p.descripcion) ;
                DataTable dt = new DataTable();
                FuncionesGenerales fnGrls = new FuncionesGenerales();
                dt = fnGrls.LINQToDataTable(listaLinqEntity);
                return dt;
            }
        }

        public List<DropDownInfoEntityString3> GetDropDownListInfo3(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Each item's id is part of the projection, so Distinct cannot merge two rows that
                // share a description or code.
                return cn.tbl_Maestro_Condiciones_de_pago.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p=>p.descripcion).Select(p =>
                         new DropDownInfoEntityString3()
                         {
                             Description = p.descripcion,
                             Value = p.id.ToString(),
                             Value1 = p.codigo_string
                         }
                        ).Distinct().ToList();
            }
        }
        /// <summary>
        /// Same query as GetDropDownListInfo3, but the items carry only the description and id,
        /// without codigo_string.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.tbl_Maestro_Condiciones_de_pago.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p=>p.descripcion).Select(p =>
                         new DropDownInfoEntityString()
                         {
                             Description = p.descripcion,
                             Value = p.id.ToString(),
                         }
                        ).Distinct().ToList();
            }
        }
    }
}
