using System.Drawing;

namespace UserControlLibrary
{
    /// <summary>
    /// One sample of a curve.
    /// </summary>
    public struct cPoint
    {
        public float x;
        public float y;
    }

    /// <summary>
    /// A named curve drawn by PlotterGraphPaneEx, with its own y range and y grid step.
    /// </summary>
    public class DataSource
    {
        #region Declarations
        private cPoint[] _samples = new cPoint[0];
        private float _xmin, _xmax, _ymin, _ymax;
        internal float DY0 = 0, DY1 = 1, GridDistanceY = 0;
        #endregion

        #region Properties
        public string Name { get; set; } = "";

        public Color GraphColor { get; set; } = Color.Empty;

        /// <summary>
        /// When true the pane shows the x range of the samples instead of its own XD0..XD1.
        /// </summary>
        public bool AutoScaleX { get; set; }

        /// <summary>
        /// When true the y range shown is that of the samples instead of SetDisplayRangeY's.
        /// </summary>
        public bool AutoScaleY { get; set; }

        /// <summary>
        /// Setting the samples computes XMax and YMax (and the minima used by the auto scale).
        /// </summary>
        public cPoint[] Samples
        {
            get { return _samples; }
            set
            {
                _samples = value ?? new cPoint[0];
                _xmin = _ymin = float.MaxValue;
                _xmax = _ymax = float.MinValue;
                foreach (cPoint p in _samples)
                {
                    if (p.x < _xmin) _xmin = p.x;
                    if (p.x > _xmax) _xmax = p.x;
                    if (p.y < _ymin) _ymin = p.y;
                    if (p.y > _ymax) _ymax = p.y;
                }
                if (_samples.Length == 0) _xmin = _xmax = _ymin = _ymax = 0;
            }
        }

        public float XMax { get { return _xmax; } }

        public float YMax { get { return _ymax; } }
        #endregion

        #region Class Interface
        public void SetDisplayRangeY(float min, float max)
        {
            DY0 = min;
            DY1 = max;
        }

        public void SetGridDistanceY(float step)
        {
            GridDistanceY = step;
        }

        internal float XMin { get { return _xmin; } }

        internal float YMin { get { return _ymin; } }
        #endregion
    }
}
