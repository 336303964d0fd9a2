/*
 * Manages cancellation reasons stored in gim_motivos, each scoped by cdgimnasio and numbered by
 * mot_Numero. Read methods feed lists and dropdowns, while Insert, Update and InsertUpdate write
 * rows and then record an audit entry through MovementsBll, with the row's JSON from
 * ConvertEntityToJSON as the before and after images. New numbers are taken as the highest
 * existing mot_Numero for the gym plus one, worked out in memory from the loaded rows. Each method
 * opens its own data context, some passing the gym code to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System.Linq.Expressions;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class MotivosBLL
    {
        //Recibe el desplegable y le asigna los valores traidos de la base de datos.
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            // The list comes from listadoMotivos, so only the given gym's reasons are bound, with
            // mot_Numero as item value and mot_Descripcion as text.
            ddl.DataSource = listadoMotivos(cdgimnasio);
            ddl.DataValueField = "mot_Numero";
            ddl.DataTextField = "mot_Descripcion";
            ddl.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the existing
            // items, which would drop an item added earlier.
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }
        public gim_motivos getMotivos(int Codigo, int cdgimnasio)
        {

            using (var db = new AbstractEntityDataContext())
            {
                // Returns null when the gym has no reason with that number.
                var motivos = db.gim_motivos.FirstOrDefault(p => p.mot_Numero == Codigo && p.cdgimnasio == cdgimnasio);
                return motivos;
            }
        }
        public List<gim_motivos> listadoMotivos(int cdgimnasio)
        {

            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                var motivos = db.gim_motivos.Where(mc => mc.cdgimnasio == cdgimnasio).ToList();
                return motivos;
            }
        }

        //Metodo para cargar desplegable
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                // The query itself has no cdgimnasio filter; the only gym scoping is the code
                // passed to the context constructor.
                var g = db.gim_motivos.Select(t => new DropDownInfoEntityString()
                {
                    Value = t.mot_Numero.ToString(),
                    Description = t.mot_Descripcion
                });
                return g.ToList();
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfoClient(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Value holds the description rather than the number, so a selected item carries
                // the reason's text.
                var g = db.gim_motivos.Select(t => new DropDownInfoEntityString()
                {
                    Value = t.mot_Descripcion,
                    Description = t.mot_Descripcion
                });
                return g.ToList();
            }
        }

        //Generacion del consecutivo del Motivo de cancelacion
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_motivos> listMotivos = new List<gim_motivos>();
            listMotivos = listadoMotivos(cdgimnasio);
            // Example: existing numbers 1, 2 and 5 give 6; a gym with no reasons gets 1.
            int Id = 1;
            if (listMotivos != null && listMotivos.Count > 0)
                Id = listMotivos.Max(p => p.mot_Numero) + 1;
            return Id;
        }
        //Insertar un motivo de cancelacion
        public void Insert(gim_motivos motivo)
        {
            using (var db = new AbstractEntityDataContext())
            {

                gim_motivos movimiento = new gim_motivos();
                // Any incoming mot_Numero is overwritten with the next consecutive number for the
                // gym.
                motivo.mot_Numero = getIdConsecutivo(motivo.cdgimnasio);

                // getMotivos uses its own context, so this check reads what is already saved, not
                // the pending insert.
                movimiento = getMotivos(motivo.mot_Numero, motivo.cdgimnasio);
                if (movimiento != null)
                    throw new Exception("No se puede guardar el motivo de cancelación: " + motivo.mot_Descripcion + " porque ya existe");
                db.gim_motivos.InsertOnSubmit(motivo);

                // Changes are submitted before the audit entry is built, so the logged JSON
                // reflects the row as saved.
                db.SubmitChanges();
                MovementsBll mov = new MovementsBll(motivo.cdgimnasio);
                // The login comes from the session employee and falls back to an empty string when
                // it is null.
                String Login = mov.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_motivos> converter = new ConvertEntityToJSON<gim_motivos>();
                var movimientos = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = Login,
                    TableName = "gim_motivos",
                    TableNameShow = "Motivos de cancelación",
                    TypeMovemnt = "I",
                    cdgimnasio = motivo.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = converter.GetJSONFromEntity(motivo),
                };
                // The audit movement is written only when a login is known; otherwise the insert
                // stands without a log entry.
                if (!String.IsNullOrEmpty(Login))
                {
                    mov.Insert(movimientos);
                }
            }
        }
        //Actualizar un motivo de cancelacion
        public void Update(gim_motivos motcancel)
        {
            using (var db = new AbstractEntityDataContext())
            {
                gim_motivos result = new gim_motivos();
                // The row is matched by both number and gym; a missing row stops the update with
                // an exception before anything changes.
                result = db.gim_motivos.FirstOrDefault(p => p.mot_Numero == motcancel.mot_Numero && p.cdgimnasio == motcancel.cdgimnasio);
                if (result == null)
                    throw new Exception("No se econtró el motivo a modificar");

                MovementsBll mov = new MovementsBll(result.cdgimnasio);
                String Login = mov.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_motivos> converter = new ConvertEntityToJSON<gim_motivos>();
                var movimientos = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = Login,
                    TableName = "gim_motivos",
                    TableNameShow = "Motivos de cancelación",
                    TypeMovemnt = "U",
                    cdgimnasio = result.cdgimnasio,
                    RegisterBefore = converter.GetJSONFromEntity(result),
                };
                // Only the description and the replica flag are copied from the incoming object;
                // codigo_string and other fields keep their stored values.
                result.bool_modificado_replica = motcancel.bool_modificado_replica;
                result.mot_Descripcion = motcancel.mot_Descripcion;
                result.bool_modificado_replica = motcancel.bool_modificado_replica;
                db.SubmitChanges();
                movimientos.RegisterAfter = converter.GetJSONFromEntity(result);
                if (!String.IsNullOrEmpty(Login))
                {
                    mov.Insert(movimientos);
                }
            }
        }

        //Aqui se traen el codigo y la descripción para poder insertar o actualizar un motivo
        //Dependiendo del parametro que se reciba.


        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            gim_motivos motivos = new gim_motivos();

            //Insertar
            if ((eDatos.Value == "0") || (eDatos.Value == "") || eDatos.Value == null)
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    List<gim_motivos> listMotivos = new List<gim_motivos>();
                    // Numbering follows the same max-plus-one rule as getIdConsecutivo, but reads
                    // through this method's context.
                    listMotivos = listMotivos = listMotivos = listMotivos = db.gim_motivos.Where(p => p.cdgimnasio == cdgimnasio).ToList();
                    int Id = 1;
                    if (listMotivos != null && listMotivos.Count > 0)
                        Id = listMotivos.Max(p => p.mot_Numero) + 1;
                        motivos.cdgimnasio = cdgimnasio;
                        motivos.codigo_string = eDatos.Value1;
                        motivos.mot_Descripcion = eDatos.Description;
                        // The row is marked as modified and flagged for replication, both on
                        // insert and on update.
                        motivos.mot_modificado = 1;
                        motivos.bits_replica = "111111111111111111111111111111";
                        motivos.bool_modificado_replica = true;
                        motivos.mot_Numero = Id;
                        db.gim_motivos.InsertOnSubmit(motivos);
                        db.SubmitChanges();
                        MovementsBll mov = new MovementsBll(motivos.cdgimnasio);

                        ConvertEntityToJSON<gim_motivos> converter = new ConvertEntityToJSON<gim_motivos>();

                        string oldRegister = string.Empty;
                        string newRegister = converter.GetJSONFromEntity(motivos);

                        // The audit entry has an empty before image and the saved row as after
                        // image, with "I" as the movement type.
                        mov.InsertMovement("gim_motivos", "Motivos", "I", motivos.cdgimnasio, oldRegister, newRegister);
                    
                    return true;
                }
            }
            //Update
            else if ((eDatos.Value != "0") && (eDatos.Value != "") && eDatos.Value != null)
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    // mot_Numero is compared as a string, so Value must match its plain text form;
                    // "07" would not find reason 7.
                    motivos = db.gim_motivos.FirstOrDefault(p => p.mot_Numero.ToString() == eDatos.Value && p.cdgimnasio == cdgimnasio);
                    if (motivos == null)
                    {
                        throw new Exception("No se encontró el uso de comprobante a editar.");
                    }

                    MovementsBll mov = new MovementsBll(motivos.cdgimnasio);

                    ConvertEntityToJSON<gim_motivos> converter = new ConvertEntityToJSON<gim_motivos>();

                    // The before image is taken while the loaded row still holds its stored
                    // values.
                    string oldRegister = converter.GetJSONFromEntity(motivos);

                    motivos.codigo_string = eDatos.Value1;
                    motivos.mot_Descripcion = eDatos.Description;
                    motivos.mot_modificado = 1;
                    motivos.bits_replica = "111111111111111111111111111111";
                    motivos.bool_modificado_replica = true;
                    db.SubmitChanges();
                    string newRegister = converter.GetJSONFromEntity(motivos);

                    // The update is logged with type "U" and both JSON images.
                    mov.InsertMovement("gim_motivos", "Motivos", "U", motivos.cdgimnasio, oldRegister, newRegister);
                    return true;
                }
            }
            return false;
        }

        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Results are sorted by description, and Distinct drops rows whose description,
                // number and code are all the same; Value and Value1 match the fields InsertUpdate
                // reads back.
                var g = (from p in db.gim_motivos
                         where p.cdgimnasio == cdgimnasio
                         orderby p.mot_Descripcion
                         select new DropDownInfoEntityString3
                         {
                             Description = p.mot_Descripcion,
                             Value = p.mot_Numero.ToString(),
                             Value1 = p.codigo_string
                         }).Distinct();
                return g.ToList();
            }
        }
    }
}
