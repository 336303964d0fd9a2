/*
 * Reads and writes nutrition menu rows, each filtered by a gym code, through a LINQ to SQL data
 * context. Every public method opens its own context through instanciaOBJCn and disposes it before
 * returning, so the entities it returns are no longer tracked. The gym code given to the
 * constructor only picks which context constructor is used, while each method's own arguments
 * decide which rows match.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class MenusBLL
    {
        /// <summary>
        /// Zero selects the parameterless context constructor; any other value is passed to the
        /// context's int constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public MenusBLL(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public MenusBLL()
        {
            _cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            return (_cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// When active is true, only rows whose state is true are returned; otherwise rows of every
        /// state are returned. ToList runs the query while the context is still open.
        /// </summary>
        public List<eGridMenus> getAllMenus(int cdgimnasio, bool active = false)
        {
            if (active)
            {
                using (AbstractEntityDataContext bdc = instanciaOBJCn())
                {
                    return (from menus in bdc.gim_nutritionMenus
                            where menus.cdgimnasio == cdgimnasio && menus.state
                            select new eGridMenus()
                            {
                                menuId = menus.PK_menuId,
                                name = menus.name,
                                description = menus.description,
                                state = menus.state
                            })
                            .ToList<eGridMenus>();
                }
            }
            else
            {
                using (AbstractEntityDataContext bdc = instanciaOBJCn())
                {
                    return (from menus in bdc.gim_nutritionMenus
                            where menus.cdgimnasio == cdgimnasio
                            select new eGridMenus()
                            {
                                menuId = menus.PK_menuId,
                                name = menus.name,
                                description = menus.description,
                                state = menus.state
                            })
                            .ToList<eGridMenus>();
                }
            }
        }

        public gim_nutritionMenus getMenuById(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext bdc = instanciaOBJCn())
            {
                // Returns null when no row matches both the id and the gym code.
                return bdc.gim_nutritionMenus
                            .Where(f => f.PK_menuId == id && f.cdgimnasio == cdgimnasio)
                            .FirstOrDefault();
            }
        }

        public void insertMenu(gim_nutritionMenus menu)
        {
            using (AbstractEntityDataContext bdc = instanciaOBJCn())
            {
                bdc.gim_nutritionMenus.InsertOnSubmit(menu);
                // The insert is written only here, and any database error surfaces as an
                // exception.
                bdc.SubmitChanges();
            }
        }

        public bool updateMenu(gim_nutritionMenus menu)
        {
            using (AbstractEntityDataContext bdc = instanciaOBJCn())
            {
                // The match needs both the key and the gym code, so the gym code assigned below
                // always equals the stored one.
                gim_nutritionMenus item = bdc.gim_nutritionMenus
                                            .Where(f => f.PK_menuId == menu.PK_menuId && f.cdgimnasio == menu.cdgimnasio)
                                            .FirstOrDefault();
                if (item != null)
                {
                    item.name = menu.name;
                    item.description = menu.description;
                    item.cdgimnasio = menu.cdgimnasio;
                    item.state = menu.state;

                    // Only the tracked copy is saved; the menu argument itself is never attached.
                    bdc.SubmitChanges();
                    return true;
                }
                else
                {
                    // No row matched, so nothing was written.
                    return false;
                }
            }
        }
    }
}
