/*
 * Declares a delegate type that takes no arguments and returns an ICacheObjectType.
 */
namespace WelvoLor
{
    public delegate ICacheObjectType AllocCacheObject();
}
