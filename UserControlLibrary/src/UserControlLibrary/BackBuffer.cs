using System.Drawing;

namespace UserControlLibrary
{
    /// <summary>
    /// Represents a high speed graphics buffer for fast graphics rendering.
    /// </summary>
    public class BackBuffer
    {
        #region Declarations
        /// <summary>
        /// Back-buffer graphics context.
        /// </summary>
        private Graphics graphics;
        /// <summary>
        /// Back-buffer image.
        /// </summary>
        private Bitmap memoryBitmap;
        /// <summary>
        /// Width of the back-buffer.
        /// </summary>
        private int width;
        /// <summary>
        /// Height of the back-buffer.
        /// </summary>
        private int height;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Loads and intializes a back-buffer that can be rendered to and
        /// displayed quickly at a later time.
        /// </summary>
        public BackBuffer()
        {
            // A zero size means no buffer exists yet, and Render draws nothing until Init
            // succeeds.
            width = 0;
            height = 0;
        }

        #endregion

        #region Class Interface
        /// <summary>
        /// Initializes the back buffer graphics context for use.
        /// </summary>
        /// <param name="g">The graphics context the control will be drawn to.</param>
        /// <param name="width">The width to create the back-buffer with.</param>
        /// <param name="height">The height to create the back-buffer with.</param>
        /// <returns>True if the back-buffer was initialized properly, false otherwise.</returns>
        /// <remarks>
        /// This function must be called by the parent control before 
        /// the back-buffer can be used.
        /// </remarks>
        public bool Init(Graphics g, int width, int height)
        {
            // Clean up any previous graphics context
            if (memoryBitmap != null)
            {
                // The old buffer is released before the zero-size check, so calling Init with a
                // zero width or height leaves no buffer and CanDoubleBuffer returns false.
                memoryBitmap.Dispose();
                memoryBitmap = null;
            }

            if (graphics != null)
            {
                graphics.Dispose();
                graphics = null;
            }

            // Check for the trivial case here.
            if (width == 0 || height == 0)
            {
                return false;
            }

            // Check to see if we need to recreate our backbuffer
            if (width != this.width || this.height != height || graphics == null)
            {
                // Re-create the graphics buffer for a new window size.
                this.width = width;
                this.height = height;

                memoryBitmap = new Bitmap(width, height);
                graphics = Graphics.FromImage(memoryBitmap);
            }

            return true;
        }

        /// <summary>
        /// Renders the back buffer back to the original graphics context.
        /// </summary>
        /// <param name="g">The graphics context to draw the buffer to.</param>
        public void Render(Graphics g)
        {
            if (memoryBitmap != null)
            {
                // Copied pixel for pixel at the origin, with no scaling to the target.
                g.DrawImage(memoryBitmap,
                    new Rectangle(0, 0, width, height), 0, 0, width, height,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Checks to see if double buffering is enabled.
        /// </summary>
        /// <returns>True if double buffering is enabled, false otherwise.</returns>
        public bool CanDoubleBuffer()
        {
            // True only after a successful Init with a non-zero size.
            return (graphics != null);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the graphics context to the back buffer so the buffer
        /// can be written to.
        /// </summary>
        public Graphics g
        {
            get { return graphics; }
        }
        #endregion
    }
}
