/*
 * Manages ImagenesSucursal rows for a branch of a gym. Deleting is soft: it clears stateImg and
 * most lookups filter on it. Marking an image as main takes two calls. UpdateMain clears the flag
 * on the first active main image, then Update sets it on the chosen image. Update alone never
 * clears the flag on other images.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class BranchImagesBll
    {
        /// <summary>
        /// Returns only id and file name. It also includes inactive rows and rows with blank names.
        /// </summary>
        public List<eImagenesSucursal> GetImagenesSucursal(int cdGym, int idSuc)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                return dc.ImagenesSucursal.Where(imagenes => imagenes.cdgimnasio == cdGym && imagenes.imgSuc_intFKIdSuc == idSuc).Select(imagenes => new eImagenesSucursal { intId = imagenes.imgSuc_intPKId, strNombreImg = imagenes.imgSuc_strNombreImg }).ToList();
            }
        }

        public List<eImages> GetBranchImages(int gymId, int branchId)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                var lstEimg = new List<eImages>();
                // Skips blank names and inactive rows and builds a relative URL from the ids. For
                // example, gym 3, branch 7 and name "a.jpg" give "/images/Sucursales/3/7/a.jpg".
                lstEimg = dc.ImagenesSucursal.Where(bi => bi.cdgimnasio == gymId && bi.imgSuc_intFKIdSuc == branchId && bi.imgSuc_strNombreImg.ToString().Trim() != "" && bi.stateImg == true).Select(bi => new eImages { imageId = bi.imgSuc_intPKId, imageName = bi.imgSuc_strNombreImg, imageUrl = "/images/Sucursales/" + gymId + "/" + branchId + "/" + bi.imgSuc_strNombreImg, main = bi.imgSuc_bitPrincipal }).ToList();
                // An empty result comes back as null, so callers must check for null rather than
                // for Count.
                if (lstEimg != null && lstEimg.Count > 0) return lstEimg;
                else
                    return null;
            }
        }

        public void UpdateMain(int gymId, int branchId, string userId)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                var objImg = new ImagenesSucursal();
                // Only the first matching row is cleared. If several active rows are marked main,
                // the others keep the flag.
                objImg = dc.ImagenesSucursal.FirstOrDefault(bi => bi.cdgimnasio == gymId && bi.imgSuc_intFKIdSuc == branchId && bi.stateImg == true && bi.imgSuc_bitPrincipal == true);
                if (objImg != null)
                {
                    objImg.imgSuc_bitPrincipal = false;
                    objImg.imgSuc_strModifiedUser = userId;
                    objImg.imgSuc_dtmModifiedDate = System.DateTime.Now;
                    dc.SubmitChanges();
                }
            }
        }

        public ImagenesSucursal GetSpecificBranchImageMain(int gymId, int branchId)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                return dc.ImagenesSucursal.FirstOrDefault(bi => bi.cdgimnasio == gymId && bi.imgSuc_intFKIdSuc == branchId && bi.stateImg == true && bi.imgSuc_bitPrincipal == true);
            }
        }

        /// <summary>
        /// Soft delete: the row is marked inactive and loses the main flag, and the modification
        /// date and user are copied from the argument. The match ignores stateImg, so an already
        /// inactive row is found too. Returns false when nothing matches.
        /// </summary>
        public bool Delete(ImagenesSucursal objImg)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                var objRealImg = new ImagenesSucursal();
                objRealImg = dc.ImagenesSucursal.FirstOrDefault(bi => bi.cdgimnasio == objImg.cdgimnasio && bi.imgSuc_intFKIdSuc == objImg.imgSuc_intFKIdSuc && bi.imgSuc_intPKId == objImg.imgSuc_intPKId);

                if (objRealImg == null)
                    return false;

                objRealImg.stateImg = false;
                objRealImg.imgSuc_bitPrincipal = false;
                objRealImg.imgSuc_dtmModifiedDate = objImg.imgSuc_dtmModifiedDate;
                objRealImg.imgSuc_strModifiedUser = objImg.imgSuc_strModifiedUser;

                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Same lookup as GetSpecificBranchImage but without the active filter, so inactive rows
        /// are returned too.
        /// </summary>
        private ImagenesSucursal GetSpecificImage(int gymId, int branchId , int imageId)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                
                 return dc.ImagenesSucursal.FirstOrDefault(bi => bi.cdgimnasio == gymId && bi.imgSuc_intFKIdSuc == branchId && bi.imgSuc_intPKId == imageId);
            }
        }

        public ImagenesSucursal GetSpecificBranchImage(int gymId, int branchId, int imageId)
        {
            using (var dc = new AbstractEntityDataContext())
            {

                return dc.ImagenesSucursal.FirstOrDefault(bi => bi.cdgimnasio == gymId && bi.imgSuc_intFKIdSuc == branchId && bi.stateImg == true && bi.imgSuc_intPKId == imageId);
            }
        }


        /// <summary>
        /// Only sets the main flag and the audit fields; all other fields of objBI are ignored.
        /// Inactive images are not found, and the method then returns false.
        /// </summary>
        public bool Update(ImagenesSucursal objBI)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                var objRealImg = new ImagenesSucursal();
                objRealImg = dc.ImagenesSucursal.FirstOrDefault(bi => bi.cdgimnasio == objBI.cdgimnasio && bi.imgSuc_intFKIdSuc == objBI.imgSuc_intFKIdSuc && bi.stateImg == true && bi.imgSuc_intPKId == objBI.imgSuc_intPKId);
                
                if (objRealImg == null)
                    return false;

                objRealImg.imgSuc_bitPrincipal = true;
                objRealImg.imgSuc_dtmModifiedDate = objBI.imgSuc_dtmModifiedDate;
                objRealImg.imgSuc_strModifiedUser = objBI.imgSuc_strModifiedUser;

                dc.SubmitChanges();
                return true;
            }
        }

        public bool Insert(ImagenesSucursal objBI)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                dc.ImagenesSucursal.InsertOnSubmit(objBI);
                dc.SubmitChanges();
                // Returns true whenever SubmitChanges doesn't throw.
                return true;
            }
        }
    }
}
