/*
 * Maintains age ranges for a company. The client sends each range as "start|end" text, which is
 * split and parsed into two integers before a tblRangoEdades row is inserted or updated. guardar
 * and actualizar each open their own AbstractEntityDataContext for the company, commit, and then
 * reread the whole table as eGenericaMaestros items, so the caller gets the refreshed list. Each
 * range is shown as "start - end" and its state as 1 or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class tblRangoEdadesBLL
    {
        /// <summary>
        /// Only the first two '|' parts are read. Text without a '|' leaves partes with one
        /// element, so partes[1] throws IndexOutOfRangeException.
        /// </summary>
        public List<eGenericaMaestros> guardar(string strDescipcion, int estado,int idEmpresa)
        {
            var partes = strDescipcion.Split('|');

            // An empty part counts as 0, so "|40" gives 0 and 40. Non-numeric text makes int.Parse
            // throw FormatException before anything is written.
            var intRangoInicial = int.Parse(partes[0] == ""?"0": partes[0]);
            var intRangoFinal = int.Parse(partes[1] == "" ? "0" : partes[1]);

            // Only estado == 1 stores an active range; any other number stores it as inactive.
            var dataNew = new tblRangoEdades()
            {
                cdgimnasio = idEmpresa,
                intPkIdRangoEdad = 0,
                intRangoInicial = intRangoInicial,
                intRangoFinal = intRangoFinal,
                bitEstado = estado == 1
            };
            var lstReturn = new List<eGenericaMaestros>();
            using (var db = new AbstractEntityDataContext(idEmpresa))
            {
                db.tblRangoEdades.InsertOnSubmit(dataNew);
                // Committing before the query below makes the new row part of the returned list.
                db.SubmitChanges();

                // ToList runs the query while the context is still open. A range of 18 and 40
                // reads "18 - 40", and any state other than true maps to 0.
                var data = (from a in db.tblRangoEdades
                            select new eGenericaMaestros
                            {
                                intId = a.intPkIdRangoEdad,
                                strDescripcion = a.intRangoInicial + " - " + a.intRangoFinal,
                                bitEstado = a.bitEstado == true ? 1 : 0
                            }).ToList();

                lstReturn = data;
            }
            return lstReturn;
        }
        public List<eGenericaMaestros> actualizar(int id, string strDescipcion,int estado, int idEmpresa)
        {
            var partes = strDescipcion.Split('|');

            var intRangoInicial = int.Parse(partes[0] == "" ? "0" : partes[0]);
            var intRangoFinal = int.Parse(partes[1] == "" ? "0" : partes[1]);


            var dataNew = new tblRangoEdades();
            var lstReturn = new List<eGenericaMaestros>();

            using (var db = new AbstractEntityDataContext(idEmpresa))
            {
                // The row is looked up by its key, and its start, end and state are overwritten
                // with the values parsed above.
                dataNew = db.tblRangoEdades.Where(x => x.intPkIdRangoEdad == id).FirstOrDefault();

                dataNew.intRangoInicial = intRangoInicial;
                dataNew.intRangoFinal = intRangoFinal;
                dataNew.bitEstado = estado == 1 ;

                db.SubmitChanges();

                var data = (from a in db.tblRangoEdades
                            select new eGenericaMaestros
                            {
                                intId = a.intPkIdRangoEdad,
                                strDescripcion = a.intRangoInicial +" - " + a.intRangoFinal,
                                bitEstado = a.bitEstado == true ? 1 : 0
                            }).ToList();

                lstReturn = data;

            }
            return lstReturn;
        }

        public List<eGenericaMaestros> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<eGenericaMaestros>();
            using (var db = new AbstractEntityDataContext())
            {
                // This is the same projection that guardar and actualizar return, so all three
                // give the caller lists of the same shape.
                var data = (from a in db.tblRangoEdades
                            select new eGenericaMaestros
                            {
                                intId = a.intPkIdRangoEdad,
                                strDescripcion =a.intRangoInicial + " - " + a.intRangoFinal,
                                bitEstado = a.bitEstado == true ? 1 : 0
                            }).ToList();

                lstReturn = data;
            }
            return lstReturn;
        }
    }
}
