using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Turns the ids that a piece of game data holds into the pieces they name, through the
    /// ComponentManager. Also usable on an id string: id.GetComponent&lt;T&gt;().
    /// </summary>
    public static class PartialHelper
    {
        public static T GetComponent<T>(this string id)
        {
            return ComponentManager.Instance.GetComponent<T>(id);
        }

        /// <summary>
        /// The components named by ids, in order; ids that name nothing are left out. Null ids give
        /// an empty list.
        /// </summary>
        public static List<T> GetList<T>(List<string> ids)
        {
            if (ids == null)
            {
                return new List<T>();
            }
            return ids.Select(id => GetComponent<T>(id)).Where(component => component != null).ToList();
        }

        /// <summary>
        /// Resolves a map of ids: each key and each value that is an id string where the map needs
        /// a component is replaced by that component; a key or value that is already of the wanted
        /// type (an enum, a string) is kept. Entries whose key names nothing are left out. Null ids
        /// give an empty map.
        /// </summary>
        public static Dictionary<TKey, TValue> GetDictionary<TKey, TValue>(IDictionary ids)
        {
            Dictionary<TKey, TValue> result = new Dictionary<TKey, TValue>();
            if (ids == null)
            {
                return result;
            }
            foreach (DictionaryEntry entry in ids)
            {
                TKey key = Resolve<TKey>(entry.Key);
                if (key == null)
                {
                    continue;
                }
                result[key] = Resolve<TValue>(entry.Value);
            }
            return result;
        }

        private static T Resolve<T>(object raw)
        {
            if (raw is T)
            {
                return (T)raw;
            }
            return GetComponent<T>(raw as string);
        }
    }
}
