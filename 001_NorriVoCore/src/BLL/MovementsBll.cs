/*
 * Records and reads an audit trail of table changes for a gym. Every database call opens its own
 * data context from instanciaOBJCn, which is built with the gym id given at construction. Writes
 * build a MovementsTables row stamped with the current time and a login taken from the web
 * session: the employee, the client, or an empty login for API calls. Each row then goes through
 * Insert. Reads filter by the gym id passed to each method, not by the one held by the instance,
 * so the two can differ.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using static NorriVo.Core.Entidades.eMovement;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL {
    public class MovementsBll {
        /// <summary>
        /// Zero means no gym was given, and instanciaOBJCn then falls back to the context's
        /// parameterless constructor.
        /// </summary>
        private Int32 _cdgimnasio = 0;

        public MovementsBll(Int32 gymId) {
            _cdgimnasio = gymId;
        }

        public MovementsBll() {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Each call returns a new context that the caller disposes with using, so no context is
        /// shared between methods or calls.
        /// </summary>
        private DAL.AbstractEntityDataContext instanciaOBJCn() {
            if (_cdgimnasio == 0) return new DAL.AbstractEntityDataContext();
            return new DAL.AbstractEntityDataContext(_cdgimnasio);
        }

        public List<DropDownInfoEntityString> GetTableList(Int32 cdgimnasio) {
            using (DAL.AbstractEntityDataContext dbContext = instanciaOBJCn()) {
                // Grouping by the pair of internal and display name gives each distinct table one
                // dropdown entry. For example, ten movements on one table produce one item. A
                // group is never empty, so FirstOrDefault here always finds a row.
                var consulta = (from mot in dbContext.MovementsTables
                                where mot.cdgimnasio == cdgimnasio
                                group mot by new { mot.TableName, mot.TableNameShow }
                           into g
                                select new DropDownInfoEntityString {
                                    Value = g.FirstOrDefault().TableName,
                                    Description = g.FirstOrDefault().TableNameShow
                                }).ToList();
                return consulta;
            }
        }

        public List<data> GetMovementsList(Int32 cdgimnasio, opts opts) {
            using (DAL.AbstractEntityDataContext dbContext = instanciaOBJCn()) {
                // Runs two queries over the same filters and merges them with Union, which also
                // drops rows that are identical in every selected field. The first query matches
                // LoginModify to an employee's identification and the second matches it to a
                // client's. Because both are inner joins, a movement whose login matches no
                // employee or client of the gym is not returned. Each optional filter (EmployeeId,
                // TableId, Type) is switched off when null or empty by comparing the column with
                // itself. The date range includes both ends.
                var consulta = (from mot in dbContext.MovementsTables
                                join emp in dbContext.gim_empleados on mot.LoginModify equals emp.emp_identifi
                                where mot.cdgimnasio == cdgimnasio &&
                                      emp.cdgimnasio == cdgimnasio &&
                                      mot.Date >= opts.DateFrom && mot.Date <= opts.DateTo &&
                                      mot.LoginModify == (opts.EmployeeId != null && opts.EmployeeId != "" ? opts.EmployeeId : mot.LoginModify) &&
                                      mot.TableName == (opts.TableId != null && opts.TableId != "" ? opts.TableId : mot.TableName) &&
                                      mot.TypeMovemnt == (opts.Type != null && opts.Type != "" ? opts.Type : mot.TypeMovemnt)
                                select new data {
                                    Id = mot.MovementsTablesId,
                                    Table = mot.TableNameShow,
                                    DateMovement = mot.Date,
                                    Type = mot.TypeMovemnt,
                                    User = emp.emp_nombre + " " + emp.emp_primer_apellido + " " + emp.emp_segundo_apellido,
                                    JSON_Before = mot.RegisterBefore,
                                    JSON_After = mot.RegisterAfter
                                }).Union(
                           (from mot in dbContext.MovementsTables
                            join cli in dbContext.gim_clientes on mot.LoginModify equals cli.cli_identifi
                            where mot.cdgimnasio == cdgimnasio &&
                                  cli.cdgimnasio == cdgimnasio &&
                                      mot.Date >= opts.DateFrom && mot.Date <= opts.DateTo &&
                                      mot.LoginModify == (opts.EmployeeId != null && opts.EmployeeId != "" ? opts.EmployeeId : mot.LoginModify) &&
                                      mot.TableName == (opts.TableId != null && opts.TableId != "" ? opts.TableId : mot.TableName) &&
                                      mot.TypeMovemnt == (opts.Type != null && opts.Type != "" ? opts.Type : mot.TypeMovemnt)
                            select new data {
                                Id = mot.MovementsTablesId,
                                Table = mot.TableNameShow,
                                DateMovement = mot.Date,
                                Type = mot.TypeMovemnt,
                                User = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido,
                                JSON_Before = mot.RegisterBefore,
                                JSON_After = mot.RegisterAfter
                            })
                            ).ToList();
                return consulta;
            }
        }

        /// <summary>
        /// Any exception from adding or submitting the row is caught and reported only as false.
        /// </summary>
        public bool Insert(MovementsTables entity) {
            try {
                using (var ctx = instanciaOBJCn()) {
                    ctx.MovementsTables.InsertOnSubmit(entity);
                    ctx.SubmitChanges();
                    return true;
                }
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// The session's employee; an empty one when there is no session or it has no "Empleado" entry.
        /// </summary>
        public ObjSession GetSessionEmployee() {
            ObjSession datos = new ObjSession();
            // The null-conditional chain leaves the empty ObjSession when there is no HttpContext,
            // no session, or no entry. A stored entry of another type still makes the cast throw.
            datos = (ObjSession)HttpContext.Current?.Session?["Empleado"] ?? datos;
            return datos;
        }

        public ObjSession GetSessionClient() {
            ObjSession datos = new ObjSession();
            // This reads HttpContext.Current and Session without null checks, so it throws outside
            // a web request. It returns null when the session has no "Cliente" entry.
            datos = (ObjSession)HttpContext.Current.Session["Cliente"];
            return datos;
        }

        public bool InsertMovement(String tableName, String tableNameShow, String typeMovement, Int32 cdgimnasio,String registerBefore ,String registerAfter) {
            ObjSession datos = new ObjSession();
            datos = GetSessionEmployee();
            String loginUserModificate = string.Empty;
            // GetSessionEmployee falls back to an empty object rather than null, so here the login
            // is whatever IdentificacionUsuario holds on that object.
            if (datos != null) loginUserModificate = datos.IdentificacionUsuario;
            var objInsert = new MovementsTables {
                Date = DateTime.Now,
                LoginModify = loginUserModificate,
                TableName = tableName,
                TableNameShow = tableNameShow,
                TypeMovemnt = typeMovement,
                cdgimnasio = cdgimnasio,
                RegisterBefore = registerBefore,
                RegisterAfter = registerAfter
            };
            // The result of Insert is not checked, so the method returns true even when the row
            // was not saved.
            Insert(objInsert);
            return true;
        }

        public bool InsertMovement_cliente(String tableName, String tableNameShow, String typeMovement, Int32 cdgimnasio, String registerBefore, String registerAfter) {
            ObjSession datos = new ObjSession();
            datos = GetSessionClient();
            String loginUserModificate = string.Empty;
            // A missing "Cliente" entry makes GetSessionClient return null, and the login then
            // stays empty.
            if (datos != null) loginUserModificate = datos.IdentificacionUsuario;
            var objInsert = new MovementsTables {
                Date = DateTime.Now,
                LoginModify = loginUserModificate,
                TableName = tableName,
                TableNameShow = tableNameShow,
                TypeMovemnt = typeMovement,
                cdgimnasio = cdgimnasio,
                RegisterBefore = registerBefore,
                RegisterAfter = registerAfter
            };
            Insert(objInsert);
            return true;
        }

        /// <summary>
        /// Reads no session, so the row always carries an empty login.
        /// </summary>
        public bool InsertMovementAPI(String tableName, String tableNameShow, String typeMovement, Int32 cdgimnasio, String registerBefore, String registerAfter) {
            var objInsert = new MovementsTables {
                Date = DateTime.Now,
                LoginModify = "",
                TableName = tableName,
                TableNameShow = tableNameShow,
                TypeMovemnt = typeMovement,
                cdgimnasio = cdgimnasio,
                RegisterBefore = registerBefore,
                RegisterAfter = registerAfter
            };
            // As in the other insert methods, a failed save still returns true.
            Insert(objInsert);
            return true;
        }
    }
}
