using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Registry of every piece of game data by id: the data service registers each table of the
    /// bundle once it is read, and the data classes find the pieces they refer to by id here.
    /// Different tables may use the same id, so one id can hold several components of different
    /// types; a lookup returns the one of the type asked for. The data is read once, at login, so
    /// the registry outlives scene loads.
    /// </summary>
    public class ComponentManager : IndestructibleSingletonBehaviour<ComponentManager>
    {
        private readonly Dictionary<string, List<IComponent>> _components = new Dictionary<string, List<IComponent>>();

        /// <summary>
        /// Registers every component of a table. A null table registers nothing; registering the
        /// same component again keeps it once.
        /// </summary>
        public void RegisterComponents<T>(IEnumerable<T> components) where T : IComponent
        {
            if (components == null)
            {
                return;
            }
            foreach (T component in components)
            {
                RegisterComponent(component);
            }
        }

        /// <summary>
        /// Registers one component under its id and hands it back.
        /// </summary>
        public T RegisterComponent<T>(T component) where T : IComponent
        {
            if (component == null || component.Id == null)
            {
                return component;
            }
            List<IComponent> sameId;
            if (!_components.TryGetValue(component.Id, out sameId))
            {
                sameId = new List<IComponent>();
                _components[component.Id] = sameId;
            }
            if (!sameId.Contains(component))
            {
                sameId.Add(component);
            }
            return component;
        }

        /// <summary>
        /// The component of type T registered under id, or the default of T when there is none.
        /// </summary>
        public T GetComponent<T>(string id)
        {
            List<IComponent> sameId;
            if (id == null || !_components.TryGetValue(id, out sameId))
            {
                return default(T);
            }
            return sameId.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Every registered component of type T.
        /// </summary>
        public IEnumerable<T> GetComponentsOfType<T>()
        {
            return _components.Values.SelectMany(sameId => sameId).OfType<T>().Distinct();
        }

        /// <summary>
        /// Forgets every component, before the game data is read again.
        /// </summary>
        public void Clear()
        {
            _components.Clear();
        }
    }
}
