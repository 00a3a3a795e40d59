/*
 * Starts the WPF application. Main creates the App, points StartupUri at MainWindow.xaml and then
 * runs the message loop on an STA thread, which WPF windows require.
 */
namespace TCA7313EVM
{
  /// <summary>
  /// App
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
  public class App : System.Windows.Application
  {
    
    /// <summary>
    /// InitializeComponent
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void InitializeComponent()
    {
      this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
    }
    
    /// <summary>
    /// Application Entry Point.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.STAThreadAttribute()]
    public static void Main()
    {
      TCA7313EVM.App app = new TCA7313EVM.App();
      // Has to run before Run so that StartupUri is already set when the first window opens.
      app.InitializeComponent();
      app.Run();
    }
  }
}
