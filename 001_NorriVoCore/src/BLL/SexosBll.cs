/*
 * Reads and writes per-gym gender records (gim_sexos) and returns them as entities, id/value
 * pairs, master-table entries, dropdown items or a DataTable. The gym code given to the
 * constructor only picks which data context is opened, while each query filters by the cdgimnasio
 * argument passed to the method. Every method opens its own context and disposes it before
 * returning. Insert and Update save first and then record a movement holding the before and after
 * JSON of the row. mGuardarSexos upserts a batch one row at a time, saving each row as it goes.
 */
namespace NorriVo.Core.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web.Script.Serialization;
    using DAL;
    using Entidades;
    using Helpers;

    public class SexosBll
    {
        #region "Constructors, Class Variables, Class Properties"
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless context; any other value is passed to
        /// the context constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        public SexosBll(int cdgimnasio) => _cdgimnasio = cdgimnasio;

        public SexosBll() => _cdgimnasio = 0;
        #endregion
        #region "Methods Region"

        /// <summary>
        /// Busqueda de sexo por código.
        /// </summary>
        /// <param name="Codigo"></param>
        /// <returns></returns>
        public gim_sexos getSexo(int Codigo, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Returns null when no row matches both the code and the gym.
                gim_sexos sexos = objCn.gim_sexos.FirstOrDefault(p => p.sex_codigo == Codigo && p.cdgimnasio == cdgimnasio);
                return sexos;
            }
        }

        /// <summary>
        /// Obtine la lista de sexos.
        /// </summary>
        /// <returns></returns>
        public List<gim_sexos> listaSexos(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
                return objCn.gim_sexos.Where(sexos => sexos.cdgimnasio == cdgimnasio).OrderBy(sexos => sexos.sex_nombre).ToList();            
        }

        public List<eGenericEntity> getSex(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Projects in the query itself, so only code and name are read, sorted by name.
                var data = objCn.gim_sexos.Where(s => s.cdgimnasio == cdgimnasio).OrderBy(s => s.sex_nombre).Select(s => new eGenericEntity { id = s.sex_codigo, value = s.sex_nombre }).ToList();
                return data;
            }
        }

        /// <summary>
        /// Función para obtener el codigo de un sexo.
        /// </summary>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var listaSexos = new List<gim_sexos>();
            
            // Goes through listaSexos, which opens and disposes a second context of its own.
            listaSexos = this.listaSexos(cdgimnasio);
            
            int id = 1;
            // ToList never yields null, so an empty gym starts at 1; with codes 1, 2 and 5 the
            // result is 6.
            if (listaSexos != null && listaSexos.Count > 0)
                id = listaSexos.Max(p => p.sex_codigo) + 1;

            return id;
        }
        /// <summary>
        /// Obtine la lista de sexos en la tabla maestra.
        /// </summary>
        /// <returns></returns>
        public List<eMaestro> sexosRest(int cdgimnasio)
        {            
            using (var objCn = instanciaOBJCn())
                return objCn.gim_sexos.Where(sexos => sexos.cdgimnasio == cdgimnasio).OrderBy(sexos => sexos.sex_nombre).Select(sexos => new eMaestro() { nombre = sexos.sex_nombre, codigo = sexos.sex_codigo, equivalencia = sexos.sex_equivalencia }).Distinct().ToList();
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var objCn = this.instanciaOBJCn())
                return objCn.gim_sexos.Where(sexos => sexos.cdgimnasio == cdgimnasio).OrderBy(sexos => sexos.sex_nombre).Select(sexos => new DropDownInfoEntityString()
                {
                    Description = sexos.sex_nombre,
                    Value = sexos.sex_codigo.ToString(),
                })
                .Distinct().ToList();
        }

        public DataTable getAllGender(int cdgimnasio)
        {
            using (var objCn = this.instanciaOBJCn())
            {
                var generos = objCn.gim_sexos.Where(sexos => sexos.cdgimnasio == cdgimnasio).OrderBy(sexos => sexos.sex_nombre)
                             .Select(sexos => new
                             {
                                 sex_codigo = sexos.sex_codigo,
                                 sex_nombre = sexos.sex_nombre
                             }).ToList();

                DataTable dataTable = new DataTable();

                dataTable.Clear();
                // Columns added by name alone are string columns, so sex_codigo is stored as text.
                dataTable.Columns.Add("sex_codigo");
                dataTable.Columns.Add("sex_nombre");

                foreach (var item in generos)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["sex_codigo"] = item.sex_codigo;
                    dataRow["sex_nombre"] = item.sex_nombre;
                    dataTable.Rows.Add(dataRow);
                }

                return dataTable;
            }
        }

        /// <summary>
        /// Función de insertar una sexo.
        /// <param name="sexo"></param>
        /// </summary>
        public void Insert(gim_sexos sexo)
        {
            using (var objCn = this.instanciaOBJCn())
            {
                // Any code set by the caller is overwritten. Convert.ToInt16 throws
                // OverflowException once the next code would exceed 32767.
                sexo.sex_codigo = Convert.ToInt16(this.getIdConsecutivo(sexo.cdgimnasio));
                objCn.gim_sexos.InsertOnSubmit(sexo);
                objCn.SubmitChanges();

                var movimientos = new MovementsBll(sexo.cdgimnasio);
                var Login = movimientos.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonNuevo = new ConvertEntityToJSON<gim_sexos>();
                // An insert has no prior state, so the old-data JSON is empty.
                string JsonDataAnterior = string.Empty;
                string JsonNuevoData = jsonNuevo.GetJSONFromEntity(sexo);
                // The movement is logged only after SubmitChanges succeeds, so a failed save
                // throws before any log entry is written.
                movimientos.InsertMovement("gim_sexos", "Sexos", "I", sexo.cdgimnasio, JsonDataAnterior, JsonNuevoData);
            }
        }

        /// <summary>
        /// Función para actualizar una sexo.
        /// </summary>
        /// <param name="sexo"></param>
        public void Update(gim_sexos sexo)
        {
            using (var objCn = this.instanciaOBJCn())
            {
                var sexoTemp = new gim_sexos();
                
                // The row is matched on both code and gym, so the same code in another gym is
                // never touched.
                sexoTemp = objCn.gim_sexos.FirstOrDefault(p => p.sex_codigo == sexo.sex_codigo && p.cdgimnasio == sexo.cdgimnasio);

                if (sexoTemp == null)
                    throw new Exception("No se encontró el género a modificar.");
                                
                var movimientos = new MovementsBll(sexo.cdgimnasio);
                var Login = movimientos.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonAnterior = new ConvertEntityToJSON<gim_sexos>();
                // The snapshot must be taken before the assignments below, because sexoTemp is the
                // tracked entity and is changed in place.
                string JsonDataAnterior = jsonAnterior.GetJSONFromEntity(sexoTemp);

                // Only these three fields are copied; every other column keeps its stored value.
                sexoTemp.bool_modificado_replica = sexo.bool_modificado_replica;
                sexoTemp.sex_modificado = sexo.sex_modificado;
                sexoTemp.sex_nombre = sexo.sex_nombre;                

                objCn.SubmitChanges();

                // The same converter is reused after the save to capture the new state for the "U"
                // movement.
                string JsonNuevoData = jsonAnterior.GetJSONFromEntity(sexoTemp);
                movimientos.InsertMovement("gim_sexos", "Sexos", "U", sexoTemp.cdgimnasio, JsonDataAnterior, JsonNuevoData);
            }
        }

        /// <summary>
        /// Guarda la actualización de la lista de sexos.
        /// </summary>
        /// <param name="listaSexos"></param>
        /// <returns>[0] : Lista de los códigos insertados.
        ///          [1] : Cantidad insertada en base de datos.
        ///          [2] : Error en la inserción en base de datos.</returns>
        public int[] mGuardarSexos(List<gim_sexos> listaSexos)
        {
            using (var objCn = this.instanciaOBJCn())
            {
                // Sized to the input count, with one slot per input item at the same index. A null
                // list throws here, outside the try.
                int[] codigosInsertados = new int[listaSexos.Count];
                try
                {

                    List<gim_sexos> listaInsertar = new List<gim_sexos>();
                    int contCodigos = 0;

                    foreach (var itemUF in listaSexos)
                    {
                        // An existing row is matched by code and gym; a match is updated and
                        // anything else is inserted.
                        gim_sexos itemBd = objCn.gim_sexos.Where(sexo => sexo.sex_codigo == itemUF.sex_codigo && sexo.cdgimnasio == itemUF.cdgimnasio).FirstOrDefault();

                        if (itemBd != null)
                        {                            
                            itemBd.sex_nombre = itemUF.sex_nombre;
                            // A batch save clears both modified flags, whatever the incoming item
                            // holds.
                            itemBd.sex_modificado = false;
                            itemBd.bool_modificado_replica = false;
                            itemBd.cdgimnasio = itemUF.cdgimnasio;
                            objCn.SubmitChanges();
                        }
                        else
                        {

                            // The list holds only this one item, and is cleared after each save.
                            // The item keeps its own sex_codigo, unlike Insert, which assigns the
                            // next one.
                            listaInsertar.Add(itemUF);
                            objCn.gim_sexos.InsertAllOnSubmit(listaInsertar);
                            objCn.SubmitChanges();
                            listaInsertar.Clear();
                        }
                        // Written only after the item's save succeeds, so a failing item leaves
                        // its slot at 0.
                        codigosInsertados[contCodigos] = itemUF.sex_codigo;
                        contCodigos++;
                    }
                    return codigosInsertados;
                }
                catch (Exception)
                {
                    // Exceptions are swallowed, and rows saved before the failure stay saved. With
                    // three items and a failure on the second, the result is [first code, 0, 0].
                    return codigosInsertados;
                }
            }
        }

        public bool ValidateGenre(int genre, int gymId)
        {
            using(var context = instanciaOBJCn())
            {
                var _genre = new gim_sexos();
                // True only when a row with this gym and code exists.
                _genre = context.gim_sexos.FirstOrDefault(s => s.cdgimnasio == gymId && s.sex_codigo == genre);
                if (_genre == null)
                   return false;

                return true;                    
            }
        }
        #endregion

        /// <summary>
        /// Builds the context for every method in the class from the constructor's gym code.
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
    }
}
