/*
 * Ends the process with exit code 0 as soon as the main window has loaded.
 */
using System;
using System.Windows;
namespace StartCheckTest {
  public partial class MainWindow : Window {
    public MainWindow() {
      this.InitializeComponent();
      this.Loaded += (RoutedEventHandler) ((e, s) => {
        this.Hide();
        Environment.Exit(0);
      });
    }
  }
}
