using System;
using System.CodeDom.Compiler;

namespace Jab
{
	/// <summary>
	/// Attribute to annotate an interface or class as the root of the service provider.
	/// This will then analyze all dependencies of this root service and can generate diagnostics or a service provider code.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
	[GeneratedCode("Jab", null)]
	class ServiceProviderAttribute : Attribute
	{
		/// <summary>
		/// Additional services that have to be treated as root services, for example controllers in ASP.NET MVC
		/// </summary>
		public Type[] RootServices { get; set; }
	}

	/// <summary>
	/// Attribute to annotate an interface or class as the module of a service provider.
	/// This will then analyze all dependencies of the imported module.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
	[GeneratedCode("Jab", null)]
	class ServiceProviderModuleAttribute : Attribute
	{

	}

	/// <summary>
	/// Attribute to import a module in a service provider or module.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true, AllowMultiple = true)]
	[GeneratedCode("Jab", null)]
	class ImportAttribute : Attribute
	{
		/// <summary>
		/// Type of the module.
		/// </summary>
		public Type ModuleType { get; }

		/// <param name="moduleType">Type of the module.</param>
		public ImportAttribute(Type moduleType) => ModuleType = moduleType;
	}

	/// <summary>
	/// Attribute to register a service as singleton instance.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Interface,
		Inherited = true,
		AllowMultiple = true)]
	[GeneratedCode("Jab", null)]
	class SingletonAttribute : Attribute
	{
		/// <summary>
		/// The service type.
		/// </summary>
		public Type ServiceType { get; }

		/// <summary>
		/// The name of the service, used for named services.
		/// </summary>
		public string? Name { get; set; }

		/// <summary>
		/// The implementation of the service.
		/// </summary>
		public Type? ImplementationType { get; }

		/// <summary>
		/// The name of the static field that holds the singleton instance.
		/// </summary>
		public string? Instance { get; set; }

		/// <summary>
		/// The name of the method that will be called to create the instance.
		/// The static factory can either provide 
		/// * 0 parameters:
		///     public static Service CreateService() { ... }
		/// * 1 parameter, the service provider or module:
		///     public static Service CreateService(SP serviceProviderOrModule) { ... }
		/// * 1 parameter, one of the dependencies:
		///     public static Service CreateService(Dep dependency) { ... }
		/// * more than 1 parameters
		///     public static Service CreateService(SP serviceProviderOrModule, Dep dependency, ...) { ... }
		///         x the service provider or module as first parameter, then any number of
		///         * dependencies
		///         * and scoped services
		///       in any number and order
		/// * custom scopes, when Service is not scoped or transient, e.g.:
		///     services.AddSingleton&lt;Service, MyScope>(); // must be a class or struct with optional constructor parameters
		///     public static Service CreateService(MyScope scope) { ... }
		///     public static Service CreateService(Dep dependency, MyScope scope) { ... }
		///     public static Service CreateService(SP serviceProviderOrModule, Dep dependency, MyScope scope) { ... }
		///         x the scope always last
		/// </summary>
		public string? Factory { get; set; }

		/// <summary>
		/// Registers a self service, implementation not required for transient, scoped and singleton services
		/// that are concrete classes. Not used for ServiceProviders.
		/// </summary>
		/// <param name="serviceType">
		/// Service type, used to inject dependencies.
		/// </param>
		public SingletonAttribute(Type serviceType) => ServiceType = serviceType;

		/// <summary>
		/// Registers a service with its implementation.
		/// </summary>
		/// <param name="serviceType">
		/// Service type, used to inject dependencies.
		/// </param>
		/// <param name="implementationType">
		/// Implementation type, must be concrete class.
		/// </param>
		public SingletonAttribute(Type serviceType, Type implementationType)
		{
			ServiceType = serviceType;
			ImplementationType = implementationType;
		}
	}

	/// <summary>
	/// Attribute to register a service with transient lifetime.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Interface,
		Inherited = true,
		AllowMultiple = true)]
	[GeneratedCode("Jab", null)]
	class TransientAttribute : Attribute
	{
		/// <summary>
		/// The service type.
		/// </summary>
		public Type ServiceType { get; }

		/// <summary>
		/// The name of the service, used for named services.
		/// </summary>
		public string? Name { get; set; }

		/// <summary>
		/// The implementation of the service.
		/// </summary>
		public Type? ImplementationType { get; }

		/// <summary>
		/// The name of the method that will be called to create the instance.
		/// The static factory can either provide 
		/// * 0 parameters:
		///     public static Service CreateService() { ... }
		/// * 1 parameter, the service provider or module:
		///     public static Service CreateService(SP serviceProviderOrModule) { ... }
		/// * 1 parameter, one of the dependencies:
		///     public static Service CreateService(Dep dependency) { ... }
		/// * more than 1 parameters
		///     public static Service CreateService(SP serviceProviderOrModule, Dep dependency, ...) { ... }
		///         x the service provider or module as first parameter, then any number of
		///         * dependencies
		///         * and scoped services
		///       in any number and order
		/// * custom scopes, when Service is not scoped or transient, e.g.:
		///     services.AddSingleton&lt;Service, MyScope>(); // must be a class or struct with optional constructor parameters
		///     public static Service CreateService(MyScope scope) { ... }
		///     public static Service CreateService(Dep dependency, MyScope scope) { ... }
		///     public static Service CreateService(SP serviceProviderOrModule, Dep dependency, MyScope scope) { ... }
		///         x the scope always last
		/// </summary>
		public string? Factory { get; set; }

		/// <summary>
		/// Registers a self service, implementation not required for transient, scoped and singleton services
		/// that are concrete classes. Not used for ServiceProviders.
		/// </summary>
		/// <param name="serviceType">
		/// Service type, used to inject dependencies.
		/// </param>
		public TransientAttribute(Type serviceType) => ServiceType = serviceType;

		/// <summary>
		/// Registers a service with its implementation.
		/// </summary>
		/// <param name="serviceType">
		/// Service type, used to inject dependencies.
		/// </param>
		/// <param name="implementationType">
		/// Implementation type, must be concrete class.
		/// </param>
		public TransientAttribute(Type serviceType, Type implementationType)
		{
			ServiceType = serviceType;
			ImplementationType = implementationType;
		}
	}

	/// <summary>
	/// Attribute to register a service with scoped lifetime.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Interface,
		Inherited = true,
		AllowMultiple = true)]
	[GeneratedCode("Jab", null)]
	class ScopedAttribute : Attribute
	{
		/// <summary>
		/// The service type.
		/// </summary>
		public Type ServiceType { get; }

		/// <summary>
		/// The name of the service, used for named services.
		/// </summary>
		public string? Name { get; set; }

		/// <summary>
		/// The implementation of the service.
		/// </summary>
		public Type? ImplementationType { get; }

		/// <summary>
		/// The name of the method that will be called to create the instance.
		/// The static factory can either provide 
		/// * 0 parameters:
		///     public static Service CreateService() { ... }
		/// * 1 parameter, the service provider or module:
		///     public static Service CreateService(SP serviceProviderOrModule) { ... }
		/// * 1 parameter, one of the dependencies:
		///     public static Service CreateService(Dep dependency) { ... }
		/// * more than 1 parameters
		///     public static Service CreateService(SP serviceProviderOrModule, Dep dependency, ...) { ... }
		///         x the service provider or module as first parameter, then any number of
		///         * dependencies
		///         * and scoped services
		///       in any number and order
		/// * custom scopes, when Service is not scoped or transient, e.g.:
		///     services.AddSingleton&lt;Service, MyScope>(); // must be a class or struct with optional constructor parameters
		///     public static Service CreateService(MyScope scope) { ... }
		///     public static Service CreateService(Dep dependency, MyScope scope) { ... }
		///     public static Service CreateService(SP serviceProviderOrModule, Dep dependency, MyScope scope) { ... }
		///         x the scope always last
		/// </summary>
		public string? Factory { get; set; }

		/// <summary>
		/// Registers a self service, implementation not required for transient, scoped and singleton services
		/// that are concrete classes. Not used for ServiceProviders.
		/// </summary>
		/// <param name="serviceType">
		/// Service type, used to inject dependencies.
		/// </param>
		public ScopedAttribute(Type serviceType) => ServiceType = serviceType;

		/// <summary>
		/// Registers a service with its implementation.
		/// </summary>
		/// <param name="serviceType">
		/// Service type, used to inject dependencies.
		/// </param>
		/// <param name="implementationType">
		/// Implementation type, must be concrete class.
		/// </param>
		public ScopedAttribute(Type serviceType, Type implementationType)
		{
			ServiceType = serviceType;
			ImplementationType = implementationType;
		}
	}

	/// <summary>
	/// Attribute to request a parameter from the properties "Is&lt;Name&gt;Service".
	/// E.g. MS.DI "IsKeyedService" is an alias of a parameter annotaded with [FromNamedServices("Key")].
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, Inherited = true, AllowMultiple = false)]
	[GeneratedCode("Jab", null)]
	class FromNamedServicesAttribute : Attribute
	{
		/// <summary>
		/// Name of the service.
		/// </summary>
		public string Name { get; set; }

		public FromNamedServicesAttribute(string name) => Name = name;
	}
}
