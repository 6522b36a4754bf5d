/*
 * Checks that ConnectorManager.LoadClassesFromFile, given this test assembly's own path, maps a
 * concrete Connector subclass's name to a type name that Type.GetType and Activator.CreateInstance
 * turn into a working instance. It also checks that abstract subclasses are left out, and that a
 * file which is not an assembly gives an empty result instead of throwing.
 */
using Norrovia.Ecommerce.Integration.ConnectorTestTool;
using Norrovia.Ecommerce.Integration.Connectors;
using System;
using System.IO;
using Xunit;

namespace Norrovia.Ecommerce.Integration.Tests
{
    public class ReversingConnector : Connector
    {
        public override string ProcessRequest(string request)
        {
            var chars = request.ToCharArray();
            Array.Reverse(chars);
            // Wrapping the reversed text lets the assertion tell a real ProcessRequest call from
            // an echo: "abc" must come back as <reversed>cba</reversed>.
            return "<reversed>" + new string(chars) + "</reversed>";
        }
    }

    public abstract class AbstractConnector : Connector
    {
    }

    public class ConnectorTests
    {
        [Fact]
        public void PlugInIsListedCreatedAndRunsTheRequest()
        {
            var connectors = ConnectorManager.LoadClassesFromFile(typeof(ConnectorTests).Assembly.Location);

            Assert.DoesNotContain("AbstractConnector", connectors.Keys);
            var connector = (Connector)Activator.CreateInstance(Type.GetType(connectors["ReversingConnector"]));
            Assert.Equal("<reversed>cba</reversed>", connector.ProcessRequest("abc"));
        }

        [Fact]
        public void FileThatIsNotAnAssemblyGivesNoConnectors()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "not an assembly");

            Assert.Empty(ConnectorManager.LoadClassesFromFile(path));
        }
    }
}
