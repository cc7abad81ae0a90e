// Stands in for the social plug-in's namespaces Facebook and Facebook.MiniJSON, which AlertEventos names in `using` lines but takes nothing from.
// An empty namespace declaration is enough for `using` to compile.
namespace Facebook
{
}

namespace Facebook.MiniJSON
{
}
