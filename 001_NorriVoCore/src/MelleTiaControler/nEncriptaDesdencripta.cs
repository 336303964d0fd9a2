/*
 * Passes strings through to dEncriptaDesdencripta, mapping Encriptar to Encripta and Desdencriptar
 * to Desencripta, returns the data object's string unchanged, and rethrows errors as caught.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;

namespace NorriVo.Core.MelleTiaControler
{
    public class nEncriptaDesdencripta
    {
        /// <summary>
        /// One instance per controller, created along with it.
        /// </summary>
        private dEncriptaDesdencripta objEncriptaDesencripta = new dEncriptaDesdencripta();

        public string Encriptar(string Cadena)
        {
            try
            {
                return objEncriptaDesencripta.Encripta(Cadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public string Desdencriptar(string Cadena)
        {
            try
            {
                return objEncriptaDesencripta.Desencripta(Cadena);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
