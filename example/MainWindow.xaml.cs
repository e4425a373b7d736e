using System;
using System.Windows;

namespace FenriVia.Controls.Example {
  /// <summary>
  /// One window that uses every control of the library.
  /// </summary>
  public partial class MainWindow : Window {
    /// <summary>
    /// Initializes a new instance of the <see cref="MainWindow"/> class.
    /// </summary>
    public MainWindow() {
      InitializeComponent();
    }

    /// <summary>
    /// Runs an application with this window.
    /// </summary>
    [STAThread]
    public static void Main() {
      new Application().Run(new MainWindow());
    }
  }
}
