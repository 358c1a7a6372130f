namespace MakeWindowFullscreen
{
    /// <summary>
    /// Changes the frame, position and size of one top-level window of a process.
    /// </summary>
    interface IProcessWindowModifier
    {
        void Modify(ProcessWindow window);
    }
}
