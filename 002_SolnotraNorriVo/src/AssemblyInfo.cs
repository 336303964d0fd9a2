using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// La información general sobre un ensamblado se controla mediante el siguiente 
// conjunto de atributos. Cambie estos valores de atributo para modificar la información
// asociada a un ensamblado.
[assembly: AssemblyTitle("Solnotra.NorriVo")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Solnotra.Tecnologia")]
[assembly: AssemblyProduct("Solnotra.NorriVo")]
[assembly: AssemblyCopyright("Copyright © Solnotra.Tecnologia 2013")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Si establece ComVisible en false, los tipos de este ensamblado no estarán visibles 
// para los componentes COM. Si necesita obtener acceso a un tipo de este ensamblado desde 
// COM, establezca el atributo ComVisible en true en este tipo.
[assembly: ComVisible(false)]

// El siguiente GUID sirve como Id. de typelib si este proyecto se expone a COM
[assembly: Guid("518eb4e7-bbe3-45fd-8e99-88f16c1fb22d")]
