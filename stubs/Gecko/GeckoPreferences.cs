// Stand-in for GeckoFX's GeckoPreferences: no registry serves GeckoFX here.
// It keeps each preference that is set, by name, for this process.
using System.Collections.Generic;

namespace Gecko
{
    public class GeckoPreferences
    {
        public static readonly GeckoPreferences Default = new GeckoPreferences();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return values.ContainsKey(name) ? values[name] : null; }
            set { values[name] = value; }
        }
    }
}
