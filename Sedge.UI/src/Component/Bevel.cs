/*
 * Draws a thin 3D line along one edge of the control, or a frame around all of it, using
 * ControlPaint.DrawBorder3D. Shape picks the edge and Style picks raised, lowered or flat. Setting
 * either property invalidates the control so OnPaint redraws it, and ResizeRedraw makes a resize
 * repaint too, since every strip is placed from ClientRectangle. A Flat style, or any Shape value
 * without its own case, including combined side flags, draws nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sedge.UI.Component
{
    /// <summary>
    /// Simple bevel control.
    /// </summary>
	public class Bevel : Control
	{
        /// <summary>
        /// These match the values the constructor assigns, so the DefaultValue attributes on Shape
        /// and Style describe the control's real initial state.
        /// </summary>
        private const Border3DSide DefaultShape = Border3DSide.Bottom;
	    private const BevelStyle DefaultStyle = BevelStyle.Lowered;

        private Container _components = null;
		private Border3DSide _shape;
		private BevelStyle _style;

		/// <summary>
		/// Constructor : initialize component and give to Style and Shape properties default values
		/// </summary>
		public Bevel()
		{
			InitializeComponent();

			// Edge positions depend on the client size, so a resize must trigger a full repaint;
			// double buffering keeps that repaint from flickering.
			SetStyle(ControlStyles.ResizeRedraw,true);
			SetStyle(ControlStyles.DoubleBuffer,true);

			_style = BevelStyle.Lowered;
			_shape = Border3DSide.Bottom;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(_components != null)
				{
					_components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			_components = new Container();
		}

		/// <summary>
		/// OnPaint override : use DrawBorder3D method from ControlPaint class to draw bevel
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rectangle = ClientRectangle;

			if(Style != BevelStyle.Flat)
			{
				// Lowered maps to SunkenOuter and Raised maps to RaisedInner.
				Border3DStyle border3DStyle = Border3DStyle.SunkenOuter;
           		
				if(Style == BevelStyle.Raised)
				{
					border3DStyle = Border3DStyle.RaisedInner;
				}

				// Single-edge strips are 2 pixels thick. For example, Bottom on a 100x20 client
				// area draws at y = 18 with width 100 and height 2.
				switch(Shape)
				{
					case Border3DSide.All :
						ControlPaint.DrawBorder3D(g,rectangle.Left,rectangle.Top,rectangle.Width,rectangle.Height,border3DStyle);
						break;
					case Border3DSide.Left :
						ControlPaint.DrawBorder3D(g,rectangle.Left,rectangle.Top,2,rectangle.Height,border3DStyle);
						break;
					case Border3DSide.Top :
						ControlPaint.DrawBorder3D(g,rectangle.Left,rectangle.Top,rectangle.Width,2,border3DStyle);
						break;
					case Border3DSide.Bottom :
						ControlPaint.DrawBorder3D(g,rectangle.Left,rectangle.Bottom - 2,rectangle.Width,2,border3DStyle);
						break;
					case Border3DSide.Right :
						ControlPaint.DrawBorder3D(g,rectangle.Right - 2,rectangle.Top,2,rectangle.Height,border3DStyle);
						break;
				}
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Shape property
		/// </summary>
		[DefaultValue(DefaultShape)]
		public Border3DSide Shape
		{
			get
			{
				return _shape;
			}
			set
			{
				_shape = value;
				// Invalidate queues a repaint so the new shape appears.
				Invalidate();
			}
		}

        /// <summary>
        /// Style property.
        /// </summary>
        [DefaultValue(DefaultStyle)]
		public BevelStyle Style
		{
			get 
			{
				return _style;
			}
			set
			{
				_style = value;
				Invalidate();
			}
		}
	}
}
