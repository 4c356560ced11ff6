// Stand-in for the Boo.Lang runtime library: four scripts import its namespace and use nothing from it,
// and no registry serves it, so an empty namespace lets them build.
namespace Boo.Lang
{
}
