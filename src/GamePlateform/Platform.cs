/*
 * Declares an abstract platform base with client, Android and iOS subclasses, plus an empty
 * MonoBehaviour; none of them has members.
 */
namespace GamePlateform
{
    public abstract class PlatformBase
    {
    }

    public class PlatformClient : PlatformBase
    {
    }

    public class PlatformAndroid : PlatformBase
    {
    }

    public class PlatformIOS : PlatformBase
    {
    }

    public class GamePlatform : UnityEngine.MonoBehaviour
    {
    }
}
