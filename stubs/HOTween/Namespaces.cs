// Stand-in for the HOTween tweening package: ScoreManagerScript imports these three namespaces and
// uses no type of them. A namespace only reaches another assembly through a type in it, so each holds
// one internal marker and nothing else.
namespace Holoville.HOTween { internal static class Namespace { } }
namespace Holoville.HOTween.Core { internal static class Namespace { } }
namespace Holoville.HOTween.Plugins { internal static class Namespace { } }
