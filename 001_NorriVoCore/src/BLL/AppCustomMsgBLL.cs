/*
 * Reads and saves per-template custom header texts and reads custom message variables, each in
 * Spanish and English, through a data context chosen by the constructor value. Each method opens
 * its own context for one call and disposes it on return. GetHeader formats a stored header for
 * HTML output. SaveCustomMessages inserts or updates one header row per template and value, then
 * records the change as a movement with JSON snapshots from before and after.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.DAO;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class AppCustomMsgBLL
    {
        int _cdgimnasio = 0;
        public AppCustomMsgBLL()
        {
            _cdgimnasio = 0;
        }
        public AppCustomMsgBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a fresh context per call: a stored value of 0 uses the parameterless constructor,
        /// and any other value is passed to the context. The cdgimnasio arguments of the other
        /// methods only filter rows and do not change which context is built.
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
        public List<eCustomMessages> GetTextMessages(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var result = db.AppCustomMsg.Where(a => a.cdgimnasio == cdgimnasio).Select(a => new eCustomMessages() { variable = a.Variable, value_es = a.Value_es, value_en = a.Value_en }).ToList();
                return result;
            }
        }
        
        public string GetHeader(int cdgimnasio, string urlTemplate, String lang)
        {
            using (var db = instanciaOBJCn())
            {
                // Trims both the stored URL and the argument, so " /inicio " matches "/inicio". If
                // several headers match, FirstOrDefault returns just one of them.
                var query = from a in db.AppCustomHeaders
                            join b in db.AppTemplates on a.IdTemplate equals b.Id
                            where a.cdgimnasio == cdgimnasio && b.TemplateUrl.Trim() == urlTemplate.Trim()
                            select new eCustomMessages { value_es = a.Value_es, value_en = a.Value_en };

                var result2 = query.FirstOrDefault();
                if (result2 != null)
                {
                    // Only "es" picks the Spanish text, and any other lang gets English. A null or
                    // empty value becomes "", and each newline becomes <br>, so "Hola\nMundo"
                    // renders as "Hola<br>Mundo".
                    return lang == "es" ? (string.IsNullOrEmpty(result2.value_es) ? "" : result2.value_es.Replace("\n","<br>")) : (string.IsNullOrEmpty(result2.value_en) ? "" : result2.value_en.Replace("\n", "<br>"));
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public List<EKeyValue> GetModulesList()
        {
            using (var db = instanciaOBJCn())
            {
                var result = db.AppTemplates.OrderBy(a => a.Title)
                    .Select(a => new EKeyValue() { key = a.Id.ToString(), value = a.Title }).ToList();
                return result;
            }
        }

        /// <summary>
        /// Returns null when the given value and template have no header row.
        /// </summary>
        public eCustomMessages GetCustomMessages(int cdgimnasio, int templateId)
        {
            using (var db = instanciaOBJCn())
            {
                var result = db.AppCustomHeaders.Where(a => a.IdTemplate == templateId && a.cdgimnasio == cdgimnasio).
                    Select(a => new eCustomMessages() { value_es = a.Value_es, value_en = a.Value_en }).
                    FirstOrDefault();
                return result;
            }
        }
        public bool SaveCustomMessages(int cdgimnasio, int templateId, eCustomMessages values)
        {
            using (var db = instanciaOBJCn())
            {
                bool _isNew = false;
                var movBll = new MovementsBll(cdgimnasio);
                String identificacionUsuario = movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                String Accion = String.Empty;
                String DatosOriginales = String.Empty;
                String Datosnuevos = String.Empty;
                var cvrt = new ConvertEntityToJSON<DAL.AppCustomHeaders>();

                // FirstOrDefault takes the first match, so an existing row is updated in place,
                // and otherwise a new one is queued for insert.
                var _header = db.AppCustomHeaders.Where(a => a.IdTemplate == templateId && a.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (_header != null)
                {
                    _isNew = false;
                    Accion = "U";
                    // The original snapshot must be taken before the values are overwritten,
                    // because the entity is changed in place.
                    DatosOriginales = cvrt.GetJSONFromEntity(_header);
                    _header.Value_en = values.value_en;
                    _header.Value_es = values.value_es;
                    Datosnuevos = cvrt.GetJSONFromEntity(_header);
                }
                else
                {
                    _isNew = true;
                    _header = new DAL.AppCustomHeaders();
                    _header.IdTemplate = templateId;
                    _header.Value_en = values.value_en;
                    _header.Value_es = values.value_es;
                    _header.cdgimnasio = cdgimnasio;
                    db.AppCustomHeaders.InsertOnSubmit(_header);
                }
                // Both branches are written here, and if this throws, no movement is logged.
                db.SubmitChanges();

                // The insert snapshot is taken after SubmitChanges, so it describes the row as
                // stored.
                if (_isNew)
                {
                    Accion = "I";
                    DatosOriginales = String.Empty;
                    Datosnuevos = cvrt.GetJSONFromEntity(_header);
                }

                movBll.InsertMovement("AppCustomHeaders", "Mensajes personalizados App", Accion, cdgimnasio, DatosOriginales, Datosnuevos);

                return true;
            }
        }
    }
}
