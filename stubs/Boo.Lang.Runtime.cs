// Replacement of the Boo runtime's namespace, which the scripts import and never use. A namespace
// with no types does not cross assemblies, so src/Scripts.csproj compiles this file itself.
namespace Boo.Lang.Runtime
{
}
