using System.Windows;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    public partial class App : Application
    {
    }
}
