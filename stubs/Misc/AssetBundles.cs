// Stand-in for the AssetBundles namespace (Unity's AssetBundleManager sample, not available here).
// The game only imports the namespace (ResourcesHelper.cs); this type keeps the namespace.
namespace AssetBundles
{
    internal static class AssetBundleManager
    {
    }
}
