/*
 * Mirrors the Win32 RECT layout, four edge coordinates in left, top, right, bottom order, with
 * width and height derived from them and equality across all four edges.
 */
using System;
using System.Runtime.InteropServices;

namespace MakeWindowFullscreen.WinApi
{
    /// <summary>
    /// Sequential layout keeps the field order identical to the native structure when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        private int left;
        private int top;
        private int right;
        private int bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public int Left { get { return this.left; } }
        public int Top { get { return this.top; } }
        public int Right { get { return this.right; } }
        public int Bottom { get { return this.bottom; } }
        public int X { get { return this.Left; } }
        public int Y { get { return this.Top; } }
        /// <summary>
        /// Derived from edges: for (10, 20, 110, 70) Width is 100 and Height is 50; inverted edges
        /// give negative values.
        /// </summary>
        public int Height { get { return this.Bottom - this.Top; } }
        public int Width { get { return this.Right - this.Left; } }

        public static bool operator ==(RECT r1, RECT r2)
        {
            return r1.Equals(r2);
        }

        public static bool operator !=(RECT r1, RECT r2)
        {
            return !r1.Equals(r2);
        }

        public bool Equals(RECT r)
        {
            return r.Left == this.Left && r.Top == this.Top && r.Right == this.Right && r.Bottom == this.Bottom;
        }
        
        public override bool Equals(System.Object obj)
        {
            // Anything that is not a RECT, null included, compares unequal.
            return (obj is RECT) && this.Equals((RECT)obj);
        }

        public override int GetHashCode()
        {
            // Equal rectangles hash the same, but XOR ignores which edge holds a value, so (0, 0,
            // 1, 2) and (0, 0, 2, 1) collide.
            return this.left ^ this.top ^ this.right ^ this.bottom;
        }

        public override String ToString()
        {
            // Doubled braces print literal braces, producing text such as
            // {Left:0,Top:0,Right:800,Bottom:600}.
            return string.Format("{{Left:{0},Top:{1},Right:{2},Bottom:{3}}}", this.Left, this.Top, this.Right, this.Bottom);
        }
    }
}
