/*
 * Caches ObjectID-to-string conversions in a dictionary on the singleton and empties the cache
 * before each scene switch.
 */
using System.Collections.Generic;
using WelvoLor;

namespace NFramework
{
    public class CacheManager : Manager<CacheManager>
    {
        readonly Dictionary<ObjectID, string> _objStringCache = new Dictionary<ObjectID, string>();
        public static string ObjIdToString(ObjectID id)
        {
            // With no live instance, each call converts afresh and stores nothing.
            if (!inst)
            {
                return id.ToStringNoCache();
            }
            string ret;
            if (!inst._objStringCache.TryGetValue(id, out ret))
            {
                inst._objStringCache[id] = ret = id.ToStringNoCache();
            }
            return ret;
        }

        public override void OnBeforeSceneStartSwitch()
        {
            base.OnBeforeSceneStartSwitch();
            _objStringCache.Clear();
        }
    }
}
