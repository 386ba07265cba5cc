using System.Windows;
namespace EzWatcherClient
{
    public partial class App : Application
    {
    }
}
