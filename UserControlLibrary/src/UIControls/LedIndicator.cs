using System.Drawing.Drawing2D;

namespace UIControls {
	/// <summary>
	/// LEDIndicator control
	/// </summary>
	public class LedIndicator : System.Windows.Forms.UserControl {
		#region Constants
		/// <summary>
		/// Shade offsets applied per RGB channel. The OFF pair is added to OnOffModifier, so the
		/// default of 100 gives 180 and 120.
		/// </summary>
		private const byte DARKMOD_ON = 50;
		private const byte LIGHTMOD_ON = 50;
		private const byte DARKMOD_OFF = 80;
		private const byte LIGHTMOD_OFF = 20;
		/// <summary>
		/// Width of the frame ring. The LED disc is the active area shrunk by this amount on every
		/// side.
		/// </summary>
		private const int FRAME_SIZE = 3;
		#endregion Constants

		#region Member variables
		private System.ComponentModel.IContainer components;
		private System.Drawing.Color _ledcolor = System.Drawing.Color.Red;
		private System.Drawing.Color _framecolor = System.Drawing.SystemColors.ControlDark;
		private bool _ledval;
		private LEDIndicatorShape _ledshape;
		private byte _offmodifier = 100;
		private System.Drawing.Rectangle _controlarea;
		#endregion Member variables

		#region Constructor and dispose
		/// <summary>
		/// Constructor
		/// </summary>
		public LedIndicator() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the area uses the designer Size and Padding. The
			// default 32x32 with padding 3 gives a 26x26 square at (3,3).
			setActiveArea();			
			// The disc is centred, so the whole control must repaint on every resize.
			this.ResizeRedraw = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			//
			// LEDIndicator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "LEDIndicator";
			this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.Size = new System.Drawing.Size(32, 32);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The BOOL value indicating the state of the LED control.
		/// </summary>
		public bool Value {
			get { return _ledval; }
			set {
				_ledval = value;
				OnValueChange();
			}
		}
		/// <summary>
		/// The current color of the LED.
		/// </summary>
		public System.Drawing.Color LEDColor {
			get { return _ledcolor; }
			set {
				_ledcolor = value;
				OnLEDColorChange();
			}
		}
		/// <summary>
		/// The current color of the LED border frame.
		/// </summary>
		public System.Drawing.Color FrameColor {
			get { return _framecolor; }
			set {
				_framecolor = value;
				OnFrameColorChange();
			}
		}
		/// <summary>
		/// The shape of the LED. Not used when drawing.
		/// </summary>
		public LEDIndicatorShape LEDShape {
			get { return _ledshape; }
			set {
				_ledshape = value;
				OnLEDShapeChange();
			}
		}
		/// <summary>
		/// Modifier used to draw the off state of the LED.
		/// A value of 100 will denote the normal appearance of the OFF LED.
		/// A value less than 100 will brighten the LED while off.
		/// A value greater than 100 will dim the LED while off.
		/// </summary>
		public byte OnOffModifier {
			get { return _offmodifier; }
			set {
				_offmodifier = value;
				OnOnOffModifierChange();
			}
		}
		#endregion Public Properties

		#region Overridden Draw Methods
		/// <summary>
		/// Handles the OnSizeChanged event and adjusts the active area to fit the center of the control.
		/// </summary>
		protected override void OnSizeChanged(System.EventArgs e) {
			// Recomputed before the base raises SizeChanged, so handlers and the repaint see the
			// new area.
			setActiveArea();
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// Recalculates the active area based on the padded size of the control and redraws it.
		/// </summary>
		protected override void OnPaddingChanged(System.EventArgs e) {
			// The area must be updated first, because Refresh paints synchronously.
			setActiveArea();
			this.Refresh();
			base.OnPaddingChanged(e);
		}
		private void setActiveArea() {
			int h = this.Height - this.Padding.Top - this.Padding.Bottom;
			int w = this.Width - this.Padding.Left - this.Padding.Right;
			// The smaller side is used so the disc stays round.
			int squarish = (h > w ? w : h);
			// A floor of 7 keeps the LED box at least 1 pixel wide after shrinking by FRAME_SIZE
			// on both sides (7 - 2*3 = 1).
			if (squarish <= 6)
				squarish = 7;
			_controlarea = new System.Drawing.Rectangle((w - squarish) / 2 + this.Padding.Left, (h - squarish) / 2 + this.Padding.Top, squarish, squarish);
		}
		/// <summary>
		/// Handles the OnPaint event and draws the frame and the LED.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Rectangle LEDBox = System.Drawing.Rectangle.Inflate(_controlarea, -FRAME_SIZE, -FRAME_SIZE);

			System.Drawing.Color fDark = DarkColor(_framecolor, DARKMOD_ON);
			System.Drawing.Color fLight = LightColor(_framecolor, LIGHTMOD_ON);
			System.Drawing.Color ledDark, ledLight;
			if (Value) {
				ledDark = DarkColor(_ledcolor, DARKMOD_ON);
				ledLight = LightColor(_ledcolor, LIGHTMOD_ON);
			}
			else {
				// The sum is an int and can pass 255. It is clamped before the byte cast, or 200 +
				// 80 = 280 would wrap to 24 and barely darken.
				int DARKMODIFIER = _offmodifier + DARKMOD_OFF;
				if (DARKMODIFIER > 255)
					DARKMODIFIER = 255;
				int LIGHTMODIFIER = _offmodifier + LIGHTMOD_OFF;
				if (LIGHTMODIFIER > 255)
					LIGHTMODIFIER = 255;
				ledDark = DarkColor(_ledcolor, (byte)DARKMODIFIER);
				ledLight = DarkColor(_ledcolor, (byte)LIGHTMODIFIER);
			}

			System.Drawing.Pen dframePen = new System.Drawing.Pen(fDark, (float)1.5);
			System.Drawing.Drawing2D.LinearGradientBrush frameBrush =
				new System.Drawing.Drawing2D.LinearGradientBrush(_controlarea, _framecolor, fLight, System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
			System.Drawing.Drawing2D.LinearGradientBrush LEDBrush =
				new System.Drawing.Drawing2D.LinearGradientBrush(LEDBox, ledDark, ledLight, System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// Order matters: the background and frame disc come first, the LED goes over them, and
			// the outlines go last so the fills don't cover them.
			drawBack(g, LEDBox, frameBrush, dframePen);
			drawLED(g, LEDBox, LEDBrush);
			drawFrame(g, LEDBox, frameBrush, dframePen);

			dframePen.Dispose();
			frameBrush.Dispose();
			LEDBrush.Dispose();
		}
		#endregion

		#region Drawing sub methods
		private void drawBack(System.Drawing.Graphics g, System.Drawing.Rectangle LEDbox,
			System.Drawing.Brush frameFill, System.Drawing.Pen dframePen) {
			g.Clear(this.BackColor);
			g.FillEllipse(frameFill, _controlarea);
		}
		private void drawLED(System.Drawing.Graphics g, System.Drawing.Rectangle LEDbox,
			System.Drawing.Brush LEDFill) {
			g.FillEllipse(LEDFill, LEDbox);
		}
		private void drawFrame(System.Drawing.Graphics g, System.Drawing.Rectangle LEDbox,
			System.Drawing.Brush frameFill, System.Drawing.Pen dframePen) {
			g.DrawEllipse(dframePen, LEDbox);
			g.DrawEllipse(dframePen, _controlarea);
		}
		#endregion Drawing sub methods

		#region Misc stuff
		/// <summary>
		/// Subtracts d from each channel, stopping at 0. Alpha is dropped, so the result is opaque;
		/// Red with 50 gives (205,0,0).
		/// </summary>
		private static System.Drawing.Color DarkColor(System.Drawing.Color c, byte d) {
			byte R = 0, G = 0, B = 0;
			if (c.R > d)
				R = (byte)(c.R - d);
			if (c.G > d)
				G = (byte)(c.G - d);
			if (c.B > d)
				B = (byte)(c.B - d);
			System.Drawing.Color res = System.Drawing.Color.FromArgb(R, G, B);
			return res;
		}
		/// <summary>
		/// Adds d to each channel, capped at 255. Red with 50 gives (255,50,50).
		/// </summary>
		private static System.Drawing.Color LightColor(System.Drawing.Color c, byte d) {
			byte R = 255, G = 255, B = 255;
			if (c.R + d < 255)
				R = (byte)(c.R + d);
			if (c.G + d < 255)
				G = (byte)(c.G + d);
			if (c.B + d < 255)
				B = (byte)(c.B + d);
			System.Drawing.Color res = System.Drawing.Color.FromArgb(R, G, B);
			return res;
		}

		#endregion Misc stuff


		#region Raising events
		/// <summary>
		/// Every property setter ends here. Refresh repaints at once, and subclasses may override
		/// these to add notification.
		/// </summary>
		protected virtual void OnValueChange() {			this.Refresh();}
		protected virtual void OnLEDColorChange() {			this.Refresh();}
		protected virtual void OnFrameColorChange() {		this.Refresh();}
		protected virtual void OnLEDShapeChange() {			this.Refresh();}
		protected virtual void OnOnOffModifierChange() {	this.Refresh();}
		#endregion Raising events
	}
	/// <summary>
	/// Shape of the LED; the control draws it round.
	/// </summary>
	public enum LEDIndicatorShape { Circle }
}
