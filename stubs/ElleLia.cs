// A small working replacement, in memory, for the ElleLia framework, which can't be had.
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    public readonly record struct UintID(uint Value);

    public class DatabaseElementSO : ScriptableObject
    {
        public UintID ElementID;
        public virtual string ElementName => name;
    }

    public abstract class DatabaseSO<T> : ScriptableObject { public abstract T[] Elements { get; set; } }

    public class Databases : List<ScriptableObject>
    {
        public T GetDatabaseElement<T>(UintID id, bool logIfMissing) where T : DatabaseElementSO =>
            this.OfType<DatabaseSO<T>>().SelectMany(database => database.Elements).FirstOrDefault(element => element.ElementID == id);
    }

    public class Project { public readonly Databases Databases = new(); }
    public class Scene { public readonly Project Project = new(); }

    public interface IObjectContainer { GameObject GameObject { get; } Scene Scene { get; } List<object> Managers { get; } }
}

namespace ElleLia.Core.Architecture.Logic
{
    public abstract class ObjectContainerInstaller : MonoBehaviour
    {
        public IObjectContainer Container;
        public abstract void Install();
    }

    public class ObjectContainer : IObjectContainer
    {
        public GameObject GameObject { get; }
        public Scene Scene { get; }
        public List<object> Managers { get; } = new();

        public ObjectContainer(GameObject gameObject, Scene scene)
        {
            (GameObject, Scene) = (gameObject, scene);
            foreach (var installer in gameObject.GetComponents<ObjectContainerInstaller>())
            {
                installer.Container = this;
                installer.Install();
            }
        }
    }

    public abstract class LogicManager<T> where T : IObjectContainer
    {
        protected readonly T Container;
        protected LogicManager(T container) => (Container = container).Managers.Add(this);
    }
}

namespace ElleLia.Core.Save.Logic
{
    public interface ISaveRegisterController { void SetValue<T>(int slot, T value, bool flag); }
    public interface ILoadRegisterController { T GetValue<T>(int slot, bool flag); }

    public class SaveRegister : Dictionary<int, object>, ISaveRegisterController, ILoadRegisterController
    {
        public void SetValue<T>(int slot, T value, bool flag) => this[slot] = value;
        public T GetValue<T>(int slot, bool flag) => TryGetValue(slot, out object value) ? (T)value : default;
    }
}

namespace ElleLia.VF.Save.Logic
{
    public interface ISavableObjectManager { void Save(ISaveRegisterController register); void Load(ILoadRegisterController register); }
}

namespace ElleLia.Core.Quests.Logic
{
    public class NodeGroupAttribute(string group) : System.Attribute;

    public abstract class LogicNode
    {
        public void Execute(IObjectContainer playerContainer) => OnExecute(playerContainer);
        protected abstract void OnExecute(IObjectContainer playerContainer);
        protected abstract string SaveRegisterGuid();
    }
}
