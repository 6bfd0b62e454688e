// Stand-in for the Unity engine's UI namespace (UnityEngine.UI), which Timer.cs names and uses
// nothing from. A namespace is seen from another assembly only through a type in it.
namespace UnityEngine.UI
{
    internal static class Empty { }
}
