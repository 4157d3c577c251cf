// The client's module framework: modules register action handlers by key, the shell and other
// modules reach them by module name, and events are raised through the default module.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using PELDEBEX.Client.Framework.Attributes;

namespace PELDEBEX.Client.Framework.Attributes
{
    /// <summary>Marks a module class with the name it is registered under.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string moduleKey)
        {
            ModuleKey = moduleKey;
        }

        public string ModuleKey { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework
{
    public delegate EventArgs ActionHandler(string key, object sender, EventArgs e);

    public enum StandardKeys { Compose, New, Update, View, ViewDialog }

    public interface IModule
    {
        EventArgs PerformAction(string key, object sender, EventArgs args);
        EventArgs PerformAction<T, TKey>(TKey key, object sender, EventArgs args);
    }

    /// <summary>
    /// Base of every module: holds the handlers of its actions and events by key.
    /// </summary>
    public class BaseClass : IModule
    {
        private readonly Dictionary<string, ActionHandler> m_actions = new Dictionary<string, ActionHandler>();
        private readonly Dictionary<string, List<ActionHandler>> m_events = new Dictionary<string, List<ActionHandler>>();

        /// <summary>The key of a typed action: the item type's full name and the key.</summary>
        internal static string TypedKey<T, TKey>(TKey key)
        {
            return typeof(T).FullName + "." + key;
        }

        public virtual void RegisterHandlers() { }

        protected void AddSupportedAction(string key, ActionHandler handler)
        {
            m_actions[key] = handler;
        }

        protected void AddSupportedAction<T, TKey>(TKey key, ActionHandler handler)
        {
            AddSupportedAction(TypedKey<T, TKey>(key), handler);
        }

        public void AddSupportedEvent(string key, ActionHandler handler)
        {
            List<ActionHandler> handlers;
            if (!m_events.TryGetValue(key, out handlers)) m_events[key] = handlers = new List<ActionHandler>();
            handlers.Add(handler);
        }

        /// <summary>Calls every handler added for the event key.</summary>
        public void RaiseEvent(string key, object sender, EventArgs args)
        {
            List<ActionHandler> handlers;
            if (!m_events.TryGetValue(key, out handlers)) return;
            foreach (ActionHandler handler in handlers.ToList()) handler(key, sender, args);
        }

        /// <summary>Calls the handler registered for the key and returns its answer; null for an unknown key.</summary>
        public EventArgs PerformAction(string key, object sender, EventArgs args)
        {
            ActionHandler handler;
            return m_actions.TryGetValue(key, out handler) ? handler(key, sender, args) : null;
        }

        public EventArgs PerformAction<T, TKey>(TKey key, object sender, EventArgs args)
        {
            return PerformAction(TypedKey<T, TKey>(key), sender, args);
        }
    }

    /// <summary>A module class found by its [Module] name.</summary>
    public class ModuleInfo
    {
        internal ModuleInfo(string key, Type type)
        {
            Key = key;
            ModuleType = type;
        }

        public string Key { get; private set; }
        public Type ModuleType { get; private set; }
        public IModule PrimaryModule { get; internal set; }

        /// <summary>Creates the module; as primary, it is the one that actions sent by name reach.</summary>
        public IModule CreateModule(bool primary)
        {
            IModule module = (IModule)Activator.CreateInstance(ModuleType);
            if (primary) PrimaryModule = module;
            return module;
        }
    }

    public class ModuleInfoCollection
    {
        private static readonly ILog m_logger = LogManager.GetLogger(typeof(ModuleInfoCollection));
        private static readonly ModuleInfoCollection m_instance = new ModuleInfoCollection();
        private static readonly BaseClass m_defaultModule = new BaseClass();

        private readonly Dictionary<string, ModuleInfo> m_modules = new Dictionary<string, ModuleInfo>();

        public static ModuleInfoCollection InstanceOf()
        {
            return m_instance;
        }

        /// <summary>The module that events are raised through.</summary>
        public static BaseClass DefaultModule
        {
            get { return m_defaultModule; }
        }

        /// <summary>The module registered under that name, or null.</summary>
        public ModuleInfo this[string moduleKey]
        {
            get
            {
                ModuleInfo info;
                return m_modules.TryGetValue(moduleKey, out info) ? info : null;
            }
        }

        /// <summary>Registers every [Module] class of the assembly by its name.</summary>
        public void LoadAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                ModuleAttribute attribute = (ModuleAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleAttribute));
                if (attribute != null && typeof(IModule).IsAssignableFrom(type))
                    m_modules[attribute.ModuleKey] = new ModuleInfo(attribute.ModuleKey, type);
            }
        }

        /// <summary>
        /// Called by a module while it starts: it becomes its info's primary module when none is
        /// set yet, and the start-up message is logged.
        /// </summary>
        public static void OnModuleInitializing(IModule module, string message)
        {
            m_logger.Info(message);
            ModuleAttribute attribute = (ModuleAttribute)Attribute.GetCustomAttribute(module.GetType(), typeof(ModuleAttribute));
            ModuleInfo info = attribute == null ? null : m_instance[attribute.ModuleKey];
            if (info != null && info.PrimaryModule == null) info.PrimaryModule = module;
        }
    }

    /// <summary>Sends actions to modules by name.</summary>
    public static class Actions
    {
        /// <summary>The primary module of that name, created when there is none yet; null for an unknown name.</summary>
        private static IModule GetModule(string moduleKey)
        {
            ModuleInfo info = ModuleInfoCollection.InstanceOf()[moduleKey];
            if (info == null) return null;
            return info.PrimaryModule ?? info.CreateModule(true);
        }

        public static EventArgs PerformAction(string moduleKey, string actionKey, object sender, EventArgs args)
        {
            IModule module = GetModule(moduleKey);
            return module == null ? null : module.PerformAction(actionKey, sender, args);
        }

        public static EventArgs PerformAction<T, TKey>(string moduleKey, TKey key, object sender, EventArgs args)
        {
            IModule module = GetModule(moduleKey);
            return module == null ? null : module.PerformAction<T, TKey>(key, sender, args);
        }
    }
}
