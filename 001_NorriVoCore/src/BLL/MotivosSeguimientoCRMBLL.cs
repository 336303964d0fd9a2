/*
 * Reads, inserts and updates follow-up reason records in gim_ModCom_Motivos_Seguimiento_CRM,
 * always filtered by a cdgimnasio value. Each method opens its own data context through
 * instanciaOBJCn and disposes it on return, so queries are materialized with ToList or
 * FirstOrDefault inside the using block. Insert and Update first save the change. They then log a
 * movement through MovementsBll, holding JSON snapshots of the record before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class MotivosSeguimientoCRMBLL
    {
        /// <summary>
        /// Zero marks that no code was given, and instanciaOBJCn then picks the parameterless
        /// context constructor.
        /// </summary>
        int _cdgimnasio = 0;
        public MotivosSeguimientoCRMBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public MotivosSeguimientoCRMBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// For example, new MotivosSeguimientoCRMBLL(5) yields AbstractEntityDataContext(5), while
        /// the parameterless constructor yields AbstractEntityDataContext().
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);

        }
        /// <summary>
        /// The cdgimnasio argument filters rows on its own; the value passed to the constructor
        /// only chooses which context is opened.
        /// </summary>
        public List<gim_ModCom_Motivos_Seguimiento_CRM> lista_MotivosSeguimientoCRM(int cdgimnasio)
        {
            using(AbstractEntityDataContext con = instanciaOBJCn())
            {
                return con.gim_ModCom_Motivos_Seguimiento_CRM.Where(c => c.cdgimnasio == cdgimnasio).ToList();
            }
        }
        public List<gim_ModCom_Motivos_Seguimiento_CRM> lista_MotivosSeguimientoCRMXEstado(int cdgimnasio, int idEstado)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                return con.gim_ModCom_Motivos_Seguimiento_CRM.Where(c => c.cdgimnasio == cdgimnasio && c.intEstado == idEstado).ToList();
            }
        }
        /// <summary>
        /// Returns null when no row matches both id and cdgimnasio.
        /// </summary>
        public gim_ModCom_Motivos_Seguimiento_CRM Get_MotivosSeguimientoCRM(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                return con.gim_ModCom_Motivos_Seguimiento_CRM.Where(p => p.id == id && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio, int idEstado)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                // Value carries the id as text, so a caller must parse it back to an int.
                return con.gim_ModCom_Motivos_Seguimiento_CRM.Where(c => c.cdgimnasio == cdgimnasio && c.intEstado == idEstado).Select(c => new DropDownInfoEntityString() { Description = c.descripcion, Value = c.id.ToString() }).Distinct().ToList();
            }
        }
        public void Insert(gim_ModCom_Motivos_Seguimiento_CRM datos)
        {
            try
            {
                using (AbstractEntityDataContext DB = instanciaOBJCn())
                {
                    // The movement is written only after SubmitChanges returns, so an insert that
                    // fails to save leaves no movement entry.
                    DB.gim_ModCom_Motivos_Seguimiento_CRM.InsertOnSubmit(datos);

                    DB.SubmitChanges();

                    // The movement log is scoped by the record's own cdgimnasio, not by the one
                    // passed to the constructor.
                    MovementsBll obj = new MovementsBll(datos.cdgimnasio);
                    string cedula = obj.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                    ConvertEntityToJSON<gim_ModCom_Motivos_Seguimiento_CRM> conversor = new ConvertEntityToJSON<gim_ModCom_Motivos_Seguimiento_CRM>();
                    // An insert has no prior state, so the old snapshot stays empty.
                    string oldValue = string.Empty;
                    string newValue = conversor.GetJSONFromEntity(datos);

                    obj.InsertMovement("gim_ModCom_Motivos_Seguimiento_CRM", "Motivos de Seguimiento para el CRM", "I", datos.cdgimnasio, oldValue, newValue);
                }
                       
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        public void Update(gim_ModCom_Motivos_Seguimiento_CRM datos)
        {
            try
            {
                using (AbstractEntityDataContext DB = instanciaOBJCn())
                {
                    gim_ModCom_Motivos_Seguimiento_CRM o = new gim_ModCom_Motivos_Seguimiento_CRM();
                    // Matching on cdgimnasio as well as id means a record held under another code
                    // is reported as not found.
                    o = DB.gim_ModCom_Motivos_Seguimiento_CRM.Where(p => p.id == datos.id && p.cdgimnasio == datos.cdgimnasio).FirstOrDefault();
                    if (o == null)
                    {
                        throw new Exception("No se encontró la clasificación a modificar.");
                    }

                    MovementsBll obj = new MovementsBll(o.cdgimnasio);
                    ConvertEntityToJSON<gim_ModCom_Motivos_Seguimiento_CRM> conversor = new ConvertEntityToJSON<gim_ModCom_Motivos_Seguimiento_CRM>();
                    // The snapshot is taken before the fields are overwritten, so it keeps the
                    // stored values.
                    string oldValue = conversor.GetJSONFromEntity(o);

                    o.descripcion = datos.descripcion;
                    o.cdgimnasio = datos.cdgimnasio;
                    o.intEstado = datos.intEstado;
                    DB.SubmitChanges();

                    // Serialized after saving, so it shows exactly the values written.
                    string newValue = conversor.GetJSONFromEntity(o);
                    obj.InsertMovement("gim_ModCom_Motivos_Seguimiento_CRM", "Motivos de Seguimiento para el CRM", "U", datos.cdgimnasio, oldValue, newValue);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
