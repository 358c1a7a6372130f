/*
 * Fills the monitor the window is on or nearest to: its bounds are read before the frame is
 * removed, then the window is set to cover them exactly.
 */
namespace MakeWindowFullscreen
{
    class FullscreenProcessWindowModifier : IProcessWindowModifier
    {
        public void Modify(ProcessWindow window)
        {
            var monitorPositionAndSize = window.GetDisplayMonitor().PositionAndSize;
            window.RemoveFrame();
            window.SetPositionAndSize(monitorPositionAndSize.Left, monitorPositionAndSize.Top,
                monitorPositionAndSize.Width, monitorPositionAndSize.Height);
        }
    }
}
