// Replacement of the UnityScript runtime's Array: a list of objects whose indexer grows it when an
// item is set past its end.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public int length { get { return items.Count; } }

        public override string ToString() { return string.Join(",", items); }
    }
}
