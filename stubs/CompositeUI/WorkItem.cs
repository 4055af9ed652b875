// Stand-in for the Composite UI Application Block and ObjectBuilder: only the members that the
// module, the product's shared code and the shell call. Objects are built by reflection over the
// [CreateNew], [ServiceDependency] and [Dependency] properties.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.ObjectBuilder
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CreateNewAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.CompositeUI
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }

    public class ModuleInit
    {
        public virtual void Load()
        {
        }
    }

    public class Controller
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }
    }

    public class WorkItem
    {
        private readonly Dictionary<string, object> state = new Dictionary<string, object>();

        public WorkItem()
        {
            Services = new ServiceCollection(this);
            Items = new ManagedObjectCollection<object>(this);
            WorkItems = new ManagedObjectCollection<WorkItem>(this);
            Workspaces = new WorkspaceCollection(this);
            Commands = new CommandCollection();
        }

        public WorkItem Parent { get; private set; }

        public WorkItem RootWorkItem
        {
            get { return Parent == null ? this : Parent.RootWorkItem; }
        }

        public ServiceCollection Services { get; private set; }
        public ManagedObjectCollection<object> Items { get; private set; }
        public ManagedObjectCollection<WorkItem> WorkItems { get; private set; }
        public WorkspaceCollection Workspaces { get; private set; }
        public CommandCollection Commands { get; private set; }

        public IDictionary<string, object> State
        {
            get { return state; }
        }

        public void Run()
        {
            OnRunStarted();
        }

        protected virtual void OnRunStarted()
        {
        }

        /// <summary>
        /// Creates an object of the type and fills its marked properties in this work item. A work
        /// item that is built becomes a child of this one and looks its services up through it.
        /// </summary>
        public object BuildNew(Type type)
        {
            // Activator.CreateInstance needs a public parameterless constructor and injects
            // nothing through constructors, whereas ObjectBuilder can choose a constructor and
            // fill its parameters.
            object built = Activator.CreateInstance(type);
            WorkItem child = built as WorkItem;
            if (child != null)
                child.Parent = this;
            WorkItem context = child ?? this;
            foreach (PropertyInfo property in type.GetProperties())
            {
                object value;
                // A [ServiceDependency] service found nowhere up the parent chain is set to null
                // here; in the block, a required service dependency that is missing throws.
                if (property.IsDefined(typeof(CreateNewAttribute), true))
                    value = context.BuildNew(property.PropertyType);
                else if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
                    value = typeof(WorkItem).IsAssignableFrom(property.PropertyType) ? context : context.Services.Get(property.PropertyType);
                else if (property.IsDefined(typeof(DependencyAttribute), true) && typeof(WorkItem).IsAssignableFrom(property.PropertyType))
                    value = this;
                else
                    continue;
                property.SetValue(built, value, null);
            }
            return built;
        }
    }

    public class ServiceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public void Add<TService>(TService service)
        {
            // A second service of the same type replaces the first here; the block's
            // ServiceCollection throws when that type is already registered.
            services[typeof(TService)] = service;
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService));
        }

        public object Get(Type serviceType)
        {
            object service;
            if (services.TryGetValue(serviceType, out service))
                return service;
            return owner.Parent == null ? null : owner.Parent.Services.Get(serviceType);
        }
    }

    public class WorkspaceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();

        public WorkspaceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public void Add(IWorkspace workspace, string name)
        {
            workspaces[name] = workspace;
        }

        public IWorkspace this[string name]
        {
            get
            {
                IWorkspace workspace;
                if (workspaces.TryGetValue(name, out workspace))
                    return workspace;
                return owner.Parent == null ? null : owner.Parent.Workspaces[name];
            }
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Collections
{
    public class ManagedObjectCollection<TItem>
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, TItem> items = new Dictionary<string, TItem>();

        public ManagedObjectCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public TItem this[string id]
        {
            get
            {
                TItem item;
                items.TryGetValue(id, out item);
                return item;
            }
        }

        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : TItem
        {
            return (TTypeToBuild)AddNew(typeof(TTypeToBuild), id);
        }

        public TItem AddNew(Type typeToBuild)
        {
            return AddNew(typeToBuild, Guid.NewGuid().ToString());
        }

        public TItem AddNew(Type typeToBuild, string id)
        {
            TItem item = (TItem)owner.BuildNew(typeToBuild);
            items[id] = item;
            return item;
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Commands
{
    public class Command
    {
        public event EventHandler ExecuteAction;

        /// <summary>
        /// Runs the handlers that were added to the command; they receive the args as given.
        /// </summary>
        public void Execute(EventArgs args)
        {
            if (ExecuteAction != null)
                ExecuteAction(this, args);
        }
    }

    public class CommandCollection
    {
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        public Command this[string name]
        {
            get
            {
                Command command;
                if (!commands.TryGetValue(name, out command))
                    commands[name] = command = new Command();
                return command;
            }
        }
    }
}
