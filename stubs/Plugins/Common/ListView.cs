// Replacement of ListView<T> from the copied common library: a typed list over a List<object>.
using System.Collections.Generic;

namespace Assets.Scripts.Common
{
    public class ListView<T>
    {
        protected List<object> Context = new List<object>();

        public int Count
        {
            get { return Context.Count; }
        }

        public T this[int index]
        {
            get { return (T)Context[index]; }
        }

        public void Add(T item)
        {
            Context.Add(item);
        }
    }
}
