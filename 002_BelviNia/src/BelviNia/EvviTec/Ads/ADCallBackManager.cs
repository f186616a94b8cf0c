/*
 * Keeps ADCallBack objects in a static table under string keys; Get hands back an empty ADCallBack
 * for unknown keys, never null.
 */
using System.Collections;

namespace BelviNia.EvviTec.Ads
{
    public class ADCallBackManager
    {
        static Hashtable CallBacks = new Hashtable();

        public static string Set(ADCallBack cbi)
        {
            if (cbi == null)
                cbi = new ADCallBack();

            // Objects with equal hash codes share a key, so the later Set replaces the earlier
            // entry.
            string key = "id" + cbi.GetHashCode();
            CallBacks[key] = cbi;
            return key;
        }

        public static ADCallBack Get(string key, bool clear = false)
        {
            var cb = (ADCallBack)CallBacks[key];
            if (clear)
                CallBacks.Remove(key);

            if (cb == null)
                cb = new ADCallBack();

            return cb;
        }
    }
}
