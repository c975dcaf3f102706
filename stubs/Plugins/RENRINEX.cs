// Stand-in for the RENRINEX plug-in namespaces: the templates import them but use nothing from them.
namespace RENRINEX.Common
{
}

namespace RENRINEX.Localization
{
}
