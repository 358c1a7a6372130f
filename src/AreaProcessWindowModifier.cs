/*
 * Applies a fixed screen rectangle to a window: its frame styles are stripped first, then it is
 * moved and sized to the stored area, whatever monitor it is on.
 */
using System.Drawing;

namespace MakeWindowFullscreen
{
    class AreaProcessWindowModifier : IProcessWindowModifier
    {
        private Rectangle area;

        public AreaProcessWindowModifier(Rectangle area)
        {
            this.area = area;
        }

        public void Modify(ProcessWindow window)
        {
            window.RemoveFrame();
            window.SetPositionAndSize(area.Left, area.Top, area.Width, area.Height);
        }
    }
}
