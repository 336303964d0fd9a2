/*
 * Reads and writes fingerprint records (gim_huellas) for a gym. Each public method opens its own
 * data context through instanciaOBJCn, which uses the gym-specific constructor when the instance
 * was built with a nonzero gym code. Reads are materialized with ToList or FirstOrDefault before
 * the context is disposed, then mapped to eHuellas carrying the fingerprint either as base64 text
 * or as raw bytes, or to a DataTable. An insert takes the next per-gym id from GetConsecutivo on
 * the same context before submitting, and a delete finds a single record by id and removes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class HuellaBll
    {
        /// <summary>
        /// Zero selects the parameterless data context; any other value is passed to the
        /// gym-specific context and also scopes Elimnar.
        /// </summary>
        private int _cdgimnasio = 0;
        public HuellaBll()
        {
            _cdgimnasio = 0;
        }
        public HuellaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// A new context is returned on every call, and the calling method disposes it with its
        /// using block.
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
        /// Returns null when no record has this id. The query is not limited to the instance's gym.
        /// </summary>
        public gim_huellas Get(int id)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                return oDataContext.gim_huellas
                     .FirstOrDefault(p => p.hue_id == id);
            }
        }
        /// <summary>
        /// The gym comes from the argument, not from the field. Only cc is trimmed, so stored
        /// values with spaces do not match. Returns the first match, or null.
        /// </summary>
        public gim_huellas ClienteHuella(string cc, int cdgimnasio)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                return oDataContext.gim_huellas
                     .FirstOrDefault(p => p.hue_identifi.ToString() == cc.Trim() && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Rows with a null hue_dato are skipped, so the list can be shorter than the number of
        /// matching rows, or empty.
        /// </summary>
        public List<eHuellas> ClienteHuellaLista(string cc, int cdgimnasio)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                // ToList runs the query here, while the context is still open; a deferred query
                // enumerated after disposal would fail.
                var datos = oDataContext.gim_huellas.Where(h => h.hue_identifi.ToString() == cc.Trim() && h.cdgimnasio == cdgimnasio)
                .ToList();

                var huellas = new List<eHuellas>();
                foreach (var huU in datos)
                {
                    if (huU.hue_dato != null)
                    {
                        byte[] byt1 = huU.hue_dato.ToArray();
                        // Each fingerprint is sent as base64 in byteHuella.
                        var base64 = Convert.ToBase64String(byt1);
                        huellas.Add(new eHuellas()
                        {
                            identification = huU.hue_identifi,
                            byteHuella = base64
                        });
                    }
                }

                
                return huellas;
            }
        }
        /// <summary>
        /// Same mapping as ClienteHuellaLista, over every fingerprint of the gym with no
        /// identification filter.
        /// </summary>
        public List<eHuellas> ClienteHuellaListaGym(int cdgimnasio)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                var datos = oDataContext.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio)
                .ToList();
                              
                var huellas = new List<eHuellas>();
                foreach (var huU in datos)
                {
                    if (huU.hue_dato != null)
                    {
                        byte[] byt1 = huU.hue_dato.ToArray();
                        var base64 = Convert.ToBase64String(byt1);
                        huellas.Add(new eHuellas()
                        {
                            identification = huU.hue_identifi,
                            byteHuella = base64
                        });
                    }
                }
                return huellas;
            }
        }
        /// <summary>
        /// Returns all of the gym's rows, including those with null hue_dato, converted whole to a
        /// DataTable by FuncionesGenerales.
        /// </summary>
        public DataTable ClienteHuellaListaGymTabla(int cdgimnasio)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                DataTable dtPlanesUsuario = new DataTable();
                var datos = oDataContext.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio)
                .ToList();


                FuncionesGenerales dt = new FuncionesGenerales();
                dtPlanesUsuario = dt.LINQToDataTable<gim_huellas>(datos);

                dtPlanesUsuario.TableName = "dtPlanesUsuario";

                return dtPlanesUsuario;
            }
        }
        /// <summary>
        /// Same as ClienteHuellaListaGym, but it fills Huellabyte with the raw bytes and leaves
        /// byteHuella unset.
        /// </summary>
        public List<eHuellas> ClienteHuellaListaGym2(int cdgimnasio)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                var datos = oDataContext.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio)
                .ToList();

                var huellas = new List<eHuellas>();
                foreach (var huU in datos)
                {
                    if (huU.hue_dato != null)
                    {
                        byte[] byt1 = huU.hue_dato.ToArray();
                        huellas.Add(new eHuellas()
                        {
                            identification = huU.hue_identifi,
                            Huellabyte = byt1
                        });
                    }
                }
                return huellas;
            }
        }
        public List<eHuellas> ClienteHuellaListaGymIdentif(int cdgimnasio, string identifi)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                // Matches when identifi occurs within the tail of hue_identifi that is as long as
                // identifi. Example: hue_identifi "12345", identifi "45" gives start 3, tail "45".
                // When identifi is as long or longer, the start is clamped to 0, so the whole
                // value is searched.
                var datos = oDataContext.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio && h.hue_identifi.Substring(h.hue_identifi.Length - identifi.Length <= 0 ? 0 : h.hue_identifi.Length - identifi.Length, h.hue_identifi.Length).Contains(identifi))
                .ToList();

                var huellas = new List<eHuellas>();
                foreach (var huU in datos)
                {
                    if (huU.hue_dato != null)
                    {
                        byte[] byt1 = huU.hue_dato.ToArray();
                        var base64 = Convert.ToBase64String(byt1);
                        huellas.Add(new eHuellas()
                        {
                            identification = huU.hue_identifi,
                            byteHuella = base64
                        });
                    }
                }

                return huellas;
            }
        }

        #region Consecutivo
        /// <summary>
        /// Next id is the largest hue_id within the gym plus one. Ids 4 and 7 give 8, and a gym
        /// with no rows gives 1. The caller supplies the context so the id is read inside the
        /// context that will insert.
        /// </summary>
        public int GetConsecutivo(int cdgimnasio, AbstractEntityDataContext db)
        {
            int ac_id = 0;
            List<gim_huellas> dvt = new List<gim_huellas>();
            dvt = db.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio).OrderByDescending(h => h.hue_id).ToList();
            if (dvt != null && dvt.Count > 0)
            {
                ac_id = dvt.Max(p => p.hue_id) + 1;
            }
            else
            {
                ac_id++;
            }
            return ac_id;
        }
        #endregion
        #region 5- Insert and Delete
        /// <summary>
        /// Overwrites any hue_id the caller set. It returns true on success; failures reach the
        /// caller as exceptions from SubmitChanges.
        /// </summary>
        public bool InsertarHuella(gim_huellas huella)
        {
            using (var db = instanciaOBJCn())
            {
                // A timeout of 0 removes the time limit on the commands this context runs.
                db.CommandTimeout = 0;
                huella.hue_id = GetConsecutivo(huella.cdgimnasio, db);
                // Marks the new record as modified for replication, together with the fixed bits
                // string and hue_modificado.
                huella.bool_modificado_replica = true;
                huella.bits_replica = "111111111111111111111111111111";

                huella.hue_modificado = 1;
                db.gim_huellas.InsertOnSubmit(huella);
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Throws when no fingerprint has this id. When the instance was built for a gym, the
        /// lookup is limited to that gym; otherwise it is by hue_id alone, and hue_id is only
        /// unique within a gym, so this deletes the first match from any gym.
        /// </summary>
        public bool Elimnar(int id)
        {
            using (var oDataContext = instanciaOBJCn())
            {
                var myType = new gim_huellas();
                myType = oDataContext.gim_huellas
                    .FirstOrDefault(p => p.hue_id == id && (_cdgimnasio == 0 || p.cdgimnasio == _cdgimnasio));
                if (myType == null)
                    throw new Exception("No se encontró una huella");

                // Delete is queued and only sent to the database by SubmitChanges on the same
                // context.
                oDataContext.gim_huellas.DeleteOnSubmit(myType);
                oDataContext.SubmitChanges();
                
                return true;
            }
        }
        #endregion
    }
}
