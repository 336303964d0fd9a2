// Namespaces that files of NorriVo.Core and of the site import with a using directive but from which they take no type
// (their types stand in other namespaces of this assembly). Declared here, empty, so that those using directives resolve.
namespace NorriVo.Core.Controller { }
namespace NorriVo.Core.MelleTiaController { }
namespace NorriVo.Core.Integracion.MelleTiaDAL { }
namespace NorriVo.Core.Dominio { }
namespace NorriVo.Core.Controlador { }
