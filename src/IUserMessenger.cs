namespace MakeWindowFullscreen
{
    /// <summary>
    /// Reports errors and information to the user; the output option chooses how.
    /// </summary>
    interface IUserMessenger
    {
        void ShowError(string message);

        void ShowInfo(string message);
    }
}
