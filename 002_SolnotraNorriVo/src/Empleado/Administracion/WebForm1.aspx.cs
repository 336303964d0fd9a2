/*
 * Serves page web methods for the gym's food catalog: the food type dropdown, the food grid,
 * saving a food with an optional base64 photo, and loading one food for editing. Each method gets
 * the session through validarSession, which throws "DeadSession" when it is missing. The methods
 * use the session gym to scope queries and new records. On insert, the stored food id comes from
 * the BLL's consecutive, not from the client.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Alimentos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region WebMethod

        /// <summary>
        /// Only "FoodTypes" is recognised, and any other name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntity> GetDropDownInformation(string ddlName)
        {
            ObjSession session = validarSession();

            switch (ddlName)
            {
                case "FoodTypes":
                    return GetlistFoodTypes(session.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the BLL list in the order the BLL gives it, unlike the sorted lists on other
        /// pages.
        /// </summary>
        public static List<DropDownInfoEntity> GetlistFoodTypes(int cdgimnasio)
        {
            List<DropDownInfoEntity> items = new List<DropDownInfoEntity>();

            FoodTypesBLL FoodTypesBLL = new FoodTypesBLL(cdgimnasio);
            items = FoodTypesBLL.GetDropDownListInfo(cdgimnasio);

            return items;
        }

        [WebMethod]
        public static List<eGridFoods> getDataFoods()
        {
            try
            {
                ObjSession session = validarSession();

                FoodsBLL Bll = new FoodsBLL(session.cdgimnasio);
                List<eGridFoods>  items = Bll.getAllFoods(session.cdgimnasio);

                return items;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// int.Parse throws on empty or non-numeric foodId or foodTypeId. An empty imagen leaves
        /// photo unset, and any other value must be valid base64 or decoding throws.
        /// </summary>
        [WebMethod]
        public static string saveFood(string foodId, string foodDescription, string foodTypeId, string imagen, bool state, bool blnActualiza)
        {
            ObjSession session = validarSession();
            var newFood = new gim_foods();
            var foodsBLL = new FoodsBLL();
            newFood.PK_foodId = int.Parse(foodId);
            newFood.Description = foodDescription;
            newFood.FK_foodTypeId = int.Parse(foodTypeId);
            newFood.cdgimnasio = session.cdgimnasio;
            newFood.bit_state = state;
            if (imagen != "") newFood.photo = Convert.FromBase64String(imagen);//guarda la imagen en un array de byts



            // Update relies on the BLL result and throws when it reports false. The message
            // returned to the client depends on which path was taken.
            if (blnActualiza)
            {
                if (foodsBLL.updateFood(newFood)) return "Registro actualizado con éxito";
                else throw new Exception("No se encontró el registro a actualizar");
            }
            else
            {
                // The submitted id is used only for this duplicate check within the session gym.
                // Right after the check it is replaced by the next consecutive id, so a new food
                // never keeps the client's number.
                gim_foods result = new gim_foods();
                result = foodsBLL.getFoodById(newFood.PK_foodId, session.cdgimnasio);
                if(result!=null) throw new Exception("Ya hay un registro con ese código");

                newFood.PK_foodId = foodsBLL.getIdConsecutivo(newFood.cdgimnasio); //Consecutivo
                foodsBLL.insertFood(newFood);

                return "Registro guardado con éxito";
            }
        }

        /// <summary>
        /// When no food matches, the method returns an empty eGridFoods instead of null. The photo
        /// is re-encoded to base64 only when one is stored.
        /// </summary>
        [WebMethod]
        public static eGridFoods getFoodById(int id)
        {
            ObjSession session = validarSession();
            int foodId = Convert.ToInt32(id);

            FoodsBLL Bll = new FoodsBLL(session.cdgimnasio);
            var food = Bll.getFoodById(foodId, session.cdgimnasio);
            var _result = new eGridFoods();

            if (food != null)
            {
                _result.foodId = food.PK_foodId;
                _result.description = food.Description;
                _result.foodTypeId = food.FK_foodTypeId;
                _result.state = food.bit_state;
                if (food.photo != null) _result.imagen = Convert.ToBase64String(food.photo.ToArray());
            }
            return _result;
        }


        #endregion

        /// <summary>
        /// A missing "Empleado" session throws "DeadSession". Otherwise the stored object is
        /// returned.
        /// </summary>
        private static ObjSession validarSession()
        {
            var session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null) throw new Exception("DeadSession");
            return session;
        }
    }
}
