// Stand-in for Boo.Lang: four scripts import this namespace and none uses it; no package serves it.
namespace Boo.Lang
{
}
