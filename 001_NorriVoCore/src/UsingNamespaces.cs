// Namespaces that files of NorriVo.Core import with a using directive but from which they take no type (their types
// stand in other namespaces of this assembly). Declared here, empty, so that those using directives resolve. An empty
// namespace is not written into the assembly, so this serves only files of NorriVo.Core, not the site.
namespace NorriVoCore.Helpers { }
namespace NorriVo.Core.Controller { }
namespace NorriVo.Core.MelleTiaController { }
namespace NorriVo.Core.Integracion.MelleTiaDAL { }
namespace NorriVo.Core.Dominio { }
namespace NorriVo.Core.Controlador { }
namespace NorriVo.Core.CONSTANTES { }
namespace NorriVo.Core.DAO { }
namespace NorriVo.Core.DTO { }
namespace NorriVo.Core.Huella { }
namespace NorriVo.Core.Loggin { }
namespace NorriVo.Core.RecuperarCartera { }
namespace NorriVo.Core.Resources { }
namespace NorriVo.Core.ServiceModel { }
namespace NorriVo.Core.Util { }
