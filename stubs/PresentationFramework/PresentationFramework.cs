// Stand-in for WPF's PresentationFramework assembly, which only Windows has. It is copied beside the
// executable only when the build does not run on Windows, so that Mono can load the dependency
// container (its service list names the window, pages, App and NavigationService) and run the
// elevated install command. The window itself cannot run here: these classes are empty shells.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public class Application
    {
    }

    public class Window
    {
    }
}

namespace System.Windows.Controls
{
    public class Page
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
    }
}
