// Stands in for Ninject: modules, bindings (To, ToSelf, ToConstant, ToMethod), singleton and
// transient scope, constructor injection and the kernel's Get/TryGet/GetAll.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Syntax;

namespace Ninject
{
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message) { }
    }

    public interface IKernel : IBindingRoot, IResolutionRoot, IDisposable
    {
        void Load(IEnumerable<INinjectModule> modules);
        void Load(params INinjectModule[] modules);
        IEnumerable<INinjectModule> GetModules();
    }

    public class StandardKernel : KernelBase
    {
        public StandardKernel(params INinjectModule[] modules)
        {
            Load(modules);
        }
    }

    public abstract class KernelBase : BindingRoot, IKernel
    {
        private readonly List<INinjectModule> _modules = new List<INinjectModule>();
        private readonly Dictionary<Binding, object> _singletons = new Dictionary<Binding, object>();
        private readonly object _lock = new object();

        protected KernelBase()
        {
            // Nothing binds the kernel to IKernel or IResolutionRoot here, so Get<IKernel>()
            // throws and a constructor that needs an IKernel is passed over, unlike Ninject, whose
            // kernel binds itself to those services when it is built.
            KernelInstance = this;
        }

        public void Load(params INinjectModule[] modules)
        {
            Load((IEnumerable<INinjectModule>)modules);
        }

        public void Load(IEnumerable<INinjectModule> modules)
        {
            foreach (var module in modules)
            {
                // A module instance loaded twice is silently skipped, and two different instances
                // with the same Name both load, unlike Ninject, which throws NotSupportedException
                // when a module with that Name is already loaded.
                if (_modules.Contains(module))
                    continue;
                _modules.Add(module);
                module.OnLoad(this);
            }
        }

        public IEnumerable<INinjectModule> GetModules() => _modules.ToList();

        public bool CanResolve(Type service) => FindBindings(service).Any() || IsSelfBindable(service);

        public object Resolve(Type service, IParameter[] parameters, bool throwIfMissing, bool all, out IEnumerable<object> allResults)
        {
            allResults = null;
            var bindings = FindBindings(service).ToList();
            if (all)
            {
                allResults = bindings.Select(b => Activate(b, service, parameters)).ToList();
                return null;
            }
            if (bindings.Count == 0)
            {
                if (IsSelfBindable(service))
                    return Activate(new Binding(service) { Target = BindingTarget.Type, ImplementationType = service }, service, parameters);
                if (throwIfMissing)
                    throw new ActivationException("Error activating " + service.Name + ": no matching bindings are available, and the type is not self-bindable.");
                return null;
            }
            if (bindings.Count > 1)
                throw new ActivationException("Error activating " + service.Name + ": more than one matching bindings are available.");
            return Activate(bindings[0], service, parameters);
        }

        private IEnumerable<Binding> FindBindings(Type service)
        {
            lock (_lock)
                return Bindings.Where(b => b.Service == service).ToList();
        }

        private static bool IsSelfBindable(Type service) =>
            !service.IsInterface && !service.IsAbstract && !service.IsValueType && service != typeof(string) && !service.ContainsGenericParameters;

        private object Activate(Binding binding, Type service, IParameter[] parameters)
        {
            if (binding.Target == BindingTarget.Constant)
                return binding.Constant;
            if (binding.Singleton)
            {
                lock (_lock)
                {
                    if (_singletons.TryGetValue(binding, out var existing))
                        return existing;
                }
            }

            var context = new Context(this, binding, service, parameters);
            object instance = binding.Target == BindingTarget.Method
                ? binding.Method(context)
                : CreateInstance(binding.ImplementationType, parameters.Concat(binding.Parameters).ToArray());

            if (binding.Singleton)
            {
                lock (_lock)
                {
                    if (_singletons.TryGetValue(binding, out var existing))
                        return existing;
                    _singletons[binding] = instance;
                }
            }
            return instance;
        }

        // Takes the public constructor with the most parameters that can all be satisfied.
        private object CreateInstance(Type type, IParameter[] parameters)
        {
            var arguments = parameters.OfType<ConstructorArgument>().ToList();
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                if (!ps.All(p => arguments.Any(a => a.Name == p.Name) || CanResolve(p.ParameterType) || p.HasDefaultValue))
                    continue;
                var values = ps.Select(p =>
                {
                    var arg = arguments.FirstOrDefault(a => a.Name == p.Name);
                    if (arg != null)
                        return arg.Value;
                    if (CanResolve(p.ParameterType))
                        return this.Get(p.ParameterType);
                    return p.DefaultValue;
                }).ToArray();
                return ctor.Invoke(values);
            }
            throw new ActivationException("Error activating " + type.Name + ": no constructor whose parameters can all be resolved.");
        }

        public void Dispose()
        {
            lock (_lock)
            {
                foreach (var d in _singletons.Values.OfType<IDisposable>().Where(d => !ReferenceEquals(d, this)))
                    d.Dispose();
                _singletons.Clear();
            }
        }
    }

    public static class ResolutionExtensions
    {
        public static T Get<T>(this IResolutionRoot root, params IParameter[] parameters) => (T)root.Get(typeof(T), parameters);

        public static object Get(this IResolutionRoot root, Type service, params IParameter[] parameters) =>
            root.Resolve(service, parameters ?? new IParameter[0], true, false, out _);

        public static T TryGet<T>(this IResolutionRoot root, params IParameter[] parameters) => (T)root.TryGet(typeof(T), parameters);

        public static object TryGet(this IResolutionRoot root, Type service, params IParameter[] parameters) =>
            root.Resolve(service, parameters ?? new IParameter[0], false, false, out _);

        public static IEnumerable<T> GetAll<T>(this IResolutionRoot root, params IParameter[] parameters) => root.GetAll(typeof(T), parameters).Cast<T>();

        public static IEnumerable<object> GetAll(this IResolutionRoot root, Type service, params IParameter[] parameters)
        {
            root.Resolve(service, parameters ?? new IParameter[0], false, true, out var all);
            return all;
        }
    }
}

namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }
    }

    public class ConstructorArgument : IParameter
    {
        public ConstructorArgument(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }
}

namespace Ninject.Activation
{
    public interface IContext
    {
        IKernel Kernel { get; }
        Type Service { get; }
        IReadOnlyList<Ninject.Parameters.IParameter> Parameters { get; }
    }

    internal class Context : IContext
    {
        /// <summary>
        /// The binding argument is ignored, and IContext has no Binding member, unlike Ninject,
        /// whose IContext exposes the binding being activated.
        /// </summary>
        public Context(IKernel kernel, Ninject.Syntax.Binding binding, Type service, Ninject.Parameters.IParameter[] parameters)
        {
            Kernel = kernel;
            Service = service;
            Parameters = parameters;
        }

        public IKernel Kernel { get; }
        public Type Service { get; }
        public IReadOnlyList<Ninject.Parameters.IParameter> Parameters { get; }
    }
}

namespace Ninject.Syntax
{
    public interface IResolutionRoot
    {
        bool CanResolve(Type service);
        object Resolve(Type service, IParameter[] parameters, bool throwIfMissing, bool all, out IEnumerable<object> allResults);
    }

    public interface IBindingRoot
    {
        IBindingToSyntax<T> Bind<T>();
        IBindingToSyntax<T> Rebind<T>();
        void Unbind<T>();
    }

    internal enum BindingTarget { Self, Type, Constant, Method }

    public class Binding
    {
        internal Binding(Type service)
        {
            Service = service;
        }

        public Type Service { get; }
        internal BindingTarget Target { get; set; }
        internal Type ImplementationType { get; set; }
        internal object Constant { get; set; }
        internal Func<IContext, object> Method { get; set; }
        internal bool Singleton { get; set; }
        internal List<IParameter> Parameters { get; } = new List<IParameter>();
    }

    public abstract class BindingRoot : IBindingRoot
    {
        internal readonly List<Binding> Bindings = new List<Binding>();

        internal IKernel KernelInstance { get; set; }

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Binding(typeof(T)) { Target = BindingTarget.Self, ImplementationType = typeof(T) };
            lock (Bindings)
                Bindings.Add(binding);
            return new BindingBuilder<T>(binding);
        }

        public IBindingToSyntax<T> Rebind<T>()
        {
            Unbind<T>();
            return Bind<T>();
        }

        public void Unbind<T>()
        {
            lock (Bindings)
                Bindings.RemoveAll(b => b.Service == typeof(T));
        }
    }

    public interface IBindingInSyntax<T>
    {
        IBindingInSyntax<T> InSingletonScope();
        IBindingInSyntax<T> InTransientScope();
        IBindingInSyntax<T> WithConstructorArgument(string name, object value);
    }

    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;
        IBindingInSyntax<T> To(Type implementation);
        IBindingInSyntax<T> ToSelf();
        IBindingInSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T;
        IBindingInSyntax<T> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T;
    }

    internal class BindingBuilder<T> : IBindingToSyntax<T>, IBindingInSyntax<T>
    {
        private readonly Binding _binding;

        public BindingBuilder(Binding binding)
        {
            _binding = binding;
        }

        public IBindingInSyntax<T> To<TImplementation>() where TImplementation : T => To(typeof(TImplementation));

        public IBindingInSyntax<T> To(Type implementation)
        {
            _binding.Target = BindingTarget.Type;
            _binding.ImplementationType = implementation;
            return this;
        }

        public IBindingInSyntax<T> ToSelf()
        {
            _binding.Target = BindingTarget.Self;
            _binding.ImplementationType = typeof(T);
            return this;
        }

        public IBindingInSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T
        {
            _binding.Target = BindingTarget.Constant;
            _binding.Constant = value;
            return this;
        }

        public IBindingInSyntax<T> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T
        {
            _binding.Target = BindingTarget.Method;
            _binding.Method = c => method(c);
            return this;
        }

        public IBindingInSyntax<T> InSingletonScope()
        {
            _binding.Singleton = true;
            return this;
        }

        public IBindingInSyntax<T> InTransientScope()
        {
            _binding.Singleton = false;
            return this;
        }

        public IBindingInSyntax<T> WithConstructorArgument(string name, object value)
        {
            _binding.Parameters.Add(new ConstructorArgument(name, value));
            return this;
        }
    }
}

namespace Ninject.Modules
{
    public interface INinjectModule
    {
        string Name { get; }
        IKernel Kernel { get; }
        void OnLoad(IKernel kernel);
    }

    // A module's bindings go straight into the kernel that loads it.
    public abstract class NinjectModule : INinjectModule
    {
        public IKernel Kernel { get; private set; }

        public virtual string Name => GetType().FullName;

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public abstract void Load();

        protected IBindingToSyntax<T> Bind<T>() => Kernel.Bind<T>();

        protected IBindingToSyntax<T> Rebind<T>() => Kernel.Rebind<T>();

        protected void Unbind<T>() => Kernel.Unbind<T>();
    }
}
