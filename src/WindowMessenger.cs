/*
 * Shows each message in a modal message window that blocks until it is closed; errors and info
 * look the same apart from their text.
 */
namespace MakeWindowFullscreen
{
    class WindowMessenger : IUserMessenger
    {
        public void ShowError(string message)
        {
            var window = new MessageWindow(message);
            window.ShowDialog();
        }

        public void ShowInfo(string message)
        {
            var window = new MessageWindow(message);
            window.ShowDialog();
        }
    }
}
