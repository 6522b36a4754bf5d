/*
 * Loads the assembly at the given path and maps the short name of each concrete Connector subclass
 * to its assembly-qualified name, so a caller can later resolve the chosen type.
 */
using System.Collections.Generic;

using System.Linq;
using System;
using System.Reflection;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    public static class ConnectorManager
    {
        public static Dictionary<string, string> LoadClassesFromFile(string filename)
        {
            var connectorClasses = new Dictionary<string, string>();
            try
            {
                var assembly = Assembly.LoadFile(filename);
                // Keeps types assignable to Connector, but drops the base type (by name) and any
                // abstract class. If the load fails the result is empty. Two types with the same
                // short name make Add throw, and the entries added before that are returned.
                var types = assembly.GetTypes().Where(t => typeof(Connectors.Connector).IsAssignableFrom(t) && t.Name != "Connector" && !t.IsAbstract);

                foreach (var t in types)
                    connectorClasses.Add(t.Name, t.AssemblyQualifiedName);
            }
            catch (Exception)
            {
                // OK, we just silently ignore failures....
            }

            return connectorClasses;
        }
    }
}
