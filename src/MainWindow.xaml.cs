using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace MakeWindowFullscreen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private IUserMessenger messenger;
        private IProcessWindowModifier processWindowModifier;

        internal MainWindow(IUserMessenger messenger, IProcessWindowModifier processWindowModifier)
        {
            InitializeComponent();
            this.messenger = messenger;
            this.processWindowModifier = processWindowModifier;
            Processes.ItemsSource = Process.GetProcesses()
                .Select(process => new ProcessViewModel(process.Id, process.ProcessName, GetExecutablePath(process)))
                .OrderBy(item => item.ProcessName)
                .ToList();
        }

        /// <summary>
        /// Some system processes refuse the query with an error; they are listed with an empty
        /// path, as the idle process and processes that deny access are.
        /// </summary>
        private static string GetExecutablePath(Process process)
        {
            try
            {
                return process.GetImageName();
            }
            catch (Win32Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the modifier to every top-level window of the selected process, as App does
        /// for a process named on the command line.
        /// </summary>
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedProcess = Processes.SelectedItem as ProcessViewModel;
            if (selectedProcess == null)
            {
                this.messenger.ShowError("Select a process first.");
                return;
            }

            try
            {
                foreach (var window in ProcessWindow.GetWindowsForProcess(selectedProcess.ProcessId))
                {
                    this.processWindowModifier.Modify(window);
                }
            }
            catch (Win32Exception exception)
            {
                this.messenger.ShowError(exception.Message);
            }
        }
    }
}
