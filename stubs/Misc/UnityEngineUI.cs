// Stand-in for Unity's UI module namespace (UnityEngine.UI): the game only imports it. A namespace
// reaches another assembly only through a type it holds.
namespace UnityEngine.UI { internal static class Namespace { } }
