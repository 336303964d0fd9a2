/*
 * Reads and maintains the branches through which a user is allowed entry for a gym. One method
 * calls the stored procedure spSucursalesPorUsuarioIngreso over a plain SqlConnection and returns
 * its rows as a DataTable. The others query User_Branches_Entry through the data context chosen by
 * instanciaOBJCn. Insert and Update commit first and then log a MovementsTables entry with JSON
 * snapshots. That entry is stored only when the session employee has an identification.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class SucursalesIngresoUsrBll
    {
        /// <summary>
        /// Gym code fixed at construction; instanciaOBJCn uses the parameterless context when it is
        /// 0.
        /// </summary>
        private int _cdgimnasio = 0;

        public SucursalesIngresoUsrBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public SucursalesIngresoUsrBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Takes only the connection string from the data context, then runs the procedure on its
        /// own SqlConnection. The adapter's Fill opens and closes that connection, so no explicit
        /// Open is needed.
        /// </summary>
        public DataTable TablaSucursalIngresoUsuario(int cdgimnasio, string id_usuario, string tipo, string Nit, int idsucursal, bool estado, int idciudad, int iddepartamento)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                string ConnectionString = Cn.Connection.ConnectionString;

                using (SqlConnection SqlConn = new SqlConnection(ConnectionString))
                {
                    DataTable dtSucursalesIngreso = new DataTable("XD");
                    using (SqlCommand Cmd = new SqlCommand("[spSucursalesPorUsuarioIngreso]", SqlConn))
                    {
                        Cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run without a time limit.
                        Cmd.CommandTimeout = 0;

                        // The arguments map one-to-one onto the procedure's parameters, with
                        // estado going to @State. AddWithValue infers the SQL types from the .NET
                        // values.
                        Cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        Cmd.Parameters.AddWithValue("@usuario", id_usuario);
                        Cmd.Parameters.AddWithValue("@Tipo", tipo);
                        Cmd.Parameters.AddWithValue("@Nit", Nit);
                        Cmd.Parameters.AddWithValue("@idsucursal", idsucursal);
                        Cmd.Parameters.AddWithValue("@idciudad", idciudad);
                        Cmd.Parameters.AddWithValue("@iddepartamento", iddepartamento);
                        Cmd.Parameters.AddWithValue("@State", estado);

                        using (SqlDataAdapter sqlda = new SqlDataAdapter(Cmd))
                        {
                            sqlda.Fill(dtSucursalesIngreso);
                            return dtSucursalesIngreso;
                        }
                    }
                }
            }
        }

        public List<User_Branches_Entry> List_User_Branches_Entry(int cdgimnasio, string usuario)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                // Compares against the trimmed user id, so a caller passing " abc " matches rows
                // stored as "abc". Only active rows for the gym are returned.
                return Cn.User_Branches_Entry.Where(u => u.id_gym == cdgimnasio && u.id_user == usuario.Trim() && u.state == true).ToList();
            }
        }

        public List<User_Branches_Entry> List_User_Branches_EntryAll(int cdgimnasio)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                return Cn.User_Branches_Entry.Select(u => u).ToList();
            }
        }

        public User_Branches_Entry Get_User_Branches_Entry(int cdgimnasio, string usuario, int idBranches)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                // There is no state filter here, so an inactive assignment is still found. Returns
                // null when nothing matches the gym, trimmed user and branch.
                return Cn.User_Branches_Entry.Where(u => u.id_gym == cdgimnasio && u.id_user == usuario.Trim() && u.id_branch == idBranches).FirstOrDefault();
            }
        }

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
        /// Finds the stored row by id and gym and copies only its state flag from the argument.
        /// Every other column keeps its stored value.
        /// </summary>
        public void Update(User_Branches_Entry Usr_Branches)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                User_Branches_Entry EUsr_Branches = new User_Branches_Entry();
                EUsr_Branches = Cn.User_Branches_Entry.Where(p => p.id == Usr_Branches.id && p.id_gym == Usr_Branches.id_gym).FirstOrDefault();
                if (EUsr_Branches == null)
                    throw new Exception("No se encontró la sucursal a editar.");

                // The snapshot taken here, before the state changes, becomes RegisterBefore.
                // RegisterAfter is added once SubmitChanges has committed.
                MovementsBll movBll = new MovementsBll(EUsr_Branches.id_gym);
                String usuario = (movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty);
                ConvertEntityToJSON<User_Branches_Entry> jsonEntity = new ConvertEntityToJSON<User_Branches_Entry>();
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = usuario,
                    TableName = (new User_Branches_Entry()).GetType().Name,
                    TableNameShow = "Sucursal Ingreso Usuario",
                    TypeMovemnt = "U",
                    cdgimnasio = Usr_Branches.id_gym,
                    RegisterBefore = jsonEntity.GetJSONFromEntity(EUsr_Branches)
                };

                EUsr_Branches.state = Usr_Branches.state;

                Cn.SubmitChanges();

                mov.RegisterAfter = jsonEntity.GetJSONFromEntity(EUsr_Branches);
                if (!String.IsNullOrEmpty(usuario))
                {
                    movBll.Insert(mov);
                }
            }
        }

        /// <summary>
        /// The row is committed before the audit step. That step's RegisterBefore is empty and its
        /// RegisterAfter is the serialized new row. The movement is skipped when no employee
        /// identification is available.
        /// </summary>
        public void Insert(User_Branches_Entry Usr_Branches)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                cn.User_Branches_Entry.InsertOnSubmit(Usr_Branches);
                cn.SubmitChanges();

                MovementsBll movBll = new MovementsBll(Usr_Branches.id_gym);
                String usuario = (movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty);
                ConvertEntityToJSON<User_Branches_Entry> jsonEntity = new ConvertEntityToJSON<User_Branches_Entry>();
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = usuario,
                    TableName = (new User_Branches_Entry()).GetType().Name,
                    TableNameShow = "Sucursales de Ingreso Usuario",
                    TypeMovemnt = "I",
                    cdgimnasio = Usr_Branches.id_gym,
                    RegisterBefore = String.Empty,
                    RegisterAfter = jsonEntity.GetJSONFromEntity(Usr_Branches)
                };
                if (!String.IsNullOrEmpty(usuario))
                {
                    movBll.Insert(mov);
                }

            }
        }
    }
}
