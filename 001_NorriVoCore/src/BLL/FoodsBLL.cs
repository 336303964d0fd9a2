/*
 * Reads and writes food records for one gym through a LINQ to SQL data context. Each method opens
 * its own context from instanciaOBJCn and disposes it before returning. The food listing joins
 * foods to their food types, and the next id is worked out from that listing. The dropdown lists
 * only active foods of one type, and update copies selected fields onto the stored row. Queries
 * filter by the cdgimnasio argument; the constructor's gym id only chooses how the context is
 * built.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class FoodsBLL
    {
         private int _cdgimnasio = 0;
        public FoodsBLL(int gymId)
        {
            _cdgimnasio = gymId;
        }
        public FoodsBLL()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// A stored gym id of zero uses the parameterless context constructor; any other value is
        /// passed to the context constructor.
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

        public List<eGridFoods> getAllFoods(int cdgimnasio)
        {
            using (AbstractEntityDataContext CnStis = instanciaOBJCn())
            {                
                // This is an inner join, so a food whose FK_foodTypeId matches no food type row is
                // left out of the result.
                var result = CnStis.gim_foods.Join(CnStis.gim_foodTypes,
                    food => food.FK_foodTypeId,
                    foodType => foodType.PK_Numero,
                    (food, foodType) => new { food, foodType }).Where(h => h.food.cdgimnasio == cdgimnasio)
                    .Select(f => new eGridFoods()
                    {
                        foodId = f.food.PK_foodId,    
                        foodTypeId = f.food.FK_foodTypeId,                
                        foodTypeDesc = f.foodType.Descripcion,
                        description = f.food.Description,
                        state = f.food.bit_state
                    }).ToList();

                return result;
            }
          
        }

        public gim_foods getFoodById(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext CnStis = instanciaOBJCn())
            {
                // Returns null when no food has this id within this gym.
                return (from f in CnStis.gim_foods where f.PK_foodId == id && f.cdgimnasio == cdgimnasio select f).FirstOrDefault();
            }
        }

        /// <summary>
        /// The next id is one past the highest foodId from getAllFoods, or 1 when the list is
        /// empty; for ids 3 and 7 it returns 8. Foods dropped by that join are not counted.
        /// </summary>
        public int getIdConsecutivo(int cdgimnasio)
        {
            List<eGridFoods> eFoods = new List<eGridFoods>();
            eFoods = getAllFoods(cdgimnasio);

            int numero = 1;
            if (eFoods !=null && eFoods.Count > 0)
                numero = eFoods.Max(p => p.foodId) + 1;

            return numero;
        }
        

        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio, int foodTypeId)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                // Only foods with bit_state true are listed, ordered by Description, with the food
                // id as the value.
                var result = Cn.gim_foods.Where(f => f.cdgimnasio == cdgimnasio && f.bit_state == true && f.FK_foodTypeId == foodTypeId).OrderBy(f => f.Description).Select(f => new DropDownInfoEntity()
                {
                    Description = f.Description,
                    Value = f.PK_foodId
                }).ToList();

                return result;
            }            
        }

        public void insertFood(gim_foods food)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                Cn.gim_foods.InsertOnSubmit(food);
                // Nothing is written until SubmitChanges, and the record is inserted exactly as
                // passed in, so the caller sets its id and gym first.
                Cn.SubmitChanges();
            }
        }

        public bool updateFood(gim_foods food)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                // The row is matched on both id and gym, so a food from another gym is left
                // unchanged and the method returns false.
                var updFood = (from f in Cn.gim_foods where f.PK_foodId == food.PK_foodId && f.cdgimnasio == food.cdgimnasio select f)
                               .FirstOrDefault();
                if (updFood != null)
                {
                    // Only Description, food type, state and photo are copied; the stored id and
                    // gym are kept.
                    updFood.Description = food.Description;                    
                    updFood.FK_foodTypeId = food.FK_foodTypeId;
                    updFood.bit_state = food.bit_state;
                    updFood.photo = food.photo;
                    Cn.SubmitChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
