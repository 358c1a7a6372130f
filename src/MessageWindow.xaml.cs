/*
 * Shows a message in a window, optionally titled, which closes on Escape and copies its text to
 * the clipboard from a menu action or Ctrl+C.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MakeWindowFullscreen
{
    /// <summary>
    /// Interaction logic for MessageWindow.xaml
    /// </summary>
    public partial class MessageWindow : Window
    {
        /// <summary>
        /// Private so that every instance gets a text: both public constructors chain through it,
        /// loading the markup before Message is used.
        /// </summary>
        private MessageWindow()
        {
            InitializeComponent();
        }

        public MessageWindow(string messageText)
            : this()
        {
            Message.Text = messageText;
        }

        public MessageWindow(string messageText, string headerText)
            : this(messageText)
        {
            this.Title = headerText;
        }

        private void CopyMessageToClipboard()
        {
            // Stores the text in plain text format, replacing what the clipboard held before.
            Clipboard.SetData(DataFormats.Text, Message.Text);
        }

        private void Menu_Action_Copy_Click(object sender, RoutedEventArgs e)
        {
            CopyMessageToClipboard();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    this.Close();
                    break;
                case Key.C:
                    // Tests only the Control bit, so Ctrl+Shift+C also copies, while C alone does
                    // nothing.
                    if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        CopyMessageToClipboard();
                    break;
            }
        }
    }
}
