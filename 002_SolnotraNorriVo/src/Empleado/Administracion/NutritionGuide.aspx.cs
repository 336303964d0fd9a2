/*
 * Serves an ASP.NET page whose data is loaded and saved entirely through static web methods called
 * from client script. Each web method first calls validarSession to get the logged-in employee's
 * session object, and that object's cdgimnasio scopes every BLL query and every saved row.
 * Dropdown requests are routed by name to small helpers that each build a gym-scoped BLL and
 * return its list. Saving a guide runs in a fixed order: validate, insert or update the guide
 * header, then for each food type that has foods insert the type detail and then its food details,
 * passing each new key down. Any failure is reported by throwing an Exception whose message is the
 * user-facing text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data.Linq;

using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;

using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class NutritionGuide : System.Web.UI.Page
    {
        /// <summary>
        /// Left empty because the page gets all of its data from the web methods below, not from
        /// the postback lifecycle.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        #region metodos para ddl's jquery.bancos.select.js

        /// <summary>
        /// Routes a dropdown request by ddlName; for example "NutritionGuides" with foodTypeId 3
        /// calls GetlistNutritionGuides(gym, 3), where the 3 is passed on as the patient type id.
        /// foodTypeId defaults to 0 and is read only by the Foods and NutritionGuides cases.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntity> GetDropDownInformation(string ddlName, int foodTypeId = 0)
        {
            // The session is checked before the switch, so without a session even an unknown
            // ddlName ends in the DeadSession exception rather than null.
            ObjSession obj = validarSession();
            switch (ddlName)
            {
                case "NutritionPatienTypes":
                    return GetlistNutritionPatientTypes(obj.cdgimnasio);
                case "Foods":
                    return GetlistFoods(obj.cdgimnasio, foodTypeId);
                case "PortionTypes":
                    return GetlistPortionTypes(obj.cdgimnasio);
                case "FoodMeasurements":
                    return GetlistFoodMeasurements(obj.cdgimnasio);
                case "NutritionGuides":
                    return GetlistNutritionGuides(obj.cdgimnasio, foodTypeId);
                default:
                    // An unrecognised ddlName returns null, not an empty list, so the caller must
                    // handle a null result.
                    return null;
            }
        }

        /// <summary>
        /// Each of these helpers builds a BLL for the gym and returns its GetDropDownListInfo
        /// result; the list created first is always replaced by that result.
        /// </summary>
        public static List<DropDownInfoEntity> GetlistNutritionPatientTypes(int cdgimnasio)
        {
            List<DropDownInfoEntity> _list = new List<DropDownInfoEntity>();
            NutritionPatientTypesBLL objBLL = new NutritionPatientTypesBLL(cdgimnasio);

            _list = objBLL.GetDropDownListInfo(cdgimnasio);
            return _list;
        }

        /// <summary>
        /// The food type id is passed through to the BLL as a second argument alongside the gym
        /// code.
        /// </summary>
        public static List<DropDownInfoEntity> GetlistFoods(int cdgimnasio, int foodTypeId)
        {
            List<DropDownInfoEntity> _list = new List<DropDownInfoEntity>();
            FoodsBLL objBLL = new FoodsBLL(cdgimnasio);

            _list = objBLL.GetDropDownListInfo(cdgimnasio, foodTypeId);
            return _list;
        }

        public static List<DropDownInfoEntity> GetlistPortionTypes(int cdgimnasio)
        {
            List<DropDownInfoEntity> _list = new List<DropDownInfoEntity>();
            PortionTypesBLL objBLL = new PortionTypesBLL(cdgimnasio);

            _list = objBLL.GetDropDownListInfo(cdgimnasio);
            return _list;
        }

        public static List<DropDownInfoEntity> GetlistFoodTypes(int cdgimnasio)
        {
            List<DropDownInfoEntity> _list = new List<DropDownInfoEntity>();
            NutritionPatientTypesBLL objBLL = new NutritionPatientTypesBLL(cdgimnasio);

            _list = objBLL.GetDropDownListInfo(cdgimnasio);
            return _list;
        }

        public static List<DropDownInfoEntity> GetlistFoodMeasurements(int cdgimnasio)
        {
            List<DropDownInfoEntity> _list = new List<DropDownInfoEntity>();
            FoodMeasurementsBLL objBLL = new FoodMeasurementsBLL(cdgimnasio);

            _list = objBLL.GetDropDownListInfo(cdgimnasio);
            return _list;
        }

        public static List<DropDownInfoEntity> GetlistNutritionGuides(int cdgimnasio, int nutritionPatientTypeId)
        {
            List<DropDownInfoEntity> _list = new List<DropDownInfoEntity>();
            NutritionGuideBLL objBLL = new NutritionGuideBLL(cdgimnasio);

            _list = objBLL.GetDropDownListInfo(cdgimnasio, nutritionPatientTypeId);
            return _list;
        }
  
#endregion

        #region GuiasNutricion
        /// <summary>
        /// Lists the nutrition guides of the session's gym. Any exception, including DeadSession,
        /// is rethrown to the client call.
        /// </summary>
        [WebMethod]
        public static List<eNutritionGuide> getNutritionGuides()
        {
            try
            {
                ObjSession obj = validarSession();
                NutritionGuideBLL objBLL = new NutritionGuideBLL(obj.cdgimnasio);
                List<eNutritionGuide> result = objBLL.getNutritionGuides(obj.cdgimnasio);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static eNutritionGuideSave getNutritionGuideById(string id)
        {
            try
            {
                // The id arrives as a string and is parsed before the session check, so a
                // non-numeric id fails with a FormatException even when no session exists.
                int idNutritionalPlan = int.Parse(id);
                ObjSession obj = validarSession();
                NutritionGuideBLL objBLL = new NutritionGuideBLL(obj.cdgimnasio);
                eNutritionGuideSave result = objBLL.getNutritionGuideById(idNutritionalPlan, obj.cdgimnasio);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts or updates one food row for the session's gym: blnActualiza true means update by
        /// foodId, false means insert. The gym code always comes from the session, never from the
        /// client.
        /// </summary>
        [WebMethod]
        public static string saveFood(string foodId, string foodDescription, string foodTypeId, string imagen, bool state, bool blnActualiza)
        {
            ObjSession obj = validarSession();
            gim_foods foodTable = new gim_foods();
            FoodsBLL todb = new FoodsBLL();
            foodTable.PK_foodId = Int32.Parse(foodId);
            foodTable.Description = foodDescription;
            foodTable.FK_foodTypeId = Int32.Parse(foodTypeId);
            foodTable.cdgimnasio = obj.cdgimnasio;
            foodTable.bit_state = state;

            // An empty imagen leaves photo unset; any other value must be valid base64 or
            // Convert.FromBase64String throws. A null imagen also passes this test and reaches
            // FromBase64String.
            if (imagen != "")
                foodTable.photo = Convert.FromBase64String(imagen);

            if (blnActualiza)
            {   //Modificar

                // A false result from updateFood is turned into a not-found exception.
                if (todb.updateFood(foodTable))
                    return "Registro actualizado con éxito";
                else
                    throw new Exception("No se encontró el registro a actualizar");
            }
            else
            {   //Nuevo
                gim_foods existFood = new gim_foods();
                // Before inserting, the client-supplied foodId is checked against existing foods
                // of this gym; any match rejects the insert.
                existFood = todb.getFoodById(foodTable.PK_foodId, obj.cdgimnasio);
                if (existFood != null)
                {
                    throw new Exception("Ya hay un registro con ese código");
                }

                // The client id is used only for the duplicate check above; the stored key is
                // replaced by the next consecutive id for the gym, so a new food sent with id 0 is
                // saved under whatever getIdConsecutivo returns.
                foodTable.PK_foodId = todb.getIdConsecutivo(foodTable.cdgimnasio);
                todb.insertFood(foodTable);
                return "Registro guardado con éxito";
            }

        }

        [WebMethod]
        public static string saveNutritionalPlan(eNutritionGuideSave data)
        {
            ObjSession obj = validarSession();
            // Overwrites any gym code sent by the client so that the validation and every inserted
            // row use the session's gym.
            data.cdgimnasio = obj.cdgimnasio;
            NutritionGuideBLL nutritionalplanBLL = new NutritionGuideBLL(data.cdgimnasio);

            if (data.isNew)
            {
               
                //validacion de data
                string result = nutritionalplanBLL.ValidateData(data);
                // ValidateData signals success with an empty string; any other text is thrown as
                // the error message.
                if (result == "")
                {
                    //insertar el plaNutrcional
                    gim_nutritionGuide resultNutritionGuide = nutritionalplanBLL.insertNutritionGuide(data);

                    // Continues only if the header was stored with a nonzero key and the payload
                    // has at least one food type detail. When foodTypeDetail is empty, this branch
                    // throws after insertNutritionGuide has already run.
                    if (resultNutritionGuide != null && resultNutritionGuide.PK_nutritionGuideId != 0 && data.foodTypeDetail.Count > 0)
                    {
                        FoodTypesBLL insertfoodtypeDetails = new FoodTypesBLL();
                        foreach (eFoodTypeDetail objFoodTypeDetail in data.foodTypeDetail)
                        {
                            // Food types with no foods are skipped and get no detail row.
                            if (objFoodTypeDetail.foodDetail.Count > 0)
                            {
                                objFoodTypeDetail.FK_nutritionalPlanId = resultNutritionGuide.PK_nutritionGuideId;
                                gim_foodTypeDetail foodtypeDetailResult = insertfoodtypeDetails.InsertFoodTypeDetail(objFoodTypeDetail, data.cdgimnasio);

                                if (foodtypeDetailResult != null && foodtypeDetailResult.PK_foodTypeDetailId != 0)
                                {
                                    foreach (eFoodDetail objFoodDetail in objFoodTypeDetail.foodDetail)
                                    {
                                        //insertar los detalles de comida                                   
                                        objFoodDetail.FK_foodTypeDetailId = foodtypeDetailResult.PK_foodTypeDetailId;
                                        
                                        // Each food gets the key of the type detail just inserted;
                                        // a null or zero-key result stops the save with an
                                        // exception, and rows inserted in earlier iterations are
                                        // not touched here.
                                        gim_foodDetail foodDetailResult = insertfoodtypeDetails.InsertFoodDetail(objFoodDetail, data.cdgimnasio);
                                        if (foodDetailResult != null && foodDetailResult.PK_foodDetailId != 0)
                                        {
                                        }
                                        else
                                        {
                                            throw new Exception("Hubo un error al guardar los tipos de alimentos, por ende no se guardó la guía de nutrición.");
                                        }
                                    }
                                }
                                else
                                {
                                   //eliminar el plan de nutricion que no tiene el detalle de alimentos                                  
                                    bool result2 = nutritionalplanBLL.DeleteNutritionGuide(resultNutritionGuide.PK_nutritionGuideId);
                                    // Only this branch deletes the new guide header. The message
                                    // depends on whether that delete worked: true means the guide
                                    // was not kept, false means it remains without these food
                                    // types.
                                    if (result2)
                                    {
                                        throw new Exception("Hubo un error al guardar los tipos de alimentos, por ende no se guardó la guía de nutrición.");
                                    }
                                    else
                                    {
                                        throw new Exception("Hubo un error al guardar los tipos de alimento, pero la guía fue creada sin estos.");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrio un error al guardar el plan. Recargue la página y vuelva a intentar ");
                    }

                    // Reached only when every food type and food detail insert returned a nonzero
                    // key.
                    return "Su guía de nutrición ha sido guardada de forma correcta";

                }
                else
                {
                    throw new Exception(result);
                }

            }
            else
            {
                // Updating runs the same validation as inserting before anything is written.
                string result = nutritionalplanBLL.ValidateData(data);
                if (result == "")
                {

                    gim_nutritionGuide resultNutritionalPlan = nutritionalplanBLL.updateNutritionGuide(data);


                    // As with insert, the updated header must have a nonzero key and the payload
                    // must have at least one food type detail.
                    if (resultNutritionalPlan != null && resultNutritionalPlan.PK_nutritionGuideId != 0 && data.foodTypeDetail.Count > 0)
                    {
                        FoodTypesBLL insertfoodtypeDetails = new FoodTypesBLL();
                        //se borra el detalle

                        bool resultado = insertfoodtypeDetails.DeleteAll(data);

                        // DeleteAll runs before any reinsert, so the detail rows are rebuilt from
                        // the payload; if it returns false, nothing is reinserted and the update
                        // is reported as failed.
                        if (resultado)
                        {
                            foreach (eFoodTypeDetail objFoodTypeDetail in data.foodTypeDetail)
                            {
                                if (objFoodTypeDetail.foodDetail.Count > 0)
                                {

                                    objFoodTypeDetail.FK_nutritionalPlanId = resultNutritionalPlan.PK_nutritionGuideId;
                                    gim_foodTypeDetail foodtypeDetailResult = insertfoodtypeDetails.InsertFoodTypeDetail(objFoodTypeDetail, data.cdgimnasio);

                                    if (foodtypeDetailResult != null && foodtypeDetailResult.PK_foodTypeDetailId != 0)
                                    {
                                        foreach (eFoodDetail objFoodDetail in objFoodTypeDetail.foodDetail)
                                        {
                                            // Only food details flagged toAdd are inserted in this
                                            // rebuild; other entries in the payload are skipped.
                                            if (objFoodDetail.toAdd)
                                            {
                                                //insertar los detalles de comida                                   
                                                objFoodDetail.FK_foodTypeDetailId = foodtypeDetailResult.PK_foodTypeDetailId;
                                               
                                                    gim_foodDetail foodDetailResult = insertfoodtypeDetails.InsertFoodDetail(objFoodDetail, data.cdgimnasio);
                                                    if (foodDetailResult != null && foodDetailResult.PK_foodDetailId != 0)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("Hubo un error al guardar los tipos de alimentos, por ende no se guardó la guía de nutrición.");
                                                    }
                                               
                                            }

                                        }
                                    }
                                    else
                                    {
                                        //la guía existente se conserva aunque no se pudo guardar el detalle de alimentos
                                        throw new Exception("Hubo un error al guardar los tipos de alimentos. No se pudieron actualizar los datos");
                                    }

                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Hubo un error. No se pudieron actualizar los datos");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrio un error al guardar el plan. Recargue la página y vuelva a intentar ");


                    }

                    return "Su guía de nutrición ha sido guardada de forma correcta";

                }
                else
                {
                    throw new Exception(result);
                }

            }
        }
        #endregion

        #region Foods

        /// <summary>
        /// Returns the food with its photo as base64, the same form saveFood accepts, so the client
        /// can send the value back unchanged. When no food matches, an eGridFoods with default
        /// field values is returned instead of null.
        /// </summary>
        [WebMethod]
        public static eGridFoods getFoodById(int id)
        {
            ObjSession obj = validarSession();

            int foodId = Convert.ToInt32(id);
            FoodsBLL user = new FoodsBLL(obj.cdgimnasio);
            gim_foods foodResult = user.getFoodById(foodId, obj.cdgimnasio);
            eGridFoods result = new eGridFoods();
            if (foodResult != null)
            {
                result.foodId = foodResult.PK_foodId;
                result.description = foodResult.Description;
                result.foodTypeId = foodResult.FK_foodTypeId;
                result.state = foodResult.bit_state;
                if (foodResult.photo != null)
                    result.imagen = Convert.ToBase64String(foodResult.photo.ToArray());
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Reads the "Empleado" entry from the HTTP session. A missing entry throws an Exception
        /// with the message "DeadSession", which the client can check for; an entry of another type
        /// fails the cast.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obj == null)
                throw new Exception("DeadSession");
            return obj;
        }
    }
}
