/*
 * Reads and writes gim_usuarios_net rows keyed by document number, each call in its own data
 * context. Both writes set bits_replica to a fixed run of thirty "1" characters before saving.
 */
using System;
using System.Linq;


namespace NorriVo.Core.BLL
{
    public class UsuariosNetBll
    {
        public DAL.gim_usuarios_net GetUsuarioByIdentificacion(string usu_documento)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {

                // Trims both sides of the comparison and returns null when no user has this
                // document.
                return _db.gim_usuarios_net.FirstOrDefault<DAL.gim_usuarios_net>(p => p.usu_documento.Trim() == usu_documento.Trim());
            }
        }

        public bool Update(DAL.gim_usuarios_net Usuario)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.gim_usuarios_net UsuarioToUpdate = new DAL.gim_usuarios_net();
                // Looks the user up by trimmed document and throws if none exists. Only the
                // password and bits_replica are changed.
                UsuarioToUpdate = _db.gim_usuarios_net.FirstOrDefault<DAL.gim_usuarios_net>(p => p.usu_documento.Trim() == Usuario.usu_documento.Trim());
                if (UsuarioToUpdate == null) throw new Exception("No se encontró el usuario");
                UsuarioToUpdate.bits_replica = "111111111111111111111111111111";
                UsuarioToUpdate.usu_contrasena = Usuario.usu_contrasena;
                _db.SubmitChanges();
                return true;
            }
        }

        public bool Insert(DAL.gim_usuarios_net usuario)
        {

            using (var _db = new DAL.AbstractEntityDataContext())
            {
                // The caller's object is modified and inserted as given.
                usuario.bits_replica = "111111111111111111111111111111";
                _db.gim_usuarios_net.InsertOnSubmit(usuario);
                _db.SubmitChanges();
                return true;
            }
        }
    }
}
