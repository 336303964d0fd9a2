/*
 * Reads and writes per-user registration step rows (gim_Pasos_Registro) for one gym through a LINQ
 * to SQL style data context. Every public method opens its own short-lived context through
 * instanciaOBJCn, which chooses the context constructor from the gym code given when this object
 * was built. Lookups match the user by trimmed string and gym code and order by step number, so
 * the highest step counts as the current one. The insert methods first call GetPaso, which opens a
 * second context, to skip steps already recorded. Bulk changes to the modified flag go to a stored
 * procedure over a plain SqlConnection.
 */
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds only the gym code used to pick the data context, so instances carry no open connection
    /// or cached rows.
    /// </summary>
    [Serializable]
    public class PasosRegistroBll
    {
        /// <summary>
        /// Zero means the parameterless data context is used, and any other value is passed to the
        /// gym-specific context constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public PasosRegistroBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public PasosRegistroBll()
        {
            _cdgimnasio = 0;
        }

        public List<gim_Pasos_Registro> GetPasosDelUsuario(string usuario, int cdgimansio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Ascending order puts step 1 (or the lowest recorded step) first, and a user with
                // no steps gets an empty list rather than null.
                return cn.gim_Pasos_Registro.Where(pr => pr.pr_str_Usuario.Trim() == usuario.Trim() && pr.cdgimnasio == cdgimansio).OrderBy(pr => pr.pr_int_Numero_Paso).ToList();
            }
        }

        public gim_Pasos_Registro GetPasoActualByUsuarioYGym(string usuario, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // The highest recorded step number is taken as the current step. For example, with
                // steps 1, 2 and 3 stored it returns step 3, and with none it returns null.
                return cn.gim_Pasos_Registro.Where(paso => paso.pr_str_Usuario.Trim() == usuario.Trim() && paso.cdgimnasio == cdgimnasio).OrderByDescending(paso => paso.pr_int_Numero_Paso).FirstOrDefault();
            }
        }

        public gim_Pasos_Registro GetPasoActualByUsuarioYGymOtherRegister(string usuario, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Same as GetPasoActualByUsuarioYGym, but rows with step 4 are ignored. For
                // example, steps 1–4 yield step 3, while steps 1–5 still yield step 5.
                return cn.gim_Pasos_Registro.Where(paso => paso.pr_str_Usuario.Trim() == usuario.Trim() && paso.cdgimnasio == cdgimnasio && paso.pr_int_Numero_Paso != 4).OrderByDescending(paso => paso.pr_int_Numero_Paso).FirstOrDefault();
            }
        }

        public List<gim_Pasos_Registro> GetStepsUser(int idGym, string idClient)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // The client's mail is matched against the step user with plain equality, without
                // the Trim used elsewhere. The gym code filters both tables so that a mail shared
                // across gyms does not mix rows.
                var query = from cl in cn.gim_clientes
                            join pr in cn.gim_Pasos_Registro
                            on cl.cli_mail equals pr.pr_str_Usuario
                            where cl.cdgimnasio == idGym && pr.cdgimnasio == idGym && cl.cli_identifi == idClient
                            orderby pr.pr_int_Numero_Paso
                            select pr;
                return query.ToList();
            }
        }

        public gim_Pasos_Registro GetPaso(string usuario, int NumeroPaso, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // User, step number and gym together pick at most one logical step, so this
                // returns that row or null.
                return cn.gim_Pasos_Registro.Where(paso => paso.pr_str_Usuario.Trim() == usuario.Trim() && paso.pr_int_Numero_Paso == NumeroPaso && paso.cdgimnasio == cdgimnasio).OrderByDescending(paso => paso.pr_int_Numero_Paso).FirstOrDefault();
            }
        }

        public bool InsertarPaso(string usuario, int cdgimnasio, int NumeroPaso, string URL)
        {
            try
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    gim_Pasos_Registro OBJPasos_Registro = new gim_Pasos_Registro();
                    // The duplicate check runs in GetPaso's own context, not in cn, so it is a
                    // separate read before the insert.
                    OBJPasos_Registro = GetPaso(usuario, NumeroPaso, cdgimnasio);
                    if (OBJPasos_Registro != null)
                        return false;
                    gim_Pasos_Registro OBJPasos_Registro2 = new gim_Pasos_Registro();

                    OBJPasos_Registro2.pr_str_Usuario = usuario.Trim();
                    OBJPasos_Registro2.cdgimnasio = cdgimnasio;
                    OBJPasos_Registro2.pr_int_Numero_Paso = NumeroPaso;
                    OBJPasos_Registro2.pr_str_URL = URL.Trim();
                    // The date is local server time from DateTime.Now, not taken from the caller.
                    OBJPasos_Registro2.pr_Fecha = DateTime.Now;
                    // New rows are flagged with 1, while Update resets the flag to 0.
                    OBJPasos_Registro2.pr_modificado = 1;
                    OBJPasos_Registro2.bits_replica = "111111111111111111111111111111";
                    cn.gim_Pasos_Registro.InsertOnSubmit(OBJPasos_Registro2);
                    cn.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every exception, including database errors from SubmitChanges, is written to the
                // error log and turned into false instead of being thrown.
                Errores.dLogs log = new Errores.dLogs();
                log.EscribirError(ex);
                return false;
            }

        }

        public bool InsertarPaso1(string usuario, int cdgimnasio, int NumeroPaso, string URL)
        {
            try
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    gim_Pasos_Registro OBJPasos_Registro = new gim_Pasos_Registro();
                    OBJPasos_Registro = GetPaso(usuario, NumeroPaso, cdgimnasio);
                    // Unlike InsertarPaso, an existing step returns true, so true here means the
                    // step is recorded, whether it was added now or earlier.
                    if (OBJPasos_Registro != null)
                        return true;
                    gim_Pasos_Registro OBJPasos_Registro2 = new gim_Pasos_Registro();

                    OBJPasos_Registro2.pr_str_Usuario = usuario.Trim();
                    OBJPasos_Registro2.cdgimnasio = cdgimnasio;
                    OBJPasos_Registro2.pr_int_Numero_Paso = NumeroPaso;
                    OBJPasos_Registro2.pr_str_URL = URL.Trim();
                    OBJPasos_Registro2.pr_Fecha = DateTime.Now;
                    OBJPasos_Registro2.pr_modificado = 1;
                    OBJPasos_Registro2.bits_replica = "111111111111111111111111111111";
                    cn.gim_Pasos_Registro.InsertOnSubmit(OBJPasos_Registro2);
                    cn.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Errores.dLogs log = new Errores.dLogs();
                log.EscribirError(ex);
                return false;
            }

        }
        /// <summary>
        /// Copies the caller's user, URL, date and modified flag as given, with no trimming and no
        /// defaults. Exceptions are not caught, and an existing step makes the call a silent no-op.
        /// </summary>
        public void Insert(gim_Pasos_Registro Pasos_Registro)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_Pasos_Registro OBJPasos_Registro = new gim_Pasos_Registro();
                gim_Pasos_Registro OBJPasos_Registro2 = new gim_Pasos_Registro();

                // The duplicate check uses the caller's values, and GetPaso trims the user when
                // comparing.
                OBJPasos_Registro = GetPaso(Pasos_Registro.pr_str_Usuario,
                   Pasos_Registro.pr_int_Numero_Paso, Pasos_Registro.cdgimnasio);
                if (OBJPasos_Registro == null)
                {

                    OBJPasos_Registro2.pr_str_Usuario = Pasos_Registro.pr_str_Usuario;
                    OBJPasos_Registro2.pr_int_Numero_Paso = Pasos_Registro.pr_int_Numero_Paso;
                    OBJPasos_Registro2.pr_str_URL = Pasos_Registro.pr_str_URL;
                    OBJPasos_Registro2.pr_Fecha = Pasos_Registro.pr_Fecha;
                    OBJPasos_Registro2.pr_modificado = Pasos_Registro.pr_modificado;
                    OBJPasos_Registro2.cdgimnasio = Pasos_Registro.cdgimnasio;
                    OBJPasos_Registro2.bits_replica = "111111111111111111111111111111";
                    cn.gim_Pasos_Registro.InsertOnSubmit(OBJPasos_Registro2);
                    cn.SubmitChanges();
                }
            }
        }

        public void Update(gim_Pasos_Registro Pasos_Registro)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_Pasos_Registro OBJPasos_Registro = new gim_Pasos_Registro();
                // The row is found by trimmed user, step number and gym, which are the same three
                // keys GetPaso uses.
                OBJPasos_Registro = cn.gim_Pasos_Registro.Where(paso => paso.pr_str_Usuario.Trim() == Pasos_Registro.pr_str_Usuario.Trim() && paso.pr_int_Numero_Paso == Pasos_Registro.pr_int_Numero_Paso
                   && paso.cdgimnasio == Pasos_Registro.cdgimnasio).OrderByDescending(paso => paso.pr_int_Numero_Paso).FirstOrDefault();
                if (OBJPasos_Registro == null)
                    throw new Exception("No se encontró pasos registro a editar.");

                OBJPasos_Registro.cdgimnasio = Pasos_Registro.cdgimnasio;
                OBJPasos_Registro.pr_str_Usuario = Pasos_Registro.pr_str_Usuario;
                OBJPasos_Registro.pr_int_Numero_Paso = Pasos_Registro.pr_int_Numero_Paso;
                OBJPasos_Registro.pr_str_URL = Pasos_Registro.pr_str_URL;
                OBJPasos_Registro.pr_Fecha = Pasos_Registro.pr_Fecha;
                // The flag is forced to 0 no matter what value the caller passes.
                OBJPasos_Registro.pr_modificado = 0;
                OBJPasos_Registro.bits_replica = "111111111111111111111111111111";
                cn.SubmitChanges();
            }
        }

        public bool DeletePaso(string usuario, int NumeroPaso, int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    gim_Pasos_Registro OBJPasos_Registro = new gim_Pasos_Registro();
                    // FirstOrDefault deletes at most one row even if several match the trimmed
                    // user, step and gym.
                    OBJPasos_Registro = cn.gim_Pasos_Registro.Where
                       (pr => pr.pr_str_Usuario.Trim() == usuario.Trim() && pr.pr_int_Numero_Paso == NumeroPaso && pr.cdgimnasio == cdgimnasio).FirstOrDefault();

                    cn.gim_Pasos_Registro.DeleteOnSubmit(OBJPasos_Registro);
                    cn.SubmitChanges();

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public List<gim_Pasos_Registro> listaPasosRegistro(int idGimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Rows come from the listarPasosRegistroWeb procedure result and are copied into
                // new, unattached entities. Only the six fields below are carried over, so
                // bits_replica stays unset.
                var query = cn.listarPasosRegistroWeb(idGimnasio).ToList();
                List<gim_Pasos_Registro> listaSalida = new List<gim_Pasos_Registro>();

                // When the procedure returns no rows, the method still returns an empty list
                // rather than null.
                if (query != null)
                {
                    if (query.Count > 0)
                    {
                        foreach (var elemento in query)
                        {
                            gim_Pasos_Registro pr = new gim_Pasos_Registro();
                            pr.pr_str_Usuario = elemento.pr_str_Usuario;
                            pr.pr_int_Numero_Paso = elemento.pr_int_Numero_Paso;
                            pr.pr_str_URL= elemento.pr_str_URL;
                            pr.pr_Fecha = elemento.pr_Fecha;
                            pr.pr_modificado = elemento.pr_modificado;
                            pr.cdgimnasio = elemento.cdgimnasio;
                            listaSalida.Add(pr);
                        }
                    }
                }

                return listaSalida;
            }
        }

        public bool listaPasosRegistroModificarEstado(System.Data.DataTable dtPasosRegistro, int idGimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // The data context supplies only the connection string, and the table-valued
                // parameter needs a plain SqlCommand.
                using (var connection = new System.Data.SqlClient.SqlConnection(cn.Connection.ConnectionString.ToString()))
                {
                    connection.Open();

                    // Create and execute the stored procedure as a nonquery.
                    using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "dbo.spActualizarModificadoNetToWebConDataTable";
                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // The DataTable is sent as a structured parameter of the table type
                        // dbo.PasosModificar, so its columns must follow that type's column order
                        // and types.
                        System.Data.SqlClient.SqlParameter parameter = command.Parameters.AddWithValue("@dtPasos", dtPasosRegistro);
                        parameter.SqlDbType = System.Data.SqlDbType.Structured;
                        parameter.TypeName = "dbo.PasosModificar";

                        parameter = command.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        parameter.SqlDbType = System.Data.SqlDbType.Int;

                        // No result is read back, and an exception from the procedure propagates
                        // to the caller.
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                // True is returned whenever no exception occurred, even if the procedure matched
                // no rows.
                return true;
            }
        }

        /// <summary>
        /// Each call returns a new context that the caller must dispose, which every method here
        /// does with a using block.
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
    }
}
