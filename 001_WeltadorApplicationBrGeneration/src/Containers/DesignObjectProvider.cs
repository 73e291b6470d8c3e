/*
 * Builds a name-keyed registry of design-object factories by scanning its own assembly when
 * constructed, then creates serializable objects by looking up a factory by name.
 */
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using System;
using System.Collections.Generic;
using System.Reflection;


namespace Weltador.Application.Br.Generation.Containers
{
    public class DesignObjectProvider
    {
        private readonly Dictionary<string, IDesignObjectFactory> factories = new Dictionary<string, IDesignObjectFactory>();

        public DesignObjectProvider()
        {
            Assembly assembly = typeof(DesignObjectProvider).Assembly;
            foreach (Type type in assembly.GetTypes())
                if (typeof(IDesignObjectFactory).IsAssignableFrom(type) && !type.IsInterface)
                    factories.Add(type.Name.Replace("Factory", string.Empty), (IDesignObjectFactory)Activator.CreateInstance(type));
        }

        public IReportSerializeable GetObject(string name, IConstructorArgs args)
        {
            // An unknown name throws KeyNotFoundException. The first argument is always null.
            return factories[name].CreateSerializableObject(null, args);
        }

        public IReportSerializeable GetObject(string name)
        {
            // Same lookup as above, but with no constructor arguments.
            return factories[name].CreateSerializableObject(null, null);
        }

    }
}
