/*
 * Reads and writes allies ("Aliados"), their categories, photos and ratings for one gym code,
 * mapping LINQ to SQL rows from AbstractEntityDataContext into the NorriVo.Core.Entidades types.
 * Every method opens its own short-lived context through instanciaOBJCn, so helpers such as
 * GetCategories, GetRate and GetPhotos run separate queries even when they are called from inside
 * another method's query. Binary columns go out as base64 data URIs and come back in after their
 * known data URI prefixes are stripped. Insert and update methods save the rows first, then log a
 * movement through MovementsBll with the row serialized as JSON before and after the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The only state is the gym code chosen at construction. Every method builds a fresh context
    /// from it, so one instance can serve any number of calls in any order.
    /// </summary>
    public class AliadosBLL
    {
        /// <summary>
        /// Gym code used to pick the data context constructor; 0 means the parameterless context
        /// constructor is used instead of the gym-specific one.
        /// </summary>
        int _cdgimnasio = 0;

        /// <summary>
        /// Binds every data context this instance creates to the given gym code; passing 0 behaves
        /// the same as the parameterless constructor.
        /// </summary>
        public AliadosBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at 0, so instanciaOBJCn falls back to the default context.
        /// </summary>
        public AliadosBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Chooses the context constructor from the stored gym code. Callers wrap the result in
        /// using, so the connection is released when each method returns.
        /// </summary>
        NorriVo.Core.DAL.AbstractEntityDataContext instanciaOBJCn()
        {
            return _cdgimnasio == 0 ? new NorriVo.Core.DAL.AbstractEntityDataContext() : new NorriVo.Core.DAL.AbstractEntityDataContext(_cdgimnasio);
        }

        //
        // Categorias
        //

        public List<NorriVo.Core.Entidades.eAliadosCategoria> GetCategoriesByFilters(NorriVo.Core.Entidades.eAliadosCategoria.Filters filters, int cdgimnasio)
        {
            // Lists the categories of the given gym, optionally narrowed by state and by name. The
            // cdgimnasio argument scopes the rows, not the code given at construction. When
            // filters.estado is null, the column is compared with itself, so every state passes;
            // otherwise only rows with that state are kept. Rows are sorted by name in SQL and
            // carry no images or creation date.
            List<NorriVo.Core.Entidades.eAliadosCategoria> _eAliadosCategoriaList = new List<NorriVo.Core.Entidades.eAliadosCategoria>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // A CommandTimeout of 0 makes LINQ to SQL wait for the command with no time limit;
                // the same setting recurs in most methods below.
                db.CommandTimeout = 0;

                //get all categories
                _eAliadosCategoriaList = (from x in db.AliadosCategoria
                                          where x.cdgimnasio == cdgimnasio
                                             && x.Estado == (filters.estado == null ? x.Estado : filters.estado)
                                          orderby x.Nombre
                                          select new NorriVo.Core.Entidades.eAliadosCategoria()
                                          {
                                              id = x.Id,
                                              cdgimnasio = (int)x.cdgimnasio,
                                              nombre = x.Nombre,
                                              estado = (bool)x.Estado
                                          }).ToList();

                //filter per nombre
                if (filters.nombre != null)
                {
                    // The name filter runs in memory after the query, as a case-insensitive
                    // substring match: a filter of "gim" keeps both "Gimnasio Norte" and
                    // "Regimen". Where keeps the SQL name order.
                    _eAliadosCategoriaList = _eAliadosCategoriaList.Where(x => x.nombre.ToLower().Contains(filters.nombre.ToLower())).ToList();
                }
            }

            return _eAliadosCategoriaList;
        }

        /// <summary>
        /// Loads one category by id with its images, or returns null when no row has that id. The
        /// lookup is not restricted to any gym.
        /// </summary>
        public NorriVo.Core.Entidades.eAliadosCategoria GetCategoryById(int id)
        {
            NorriVo.Core.DAL.AliadosCategoria _AliadosCategoria = new NorriVo.Core.DAL.AliadosCategoria();
            NorriVo.Core.Entidades.eAliadosCategoria _eAliadosCategoria = new NorriVo.Core.Entidades.eAliadosCategoria();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                _AliadosCategoria = new NorriVo.Core.DAL.AliadosCategoria();
                _AliadosCategoria = db.AliadosCategoria.FirstOrDefault(x => x.Id == id);

                if (_AliadosCategoria == null)
                    return null;

                _eAliadosCategoria = new NorriVo.Core.Entidades.eAliadosCategoria();
                _eAliadosCategoria.id = _AliadosCategoria.Id;
                // Value on cdgimnasio, FechaCreacion and Estado requires those columns to be
                // non-null in the row; otherwise it throws InvalidOperationException.
                _eAliadosCategoria.cdgimnasio = _AliadosCategoria.cdgimnasio.Value;
                _eAliadosCategoria.nombre = _AliadosCategoria.Nombre;
                _eAliadosCategoria.fechaCreacion = _AliadosCategoria.FechaCreacion.Value;
                _eAliadosCategoria.estado = _AliadosCategoria.Estado.Value;

                // The background is emitted only when the stored binary has at least one byte; a
                // null or empty column leaves imagenFondoBase64 at its default. It is always
                // labelled jpg, although the insert and update methods also accept png and svg
                // input.
                if (_AliadosCategoria.ImagenFondo != null)
                {
                    byte[] profile = _AliadosCategoria.ImagenFondo.ToArray();
                    if (profile.Length > 0)
                    {
                        _eAliadosCategoria.imagenFondoBase64 = "data:image/jpg;base64," + Convert.ToBase64String(profile);
                    }
                }

                // The icon gets the svg+xml prefix. Like the background, it is set only when its
                // binary is non-empty.
                if (_AliadosCategoria.IconoSVG != null)
                {
                    byte[] profile = _AliadosCategoria.IconoSVG.ToArray();
                    if (profile.Length > 0)
                    {
                        _eAliadosCategoria.iconoSVGBase64 = "data:image/svg+xml;base64," + Convert.ToBase64String(profile);
                    }
                }
            }

            return _eAliadosCategoria;
        }

        /// <summary>
        /// Same shape as GetCategoriesByFilters without filters: only active categories of the gym,
        /// sorted by name, with id, gym, name and state only.
        /// </summary>
        public List<NorriVo.Core.Entidades.eAliadosCategoria> GetCategoriesList(int cdgimnasio)
        {
            List<NorriVo.Core.Entidades.eAliadosCategoria> _eAliadosCategoriaList = new List<NorriVo.Core.Entidades.eAliadosCategoria>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                //get all categories
                _eAliadosCategoriaList = (from x in db.AliadosCategoria
                                          where x.cdgimnasio == cdgimnasio
                                             && x.Estado == true
                                          orderby x.Nombre
                                          select new NorriVo.Core.Entidades.eAliadosCategoria()
                                          {
                                              id = x.Id,
                                              cdgimnasio = (int)x.cdgimnasio,
                                              nombre = x.Nombre,
                                              estado = (bool)x.Estado
                                          }).ToList();
            }

            return _eAliadosCategoriaList;
        }

        //
        // Aliados
        //

        public List<NorriVo.Core.Entidades.eAliados> GetAliesByFilters(NorriVo.Core.Entidades.eAliados.Filters filters, int cdgimnasio)
        {
            // Lists a gym's allies with place names, categories and average rating, then narrows
            // the list in memory by name and by category. The estado filter works as in
            // GetCategoriesByFilters: null keeps every state.
            List<NorriVo.Core.Entidades.eAliados> _eAliadosList = new List<NorriVo.Core.Entidades.eAliados>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                _eAliadosList = (from x in db.Aliados
                                 where x.cdgimnasio == cdgimnasio
                                    && x.Estado == (filters.estado == null ? x.Estado : filters.estado)
                                 orderby x.Nombre
                                 select new NorriVo.Core.Entidades.eAliados()
                                 {
                                     // The city, department and country names come from subqueries
                                     // that match the stored codes within the same gym.
                                     // GetCategories and GetRate are ordinary methods, so LINQ to
                                     // SQL calls them locally for each fetched row, and each call
                                     // opens its own context. For 20 allies, that is 40 extra
                                     // queries.
                                     id = x.Id,
                                     cdgimnasio = (int)x.cdgimnasio,
                                     nombre = x.Nombre,
                                     ciudad = db.gim_ciudades.FirstOrDefault(y => y.ciu_codigo == x.IdCiudad && y.cdgimnasio == cdgimnasio).ciu_nombre,
                                     departamento = db.gim_departamentos.FirstOrDefault(y => y.dep_codigo == x.IdDepartamento && y.cdgimnasio == cdgimnasio).dep_nombre,
                                     pais = db.tblPaises.FirstOrDefault(y => y.pai_codigo == x.IdPais && y.cdgimnasio == cdgimnasio).pai_nombre,
                                     estado = (bool)x.Estado,
                                     descripcion = x.Descripcion,
                                     categorias = GetCategories(x.Id),
                                     calificacion = GetRate(x.Id, cdgimnasio)
                                 }).ToList();

                // A case-insensitive substring match on the name, run in memory as in
                // GetCategoriesByFilters.
                if (filters.nombre != null)
                {
                    _eAliadosList = _eAliadosList.Where(x => x.nombre.ToLower().Contains(filters.nombre.ToLower())).ToList();
                }

                // Keeps only allies that have a link row to filters.categoria. This runs one query
                // per remaining ally: 15 allies left after the name filter mean 15 lookups in
                // AliadosXCategoria. The result keeps the name order.
                if (filters.categoria != null)
                {
                    List<NorriVo.Core.Entidades.eAliados> _eAliadosListNew = new List<NorriVo.Core.Entidades.eAliados>();
                    foreach (var item in _eAliadosList)
                    {
                        NorriVo.Core.DAL.AliadosXCategoria _AliadosXCategoria = db.AliadosXCategoria.FirstOrDefault(x => x.IdAliado == item.id && x.IdCategoria == filters.categoria);
                        if (_AliadosXCategoria != null)
                        {
                            _eAliadosListNew.Add(item);
                        }
                    }
                    _eAliadosList = _eAliadosListNew;
                }
            }

            return _eAliadosList;
        }

        /// <summary>
        /// Returns the category links of one ally, each with its category's name taken from
        /// AliadosCategoria. An ally with no links gives an empty list. Links are keyed by ally id
        /// only, so no gym filter applies.
        /// </summary>
        public List<NorriVo.Core.Entidades.eAliados.Categories> GetCategories(int idAliado)
        {
            List<NorriVo.Core.Entidades.eAliados.Categories> _eAliadosCategoriaList = new List<NorriVo.Core.Entidades.eAliados.Categories>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                IQueryable<NorriVo.Core.DAL.AliadosXCategoria> _AliadosXCategoria = db.AliadosXCategoria.Where(x => x.IdAliado == idAliado);
                _eAliadosCategoriaList = (from x in _AliadosXCategoria
                                          select new NorriVo.Core.Entidades.eAliados.Categories()
                                          {
                                              idAliado = x.IdAliado,
                                              idCategoria = x.IdCategoria,
                                              categoria = db.AliadosCategoria.FirstOrDefault(y => y.Id == x.IdCategoria).Nombre
                                          }).ToList();
            }

            return _eAliadosCategoriaList;
        }

        /// <summary>
        /// Returns every stored photo of an ally as a jpg data URI. A photo row with a null image
        /// becomes "data:image/jpg;base64," with nothing after the comma, because the null turns
        /// into an empty array and the prefix is always added. A logo, by contrast, is left unset
        /// when it is empty.
        /// </summary>
        public List<NorriVo.Core.Entidades.eAliados.Photos> GetPhotos(int idAliado)
        {
            List<NorriVo.Core.Entidades.eAliados.Photos> _ePhotosList = new List<NorriVo.Core.Entidades.eAliados.Photos>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                List<NorriVo.Core.DAL.AliadosXFotos> _AliadosXFotosList = db.AliadosXFotos.Where(x => x.IdAliado == idAliado).ToList();
                foreach (var item in _AliadosXFotosList)
                {
                    byte[] fotos = item.Imagen != null ? item.Imagen.ToArray() : new byte[0];
                    _ePhotosList.Add(new NorriVo.Core.Entidades.eAliados.Photos()
                    {
                        idAliado = item.IdAliado,
                        imagenBase64 = "data:image/jpg;base64," + Convert.ToBase64String(fotos)
                    });
                }
            }

            return _ePhotosList;
        }

        /// <summary>
        /// Averages the ally's rating rows within the gym. Null scores count as 0 but still count
        /// toward the divisor: ratings 5, 4 and null give (5+4+0)/3 = 3.0. The division is done in
        /// double, so 4 and 5 give 4.5.
        /// </summary>
        public double GetRate(int idAliado, int cdgimnasio)
        {
            double rate = 0;

            List<NorriVo.Core.DAL.AliadosCalificacion> _AliadosCalificacionList = new List<NorriVo.Core.DAL.AliadosCalificacion>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                _AliadosCalificacionList = db.AliadosCalificacion.Where(x => x.IdAliado == idAliado && x.cdgimnasio == cdgimnasio).ToList();

                foreach (var item in _AliadosCalificacionList)
                {
                    // Each score is converted to int before it is added, so the sum only ever
                    // grows by whole numbers.
                    rate += Convert.ToInt32(item.Calificacion ?? 0);
                }

                // This guard avoids dividing by zero. An ally with no ratings gets 0, the same as
                // an ally whose ratings are all null.
                if (_AliadosCalificacionList.Count > 0)
                    rate = rate / _AliadosCalificacionList.Count;
            }

            return rate;
        }

        /// <summary>
        /// Builds the full detail of one ally by id for editing: raw place codes, categories,
        /// rating, photos and logo. It returns null when no row matches. The lookup is not scoped
        /// to a gym, and the rating uses the ally's own stored gym code.
        /// </summary>
        public NorriVo.Core.Entidades.eAliados GetAliesById(int id)
        {
            NorriVo.Core.DAL.Aliados _Aliados = new NorriVo.Core.DAL.Aliados();
            NorriVo.Core.Entidades.eAliados _eAliados = new NorriVo.Core.Entidades.eAliados();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                _Aliados = new NorriVo.Core.DAL.Aliados();
                _Aliados = db.Aliados.FirstOrDefault(x => x.Id == id);

                if (_Aliados == null)
                    return null;

                _eAliados = new NorriVo.Core.Entidades.eAliados();
                _eAliados.id = _Aliados.Id;
                _eAliados.cdgimnasio = _Aliados.cdgimnasio.Value;
                _eAliados.nombre = _Aliados.Nombre;
                _eAliados.descripcion = _Aliados.Descripcion;
                _eAliados.facebookURL = _Aliados.FacebookURL;
                _eAliados.instagramURL = _Aliados.InstagramURL;
                _eAliados.whatsApp = _Aliados.WhatsApp;
                // IdPais, IdDepartamento and IdCiudad must be non-null here, since Value throws
                // InvalidOperationException on a null column.
                _eAliados.idPais = _Aliados.IdPais.Value;
                _eAliados.idDepartamento = _Aliados.IdDepartamento.Value;
                _eAliados.idCiudad = _Aliados.IdCiudad.Value;
                _eAliados.direccion = _Aliados.Direccion;
                _eAliados.telefono = _Aliados.Telefono;
                _eAliados.condicionesyRestricciones = _Aliados.CondicionesyRestricciones;
                _eAliados.horarios = _Aliados.Horarios;
                _eAliados.descuento = _Aliados.Descuento;
                // Each of these three helpers opens its own context and query while this method's
                // context is still open.
                _eAliados.categorias = GetCategories(_Aliados.Id);
                _eAliados.calificacion = GetRate(_Aliados.Id, _eAliados.cdgimnasio);
                _eAliados.fotos = GetPhotos(_Aliados.Id);

                _eAliados.fechaCreacion = _Aliados.FechaCreacion.Value;
                _eAliados.estado = _Aliados.Estado.Value;

                // The logo is emitted only when its binary has at least one byte, and it is always
                // labelled jpg.
                if (_Aliados.Logo != null)
                {
                    byte[] profile = _Aliados.Logo.ToArray();
                    if (profile.Length > 0)
                    {
                        _eAliados.logoBase64 = "data:image/jpg;base64," + Convert.ToBase64String(profile);
                    }
                }
            }

            return _eAliados;
        }

        /// <summary>
        /// Serves API clients: the gym's active categories that have at least one row in
        /// AliadosXCategoria, with images as data URIs. The link test ignores the linked ally's
        /// state and gym. There is no orderby, so the order is whatever the database returns.
        /// </summary>
        public List<NorriVo.Core.Entidades.eAliadosCategoria> GetCategoriesListAPI(int cdgimnasio)
        {
            List<NorriVo.Core.Entidades.eAliadosCategoria> _eAliadosCategoriaList = new List<NorriVo.Core.Entidades.eAliadosCategoria>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                //get all categories
                List<NorriVo.Core.DAL.AliadosCategoria> _AliadosCategoriaList = new List<NorriVo.Core.DAL.AliadosCategoria>();

                _AliadosCategoriaList = ((from x in db.AliadosCategoria
                                          where x.cdgimnasio == cdgimnasio
                                             && x.Estado == true
                                          select x)).ToList();

                if (_AliadosCategoriaList.Count > 0)
                {
                    foreach (var item in _AliadosCategoriaList)
                    {
                        // One extra query per active category checks for a link; 10 active
                        // categories mean 10 lookups.
                        NorriVo.Core.DAL.AliadosXCategoria _AliadosXCategoria = db.AliadosXCategoria.FirstOrDefault(x => x.IdCategoria == item.Id);
                        if (_AliadosXCategoria != null)
                        {
                            NorriVo.Core.Entidades.eAliadosCategoria _eAliadosCategoria = new NorriVo.Core.Entidades.eAliadosCategoria();

                            _eAliadosCategoria.id = item.Id;
                            _eAliadosCategoria.cdgimnasio = item.cdgimnasio.Value;
                            _eAliadosCategoria.nombre = item.Nombre;

                            byte[] imagenFondoBinary = item.ImagenFondo != null ? item.ImagenFondo.ToArray() : new byte[0];
                            byte[] iconoSVGBinary = item.IconoSVG != null ? item.IconoSVG.ToArray() : new byte[0];

                            // An empty or null binary yields an explicit null rather than a bare
                            // prefix, which differs from GetPhotos.
                            _eAliadosCategoria.imagenFondoBase64 = (imagenFondoBinary.Length > 0) ? "data:image/jpg;base64," + Convert.ToBase64String(imagenFondoBinary) : null;
                            _eAliadosCategoria.iconoSVGBase64 = iconoSVGBinary.Length > 0 ? "data:image/svg+xml;base64," + Convert.ToBase64String(iconoSVGBinary) : null;

                            _eAliadosCategoria.estado = item.Estado.Value;
                            _eAliadosCategoria.fechaCreacion = item.FechaCreacion.Value;

                            _eAliadosCategoriaList.Add(_eAliadosCategoria);
                        }
                    }
                }
            }

            return _eAliadosCategoriaList;
        }

        /// <summary>
        /// Returns the gym's active allies linked to the given category, sorted by name, with basic
        /// fields and logo only. The join is not deduplicated, so an ally linked twice to the same
        /// category appears twice.
        /// </summary>
        public List<NorriVo.Core.Entidades.eAliados> GetAliesByCategoryAPI(int category, int cdgimnasio)
        {
            List<NorriVo.Core.Entidades.eAliados> _eAliadosList = new List<NorriVo.Core.Entidades.eAliados>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                _eAliadosList = (
                    from x in db.AliadosXCategoria
                    join b in db.Aliados on x.IdAliado equals b.Id
                    where x.IdCategoria == category
                    && b.Estado == true
                    && b.cdgimnasio == cdgimnasio
                    orderby b.Nombre
                    select new NorriVo.Core.Entidades.eAliados()
                    {
                        // GetLogoBase64 in the projection runs locally on each fetched Logo binary
                        // and issues no extra query.
                        id = b.Id,
                        cdgimnasio = (int)b.cdgimnasio,
                        nombre = b.Nombre,
                        estado = (bool)b.Estado,
                        descripcion = b.Descripcion,
                        logoBase64 = GetLogoBase64(b.Logo),
                    }
                ).ToList();
            }

            return _eAliadosList;
        }

        /// <summary>
        /// Turns a logo binary into a jpg data URI, or returns null when the binary is null or zero
        /// length. For example, 3 stored bytes give 4 base64 characters after the prefix.
        /// </summary>
        public string GetLogoBase64(System.Data.Linq.Binary Logo)
        {
            byte[] profile = Logo != null ? Logo.ToArray() : new byte[0];

            string img_Profile = null;
            if (profile.Length > 0)
            {
                img_Profile = "data:image/jpg;base64," + Convert.ToBase64String(profile);
            }

            return img_Profile;
        }

        /// <summary>
        /// Works like GetAliesById, but the ally must belong to the given gym, and the city,
        /// department and country names are also filled in. It returns null when the id does not
        /// exist in that gym.
        /// </summary>
        public NorriVo.Core.Entidades.eAliados GetAliesByIdAPI(int id, int cdgimnasio)
        {
            NorriVo.Core.Entidades.eAliados _eAliados = new NorriVo.Core.Entidades.eAliados();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                NorriVo.Core.DAL.Aliados _Aliados = new NorriVo.Core.DAL.Aliados();
                _Aliados = db.Aliados.FirstOrDefault(x => x.Id == id && x.cdgimnasio == cdgimnasio);

                if (_Aliados == null)
                    return null;

                _eAliados = new NorriVo.Core.Entidades.eAliados();
                _eAliados.id = _Aliados.Id;
                _eAliados.cdgimnasio = _Aliados.cdgimnasio.Value;
                _eAliados.nombre = _Aliados.Nombre;
                _eAliados.descripcion = _Aliados.Descripcion;
                _eAliados.facebookURL = _Aliados.FacebookURL;
                _eAliados.instagramURL = _Aliados.InstagramURL;
                _eAliados.whatsApp = _Aliados.WhatsApp;
                _eAliados.idPais = _Aliados.IdPais.Value;
                _eAliados.idDepartamento = _Aliados.IdDepartamento.Value;
                _eAliados.idCiudad = _Aliados.IdCiudad.Value;
                // Each name is read from the row matched by code within the same gym, so every
                // place code must exist in its table for that gym for these lines to succeed.
                _eAliados.ciudad = db.gim_ciudades.FirstOrDefault(y => y.ciu_codigo == _Aliados.IdCiudad && y.cdgimnasio == cdgimnasio).ciu_nombre;
                _eAliados.departamento = db.gim_departamentos.FirstOrDefault(y => y.dep_codigo == _Aliados.IdDepartamento && y.cdgimnasio == cdgimnasio).dep_nombre;
                _eAliados.pais = db.tblPaises.FirstOrDefault(y => y.pai_codigo == _Aliados.IdPais && y.cdgimnasio == cdgimnasio).pai_nombre;
                _eAliados.direccion = _Aliados.Direccion;
                _eAliados.telefono = _Aliados.Telefono;
                _eAliados.condicionesyRestricciones = _Aliados.CondicionesyRestricciones;
                _eAliados.horarios = _Aliados.Horarios;
                _eAliados.descuento = _Aliados.Descuento;
                _eAliados.categorias = GetCategories(_Aliados.Id);
                // The rating, categories and photos are loaded through the same helpers as
                // GetAliesById, each in its own context.
                _eAliados.calificacion = this.GetRate(_Aliados.Id, _eAliados.cdgimnasio);
                _eAliados.fotos = GetPhotos(_Aliados.Id);

                _eAliados.fechaCreacion = _Aliados.FechaCreacion.Value;
                _eAliados.estado = _Aliados.Estado.Value;

                if (_Aliados.Logo != null)
                {
                    byte[] profile = _Aliados.Logo.ToArray();
                    if (profile.Length > 0)
                    {
                        _eAliados.logoBase64 = "data:image/jpg;base64," + Convert.ToBase64String(profile);
                    }
                }
            }

            return _eAliados;
        }

        /// <summary>
        /// Returns a light list of the gym's active allies, sorted by name, with no images, place
        /// names, categories or rating.
        /// </summary>
        public List<NorriVo.Core.Entidades.eAliados> GetAllAliesAPI(int cdgimnasio)
        {
            List<NorriVo.Core.Entidades.eAliados> _eAliadosList = new List<NorriVo.Core.Entidades.eAliados>();

            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                _eAliadosList = (from x in db.Aliados
                                 where x.cdgimnasio == cdgimnasio
                                    && x.Estado == true

                                 orderby x.Nombre
                                 select new NorriVo.Core.Entidades.eAliados()
                                 {
                                     id = x.Id,
                                     cdgimnasio = (int)x.cdgimnasio,
                                     nombre = x.Nombre,
                                     descripcion = x.Descripcion,
                                     estado = (bool)x.Estado
                                 }).ToList();
            }

            return _eAliadosList;
        }

        //
        // Insert and Update Methods
        //

        public bool InsertCategory(NorriVo.Core.Entidades.eAliadosCategoria _eAliadosCategoria)
        {
            // insert a category
            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Inserts a category after checking that its name is unique within the gym; a
                // duplicate throws a plain Exception with a Spanish message before anything is
                // written. The comparison runs in SQL, so case and accent sensitivity follow the
                // database collation.
                db.CommandTimeout = 0;

                NorriVo.Core.DAL.AliadosCategoria _AliadosCategoria = new NorriVo.Core.DAL.AliadosCategoria();
                _AliadosCategoria = db.AliadosCategoria.FirstOrDefault(x => x.cdgimnasio == _eAliadosCategoria.cdgimnasio
                                                                         && x.Nombre == _eAliadosCategoria.nombre);

                if (_AliadosCategoria != null)
                {
                    throw new Exception("Esta categoría ya existe.");
                }

                // Both image inputs accept a data URI with a jpeg, png, jpg or svg+xml prefix, or
                // bare base64; the prefix is removed and the rest is decoded. For example,
                // "data:image/png;base64,AAAA" decodes "AAAA" into 3 bytes. Any other prefix stays
                // in the string and makes Convert.FromBase64String throw FormatException. Null or
                // empty input stores null.
                byte[] profileImagenFondo = null;
                if (_eAliadosCategoria.imagenFondoBase64 != null && _eAliadosCategoria.imagenFondoBase64 != string.Empty)
                {
                    _eAliadosCategoria.imagenFondoBase64 = _eAliadosCategoria.imagenFondoBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/svg+xml;base64,", "");
                    profileImagenFondo = Convert.FromBase64String(_eAliadosCategoria.imagenFondoBase64).ToArray();
                }

                byte[] profileIconoSVG = null;
                if (_eAliadosCategoria.iconoSVGBase64 != null && _eAliadosCategoria.iconoSVGBase64 != string.Empty)
                {
                    _eAliadosCategoria.iconoSVGBase64 = _eAliadosCategoria.iconoSVGBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/svg+xml;base64,", "");
                    profileIconoSVG = Convert.FromBase64String(_eAliadosCategoria.iconoSVGBase64).ToArray();
                }

                _AliadosCategoria = new NorriVo.Core.DAL.AliadosCategoria();
                _AliadosCategoria.cdgimnasio = _eAliadosCategoria.cdgimnasio;
                _AliadosCategoria.Nombre = _eAliadosCategoria.nombre;
                _AliadosCategoria.ImagenFondo = profileImagenFondo;
                _AliadosCategoria.IconoSVG = profileIconoSVG;
                _AliadosCategoria.FechaCreacion = DateTime.Now;
                _AliadosCategoria.Estado = _eAliadosCategoria.estado;

                db.AliadosCategoria.InsertOnSubmit(_AliadosCategoria);
                // SubmitChanges writes the row and fills in its generated Id before the movement
                // below serializes it.
                db.SubmitChanges();

                //movement
                MovementsBll _oMovementsBLL = new MovementsBll(_AliadosCategoria.cdgimnasio.Value);
                // Logs the movement with "I" for insert, an empty old JSON and the saved row as
                // the new state. It runs after the commit, so if logging throws, the category
                // stays saved but has no movement logged.
                NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.AliadosCategoria> _oConvertEntityToJSON = new NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.AliadosCategoria>();

                string jsonNew = string.Empty;
                string jsonActual = _oConvertEntityToJSON.GetJSONFromEntity(_AliadosCategoria);
                _oMovementsBLL.InsertMovement("AliadosCategoria", "Aliados Categoria", "I", (int)_AliadosCategoria.cdgimnasio, jsonNew, jsonActual);

                // Returns true on success; every failure surfaces as an exception instead of
                // false.
                return true;
            }
        }

        /// <summary>
        /// Inserts an ally, then its category links and photos, then logs the movement. Ally names
        /// must be unique within the gym, and a duplicate throws before anything is written.
        /// </summary>
        public bool InsertAlies(NorriVo.Core.Entidades.eAliados _eAliados)
        {
            //insert aliados
            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                NorriVo.Core.DAL.Aliados _Aliados = new NorriVo.Core.DAL.Aliados();
                _Aliados = db.Aliados.FirstOrDefault(x => x.cdgimnasio == _eAliados.cdgimnasio
                                                       && x.Nombre == _eAliados.nombre);

                if (_Aliados != null)
                {
                    throw new Exception("Ya existe un aliado con este nombre.");
                }

                // The logo accepts jpeg, png or jpg data URI prefixes, or bare base64. Unlike the
                // category images, an svg+xml prefix is not stripped here, so such input fails to
                // decode.
                byte[] profile = null;
                if (_eAliados.logoBase64 != null && _eAliados.logoBase64 != string.Empty)
                {
                    _eAliados.logoBase64 = _eAliados.logoBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "");
                    profile = Convert.FromBase64String(_eAliados.logoBase64).ToArray();
                }

                _Aliados = new NorriVo.Core.DAL.Aliados();
                _Aliados.cdgimnasio = _eAliados.cdgimnasio;
                _Aliados.Nombre = _eAliados.nombre;
                _Aliados.Descripcion = _eAliados.descripcion;
                _Aliados.CondicionesyRestricciones = _eAliados.condicionesyRestricciones;
                _Aliados.Logo = profile;
                _Aliados.IdPais = _eAliados.idPais;
                _Aliados.IdCiudad = _eAliados.idCiudad;
                _Aliados.IdDepartamento = _eAliados.idDepartamento;
                _Aliados.Direccion = _eAliados.direccion;
                _Aliados.Telefono = _eAliados.telefono;
                _Aliados.Horarios = _eAliados.horarios;
                _Aliados.FacebookURL = _eAliados.facebookURL;
                _Aliados.InstagramURL = _eAliados.instagramURL;
                _Aliados.WhatsApp = _eAliados.whatsApp;
                _Aliados.Descuento = _eAliados.descuento;
                _Aliados.FechaCreacion = DateTime.Now;
                _Aliados.Estado = _eAliados.estado;

                db.Aliados.InsertOnSubmit(_Aliados);
                // This first SubmitChanges is needed so that _Aliados.Id holds the generated key
                // that the link and photo rows below reference.
                db.SubmitChanges();

                List<NorriVo.Core.DAL.AliadosXCategoria> _AliadosXcategoriasList = new List<NorriVo.Core.DAL.AliadosXCategoria>();

                // Each SubmitChanges here commits on its own. If a later step throws, for example
                // on a photo with bad base64, the ally and its category links stay stored. A null
                // categorias or fotos skips that step.
                if (_eAliados.categorias != null)
                {
                    foreach (NorriVo.Core.Entidades.eAliados.Categories _category in _eAliados.categorias)
                    {
                        _AliadosXcategoriasList.Add(new NorriVo.Core.DAL.AliadosXCategoria
                        {
                            IdAliado = _Aliados.Id,
                            IdCategoria = _category.idCategoria
                        });
                    }
                    db.AliadosXCategoria.InsertAllOnSubmit(_AliadosXcategoriasList);
                    db.SubmitChanges();
                }

                if (_eAliados.fotos != null)
                {
                    List<NorriVo.Core.DAL.AliadosXFotos> _AliadosXFotosList = new List<NorriVo.Core.DAL.AliadosXFotos>();
                    foreach (NorriVo.Core.Entidades.eAliados.Photos _photo in _eAliados.fotos)
                    {
                        // A photo entry with empty base64 still creates a row with a null image,
                        // which GetPhotos later returns as an empty jpg data URI.
                        byte[] fotos = null;
                        if (_photo.imagenBase64 != null && _photo.imagenBase64 != string.Empty)
                        {
                            _photo.imagenBase64 = _photo.imagenBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "");
                            fotos = Convert.FromBase64String(_photo.imagenBase64).ToArray();
                        }

                        _AliadosXFotosList.Add(new NorriVo.Core.DAL.AliadosXFotos
                        {
                            IdAliado = _Aliados.Id,
                            Imagen = fotos
                        });
                    }
                    db.AliadosXFotos.InsertAllOnSubmit(_AliadosXFotosList);
                    db.SubmitChanges();
                }

                //movement
                MovementsBll _oMovementsBLL = new MovementsBll(_Aliados.cdgimnasio.Value);
                // The movement is logged as an insert with an empty old state, after all rows are
                // saved; its JSON covers the ally row itself, not its links or photos.
                NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.Aliados> _oConvertEntityToJSON = new NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.Aliados>();

                string jsonNew = string.Empty;
                string jsonActual = _oConvertEntityToJSON.GetJSONFromEntity(_Aliados);
                _oMovementsBLL.InsertMovement("Aliados", "Aliados", "I", (int)_Aliados.cdgimnasio, jsonNew, jsonActual);

                return true;
            }
        }

        /// <summary>
        /// Stores one rating row per target given. A row of type "Aliado" is added when idAliado is
        /// set, and one of type "Sucursal" when idSucursal is set; both share the comment, score
        /// and client id. With both set, two rows are written; with neither, nothing is inserted,
        /// yet true is returned. Only "Aliado" rows carry IdAliado, so only those feed GetRate.
        /// </summary>
        public bool InsertRate(NorriVo.Core.Entidades.eAliadosCalificacion _eAliadosCalificacion)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                List<NorriVo.Core.DAL.AliadosCalificacion> _AliadosCalificacionList = new List<NorriVo.Core.DAL.AliadosCalificacion>();

                if (_eAliadosCalificacion.idAliado != null)
                {
                    _AliadosCalificacionList.Add(new NorriVo.Core.DAL.AliadosCalificacion
                    {
                        cdgimnasio = _eAliadosCalificacion.cdgimnasio,
                        Tipo = "Aliado",
                        IdAliado = _eAliadosCalificacion.idAliado,
                        FechaCreacion = DateTime.Now,
                        Comentarios = _eAliadosCalificacion.comentarios,
                        Calificacion = _eAliadosCalificacion.calificacion,
                        IdentificacionCliente = _eAliadosCalificacion.identificacionCliente
                    });
                }

                if (_eAliadosCalificacion.idSucursal != null)
                {
                    _AliadosCalificacionList.Add(new NorriVo.Core.DAL.AliadosCalificacion
                    {
                        cdgimnasio = _eAliadosCalificacion.cdgimnasio,
                        Tipo = "Sucursal",
                        IdSucursal = _eAliadosCalificacion.idSucursal,
                        FechaCreacion = DateTime.Now,
                        Comentarios = _eAliadosCalificacion.comentarios,
                        Calificacion = _eAliadosCalificacion.calificacion,
                        IdentificacionCliente = _eAliadosCalificacion.identificacionCliente
                    });
                }

                db.AliadosCalificacion.InsertAllOnSubmit(_AliadosCalificacionList);
                db.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Updates a category by id and returns false when it does not exist. Unlike
        /// InsertCategory, it does not check whether the name is unique.
        /// </summary>
        public bool UpdateCategory(NorriVo.Core.Entidades.eAliadosCategoria _eAliadosCategoria)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                NorriVo.Core.DAL.AliadosCategoria _AliadosCategoria = new NorriVo.Core.DAL.AliadosCategoria();
                _AliadosCategoria = db.AliadosCategoria.FirstOrDefault(p => p.Id == _eAliadosCategoria.id);

                if (_AliadosCategoria == null)
                    return false;

                //movement
                MovementsBll _oMovementsBLL = new MovementsBll(_AliadosCategoria.cdgimnasio.Value);
                NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.AliadosCategoria> _oConvertEntityToJSON = new NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.AliadosCategoria>();

                // The old JSON is taken before any field changes, so the movement keeps the
                // previous state.
                string jsonOld = _oConvertEntityToJSON.GetJSONFromEntity(_AliadosCategoria);

                // The stored images are kept unless new base64 is supplied. Sending null or empty
                // leaves them as they are, so this method cannot clear an image. Decoding follows
                // the same prefix rules as InsertCategory.
                byte[] profileImagenFondo = _AliadosCategoria.ImagenFondo != null ? _AliadosCategoria.ImagenFondo.ToArray() : null;
                if (_eAliadosCategoria.imagenFondoBase64 != null && _eAliadosCategoria.imagenFondoBase64 != string.Empty)
                {
                    _eAliadosCategoria.imagenFondoBase64 = _eAliadosCategoria.imagenFondoBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/svg+xml;base64,", "");
                    profileImagenFondo = Convert.FromBase64String(_eAliadosCategoria.imagenFondoBase64).ToArray();
                }

                byte[] profileIconoSVG = _AliadosCategoria.IconoSVG != null ? _AliadosCategoria.IconoSVG.ToArray() : null;
                if (_eAliadosCategoria.iconoSVGBase64 != null && _eAliadosCategoria.iconoSVGBase64 != string.Empty)
                {
                    _eAliadosCategoria.iconoSVGBase64 = _eAliadosCategoria.iconoSVGBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/svg+xml;base64,", "");
                    profileIconoSVG = Convert.FromBase64String(_eAliadosCategoria.iconoSVGBase64).ToArray();
                }

                // cdgimnasio is overwritten from the input, so the row can move to another gym.
                // MovementsBll was built with the old gym code, while InsertMovement receives the
                // new one.
                _AliadosCategoria.cdgimnasio = _eAliadosCategoria.cdgimnasio;
                _AliadosCategoria.Nombre = _eAliadosCategoria.nombre;
                _AliadosCategoria.ImagenFondo = profileImagenFondo;
                _AliadosCategoria.IconoSVG = profileIconoSVG;
                _AliadosCategoria.Estado = _eAliadosCategoria.estado;

                // SubmitChanges writes the changes LINQ to SQL tracked on the loaded row since it
                // was read.
                db.SubmitChanges();

                //movement
                string jsonNew = _oConvertEntityToJSON.GetJSONFromEntity(_AliadosCategoria);
                // The movement is logged as "U" with the before and after JSON, only once the
                // update has been saved.
                _oMovementsBLL.InsertMovement("AliadosCategoria", "Aliados Categoria", "U", (int)_AliadosCategoria.cdgimnasio, jsonOld, jsonNew);

                return true;
            }
        }

        /// <summary>
        /// Updates an ally's fields and replaces all of its category links and photos in one
        /// transaction, then logs the movement. It returns false when no ally has the id.
        /// </summary>
        public bool UpdateAlies(NorriVo.Core.Entidades.eAliados _eAliados)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;

                NorriVo.Core.DAL.Aliados _Aliados = new NorriVo.Core.DAL.Aliados();
                _Aliados = db.Aliados.FirstOrDefault(p => p.Id == _eAliados.id);

                if (_Aliados == null)
                    return false;

                //movement
                MovementsBll _oMovementsBLL = new MovementsBll(_Aliados.cdgimnasio.Value);
                NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.Aliados> _oConvertEntityToJSON = new NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.Aliados>();

                // The old JSON is captured before any assignment, so it reflects the stored row.
                string jsonOld = _oConvertEntityToJSON.GetJSONFromEntity(_Aliados);

                // The existing logo is kept unless a new one is given. Decoding happens before the
                // transaction starts, so a bad logo string throws with nothing written.
                byte[] profile = _Aliados.Logo != null ? _Aliados.Logo.ToArray() : null;
                if (_eAliados.logoBase64 != null && _eAliados.logoBase64 != string.Empty)
                {
                    _eAliados.logoBase64 = _eAliados.logoBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "");
                    profile = Convert.FromBase64String(_eAliados.logoBase64).ToArray();
                }

                // These assignments only mark the tracked row as changed. They reach the database
                // with the final SubmitChanges inside the transaction.
                _Aliados.cdgimnasio = _eAliados.cdgimnasio;
                _Aliados.Nombre = _eAliados.nombre;
                _Aliados.Descripcion = _eAliados.descripcion;
                _Aliados.CondicionesyRestricciones = _eAliados.condicionesyRestricciones;
                _Aliados.Logo = profile;
                _Aliados.IdPais = _eAliados.idPais;
                _Aliados.IdCiudad = _eAliados.idCiudad;
                _Aliados.IdDepartamento = _eAliados.idDepartamento;
                _Aliados.Direccion = _eAliados.direccion;
                _Aliados.Telefono = _eAliados.telefono;
                _Aliados.Horarios = _eAliados.horarios;
                _Aliados.FacebookURL = _eAliados.facebookURL;
                _Aliados.InstagramURL = _eAliados.instagramURL;
                _Aliados.WhatsApp = _eAliados.whatsApp;
                _Aliados.Descuento = _eAliados.descuento;
                _Aliados.Estado = _eAliados.estado;

                // Opening the connection and setting db.Transaction makes every SubmitChanges
                // below run inside that transaction.
                db.Connection.Open();
                db.Transaction = db.Connection.BeginTransaction();
                try
                {
                    // Existing links and photos are always deleted, even when categorias or fotos
                    // is null, so a null list clears them instead of keeping them. An ally with 3
                    // categories and 2 photos, updated with 1 category and null photos, ends with
                    // 1 link and no photos.
                    List<NorriVo.Core.DAL.AliadosXCategoria> _AliadosXcategoriasList = db.AliadosXCategoria.Where(x => x.IdAliado == _Aliados.Id).ToList();
                    if (_AliadosXcategoriasList.Count > 0)
                    {
                        db.AliadosXCategoria.DeleteAllOnSubmit(_AliadosXcategoriasList);
                        db.SubmitChanges();
                    }

                    List<NorriVo.Core.DAL.AliadosXFotos> _AliadosXFotosList = db.AliadosXFotos.Where(x => x.IdAliado == _Aliados.Id).ToList();
                    if (_AliadosXFotosList.Count > 0)
                    {
                        db.AliadosXFotos.DeleteAllOnSubmit(_AliadosXFotosList);
                        db.SubmitChanges();
                    }

                    // The new link rows stay pending and are written by the final SubmitChanges
                    // together with the field changes.
                    if (_eAliados.categorias != null)
                    {
                        _AliadosXcategoriasList = new List<NorriVo.Core.DAL.AliadosXCategoria>();
                        foreach (NorriVo.Core.Entidades.eAliados.Categories _category in _eAliados.categorias)
                        {
                            _AliadosXcategoriasList.Add(new NorriVo.Core.DAL.AliadosXCategoria
                            {
                                IdAliado = _Aliados.Id,
                                IdCategoria = _category.idCategoria
                            });
                        }
                        db.AliadosXCategoria.InsertAllOnSubmit(_AliadosXcategoriasList);
                    }

                    if (_eAliados.fotos != null)
                    {
                        _AliadosXFotosList = new List<NorriVo.Core.DAL.AliadosXFotos>();
                        foreach (NorriVo.Core.Entidades.eAliados.Photos _photo in _eAliados.fotos)
                        {
                            byte[] fotos = null;
                            // As in InsertAlies, an empty photo string produces a row with a null
                            // image, and only jpeg, png and jpg prefixes are stripped.
                            if (_photo.imagenBase64 != null && _photo.imagenBase64 != string.Empty)
                            {
                                _photo.imagenBase64 = _photo.imagenBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "");
                                fotos = Convert.FromBase64String(_photo.imagenBase64).ToArray();
                            }

                            _AliadosXFotosList.Add(new NorriVo.Core.DAL.AliadosXFotos
                            {
                                IdAliado = _Aliados.Id,
                                Imagen = fotos
                            });
                        }
                        db.AliadosXFotos.InsertAllOnSubmit(_AliadosXFotosList);
                    }

                    // The final SubmitChanges flushes the field changes and new rows; Commit then
                    // makes the deletes and inserts take effect together.
                    db.SubmitChanges();
                    db.Transaction.Commit();
                }
                catch
                {
                    // Any failure, including bad photo base64, also rolls back the deletes, so the
                    // ally keeps its previous fields, links and photos. The exception is rethrown
                    // and no movement is logged.
                    db.Transaction.Rollback();
                    throw;
                }

                //movement
                string jsonNew = _oConvertEntityToJSON.GetJSONFromEntity(_Aliados);
                // The update movement is logged only after a successful commit, with the JSON
                // taken before and after the changes.
                _oMovementsBLL.InsertMovement("Aliados", "Aliados", "U", (int)_Aliados.cdgimnasio, jsonOld, jsonNew);

                return true;
            }
        }
    }
}
