/*
 * Discards every error and info message; the none output mode selects it.
 */
namespace MakeWindowFullscreen
{
    class NullMessenger : IUserMessenger
    {
        public void ShowError(string message)
        {
        }

        public void ShowInfo(string message)
        {
        }
    }
}
