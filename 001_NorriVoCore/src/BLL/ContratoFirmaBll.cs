/*
 * Handles signed-contract data for a gym. It runs the sp_ValidaContratos check procedure, numbers
 * new gim_detalle_contrato rows and stores the question answers a client accepts when signing.
 * Contract numbers are kept per gym: the highest existing dtcont_numcontrato plus one, or 1 for a
 * gym's first contract. InsertarContratoDetalle assigns that number, saves the row and then
 * records a movement through MovementsBll, while InsertarPreguntaDetalle only saves. Each method
 * opens a context for the gym given in the entity or argument, except ConsecutivoDetalleContrato,
 * which works in the caller's context.
 */
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class ContratoFirmaBll
    {
        #region [ Consultas y Aciones Contratos AlleNor]

        /// <summary>
        /// Consultar los datos de los contratos firmados
        /// </summary>
        /// <param name="strAccion">Tipo de contrato </param>
        /// <param name="strIdentificacion">documento Identidad del cliente</param>
        /// <param name="tipocontrato">Id contrato</param>
        /// <param name="cdgimnasio">Id gimnasio</param>
        /// <returns></returns>
        public DataTable ConsultaSp(string strAccion, string strIdentificacion, int tipocontrato, int cdgimnasio)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext(cdgimnasio))
            {
                // Only the connection string is taken from the gym's data context. The procedure
                // runs on a separate SqlConnection, which the adapter opens and closes around
                // Fill.
                string strConn = idbContext.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strConn))
                {
                    using (SqlCommand cm = new SqlCommand("sp_ValidaContratos", cn))
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 removes the command time limit.
                        cm.CommandTimeout = 0;
                        cm.Parameters.AddWithValue("@strAccion", strAccion);
                        cm.Parameters.AddWithValue("@strIdentificacion", strIdentificacion);
                        cm.Parameters.AddWithValue("@tipocontrato", tipocontrato);
                        cm.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        using (SqlDataAdapter da = new SqlDataAdapter(cm))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Obtener el Consecutivo del Contrato de acuerdo al gimnasio Official
        /// </summary>
        /// <param name="cdgimnasio">Id gimnasio</param>
        /// <returns>int</returns>
        public int ConsecutivoDetalleContrato(int cdgimnasio, AbstractEntityDataContext db)
        {
            int numContrato = 1;
            // This changes the timeout of the caller's context, and the change stays in effect
            // after the method returns.
            db.CommandTimeout = 0;
            // Example: if the gym's highest contract number is 57, the result is 58; a gym with no
            // contracts gets 1.
            gim_detalle_contrato detalle = db.gim_detalle_contrato.OrderByDescending(e =>e.dtcont_numcontrato).Where(p => p.cdgimnasio == cdgimnasio).FirstOrDefault();
            if (detalle != null)
            {
                var ultimoCont =detalle.dtcont_numcontrato ;
                numContrato = detalle.dtcont_numcontrato+1;   
            }
            return numContrato;
        }

        /// <summary>
        /// Metodo que inserta el consecutivo del contrato para un cliente en particular
        /// </summary>
        /// <param name="detalle"></param>
        /// <returns>number of contract</returns>
        public int InsertarContratoDetalle(gim_detalle_contrato detalle)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext(detalle.cdgimnasio))
            {
                idbContext.CommandTimeout = 0;
                int numContrato = 1;
                gim_detalle_contrato detall = idbContext.gim_detalle_contrato.OrderByDescending(e => e.dtcont_numcontrato).Where(p => p.cdgimnasio == detalle.cdgimnasio).FirstOrDefault();
                if (detall != null)
                {
                    var ultimoCont = detall.dtcont_numcontrato;
                    numContrato = detall.dtcont_numcontrato + 1;
                }
                // Any number the caller set is overwritten with the computed one, and that same
                // number is returned.
                detalle.dtcont_numcontrato = numContrato;
                detalle.bits_replica = "111111111111111111111111111111";
                detalle.bool_modificado_replica = true;
                detalle.dtcont_modificado = 1;
                idbContext.gim_detalle_contrato.InsertOnSubmit(detalle);
                idbContext.SubmitChanges();
                MovementsBll movementsBll = new MovementsBll(detalle.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_detalle_contrato> entityToJSON = new Helpers.ConvertEntityToJSON<gim_detalle_contrato>();
                string sendJSON = string.Empty;
                // dtcont_huella_cliente and dtcont_firma_cliente are cleared only on the in-memory
                // entity, after SubmitChanges has already stored them. No later submit runs on
                // this context, and the caller's object comes back without these two fields. The
                // movement is logged with an empty send JSON.
                detalle.dtcont_huella_cliente = null;
                detalle.dtcont_firma_cliente = null;
                string receivedJSON = entityToJSON.GetJSONFromEntity(detalle);
                movementsBll.InsertMovement("gim_detalle_contrato", "Contratos", "I", detalle.cdgimnasio,sendJSON,receivedJSON);
                return numContrato;
            }
        }

        /// <summary>
        /// Metodo para insertar detalle de las preguntas que acepta un cliente al momento de firmar un contrato
        /// </summary>
        /// <param name="preguntas">Entidad de gim_detalle_preguntas</param>
        public bool InsertarPreguntaDetalle(gim_detalle_preguntas preguntas)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext(preguntas.cdgimnasio))
            {
                idbContext.CommandTimeout = 0;
                // The same replica fields as a contract row are set here, but no movement is
                // recorded for question answers.
                preguntas.detpreg_modificado = 1;
                preguntas.bits_replica = "111111111111111111111111111111";
                preguntas.bool_modificado_replica = true;
                idbContext.gim_detalle_preguntas.InsertOnSubmit(preguntas);
                idbContext.SubmitChanges();
                return true;
            }
        }

        #endregion
    }
}
