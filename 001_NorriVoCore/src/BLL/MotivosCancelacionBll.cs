/*
 * Reads, inserts and updates the cancellation reasons in gim_motivoscancel and fills a web
 * drop-down with them. The class has no gym-code field: every method opens the parameterless data
 * context, and the cdgimnasio arguments only filter rows. New codes are the highest code in the
 * gym plus one. Insert and Update build movement entries with JSON snapshots through MovementsBll
 * and store them only when a session login exists.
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
    public class MotivosCancelacionBll
    {
        #region funcionalidades
        /// <summary>
        /// Binds the gym's reasons in whatever order listadoMotivos returns them, since it has no
        /// orderby, with the code as value and the description as text. The "SELECCIONE" entry is
        /// inserted after DataBind so that binding does not remove it.
        /// </summary>
        public System.Web.UI.WebControls.DropDownList llenarDDL(System.Web.UI.WebControls.DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoMotivos(cdgimnasio);
            ddl.DataValueField = "motcancel_codigo";
            ddl.DataTextField = "motcancel_descripcion";
            ddl.DataBind();
            ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Returns null when the code does not exist for that gym; Insert relies on this to detect
        /// a clash.
        /// </summary>
        public gim_motivoscancel getMotivoCancel(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var consulta = (from p in dc.gim_motivoscancel
                                where p.motcancel_codigo == Codigo &&
                                p.cdgimnasio == cdgimnasio
                                select p).FirstOrDefault();

                return consulta;
            }
        }

        public List<gim_motivoscancel> listadoMotivos(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var consulta = (from mc in dc.gim_motivoscancel
                                where mc.cdgimnasio == cdgimnasio
                                select mc);
                return consulta.ToList();
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                // Ordered by code, not by description; Distinct applies to the description/value
                // pairs, where Value is the code as text.
                var consulta = (from motivosCancelacion in dc.gim_motivoscancel
                                where motivosCancelacion.cdgimnasio == cdgimnasio
                                orderby motivosCancelacion.motcancel_codigo
                                select new DropDownInfoEntityString
                                {
                                    Description = motivosCancelacion.motcancel_descripcion,
                                    Value = motivosCancelacion.motcancel_codigo.ToString()
                                }).Distinct();
                return consulta.ToList();
            }
        }

        /// <summary>
        /// Highest code in the gym plus one, or 1 for a gym without reasons; codes 3 and 4 give 5.
        /// All of the gym's rows are loaded through listadoMotivos to find the maximum.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var lista = new List<gim_motivoscancel>();
            lista = listadoMotivos(cdgimnasio);
            int result = 1;
            if (lista != null && lista.Count > 0)
                result = lista.Max(p => p.motcancel_codigo) + 1;
            return result;
        }

        #endregion

        #region Metodos para insertar y modificar datos
        public void Insert(gim_motivoscancel motivo)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var motivoEncontrado = new gim_motivoscancel();

                // Any incoming code is overwritten with the next consecutive one. That code is
                // then looked up through getMotivoCancel in its own context; if a row with it
                // already exists, the method throws with the description and nothing is inserted.
                motivo.motcancel_codigo = getIdConsecutivo(motivo.cdgimnasio);
                motivoEncontrado = getMotivoCancel(motivo.motcancel_codigo, motivo.cdgimnasio);
                if (motivoEncontrado != null) throw new Exception(
                    "No se puede guardar el motivo de cancelación: " + motivo.motcancel_descripcion + " porque ya existe");
                dc.gim_motivoscancel.InsertOnSubmit(motivo);
                dc.SubmitChanges();
                /** Movements**/
                var movementsBll = new NorriVo.Core.BLL.MovementsBll(motivo.cdgimnasio);
                var infoUser = movementsBll.GetSessionEmployee();
                string loginModify = infoUser.IdentificacionUsuario ?? string.Empty;
                var entityConvert = new ConvertEntityToJSON<gim_motivoscancel>();
                var movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_motivoscancel",
                    TableNameShow = "Motivos de cancelación",
                    TypeMovemnt = "I",
                    cdgimnasio = motivo.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = entityConvert.GetJSONFromEntity(motivo)
                };
                if (!String.IsNullOrEmpty(loginModify))
                {
                    movementsBll.Insert(movement);
                }
                /** End Movements**/
            }
        }

        public void Update(gim_motivoscancel motcancel)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var motivoEncontrado = new gim_motivoscancel();
                motivoEncontrado = (from p in dc.gim_motivoscancel
                                    where p.motcancel_codigo == motcancel.motcancel_codigo &&
                                    p.cdgimnasio == motcancel.cdgimnasio
                                    select p).FirstOrDefault();
                // Throws when no row matches both code and gym, before any movement is built or
                // any field is touched.
                if (motivoEncontrado == null) throw new Exception("No se econtró el motivo de cancelación a modificar");
                /**Movements**/
                var movementsBll = new NorriVo.Core.BLL.MovementsBll(motivoEncontrado.cdgimnasio);
                var infoUser = movementsBll.GetSessionEmployee();
                string loginModify = infoUser.IdentificacionUsuario ?? string.Empty;
                var entityConvert = new ConvertEntityToJSON<gim_motivoscancel>();
                // RegisterBefore is serialized before the fields are changed, capturing the stored
                // values; RegisterAfter is set after the submit.
                var movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_motivoscancel",
                    TableNameShow = "Motivos de cancelación",
                    TypeMovemnt = "U",
                    cdgimnasio = motivoEncontrado.cdgimnasio,
                    RegisterBefore = entityConvert.GetJSONFromEntity(motivoEncontrado)
                };
                /**End Movements**/
                motivoEncontrado.bool_modificado_replica = motcancel.bool_modificado_replica;
                // Only the replication flag, the description and the modified marker are copied
                // from the argument; all other columns keep their stored values.
                motivoEncontrado.motcancel_descripcion = motcancel.motcancel_descripcion;
                motivoEncontrado.motcancel_modificado = motcancel.motcancel_modificado;
                dc.SubmitChanges();
                movement.RegisterAfter = entityConvert.GetJSONFromEntity(motivoEncontrado);
                if (!String.IsNullOrEmpty(loginModify))
                {
                    movementsBll.Insert(movement);
                }
            }
        }
        #endregion
    }

}
