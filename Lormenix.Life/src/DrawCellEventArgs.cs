using System.Drawing;

namespace Lormenix.Life
{
    /// <summary>
    /// Event data for the DrawCell event.
    /// </summary>
    public class DrawCellEventArgs
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only, so a handler cannot retarget the cell
        /// it was asked to draw.
        /// </summary>
        private Graphics g;
        private int x;
        private int y;
        private Rectangle r;
        /// <summary>
        /// Initializes a new instance of DrawCellEventArgs.
        /// </summary>
        /// <param name="g">Graphics, ready for drawing.</param>
        /// <param name="x">Cell X-coordinate.</param>
        /// <param name="y">Cell Y-coordinate.</param>
        /// <param name="r">Cell rectangle.</param>
        public DrawCellEventArgs(Graphics g, int x, int y, Rectangle r)
        {
            this.g = g;
            this.x = x;
            this.y = y;
            // The rectangle is passed in already inset by one pixel so custom drawing does not
            // cover the grid dots.
            this.r = r;
        }
        /// <summary>
        /// Graphics, ready for drawing.
        /// </summary>
        public Graphics G
        {
            get { return g; }
        }
        /// <summary>
        /// Cell X-coordinate.
        /// </summary>
        public int X
        {
            get { return x; }
        }
        /// <summary>
        /// Cell Y-coordinate.
        /// </summary>
        public int Y
        {
            get { return y; }
        }
        /// <summary>
        /// Cell rectangle.
        /// </summary>
        public Rectangle R
        {
            get { return r; }
        }
    }
    /// <summary>
    /// The DrawCell event handler.
    /// </summary>
    public delegate void DrawCellEventHandler(object sender, DrawCellEventArgs e);
}
