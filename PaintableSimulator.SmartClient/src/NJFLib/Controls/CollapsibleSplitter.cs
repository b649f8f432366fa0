using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NJFLib.Controls
{
	/// <summary>
	/// A splitter that hides and shows the control beside it (ControlToHide) when double-clicked or
	/// when ToggleState is called, and raises ToggleChanged each time.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		public delegate void ToggleChangedHandler(object sender, EventArgs e);

		public event ToggleChangedHandler ToggleChanged;

		private Control controlToHide;
		private Border3DStyle borderStyle3D = Border3DStyle.Flat;

		/// <summary>
		/// The control that collapses; it is shown again on the next toggle.
		/// </summary>
		public Control ControlToHide
		{
			get { return controlToHide; }
			set { controlToHide = value; }
		}

		public bool IsCollapsed
		{
			get { return controlToHide != null && !controlToHide.Visible; }
		}

		public Border3DStyle BorderStyle3D
		{
			get { return borderStyle3D; }
			set { borderStyle3D = value; Invalidate(); }
		}

		/// <summary>
		/// The settings of a sliding collapse; the splitter hides its control at once.
		/// </summary>
		public bool UseAnimations { get; set; }
		public int AnimationDelay { get; set; }
		public int AnimationStep { get; set; }

		/// <summary>
		/// Whether the form grows and shrinks with the hidden control; the form keeps its size.
		/// </summary>
		public bool ExpandParentForm { get; set; }

		/// <summary>
		/// The look of the grip; the splitter is drawn with its 3D border.
		/// </summary>
		public VisualStyles VisualStyle { get; set; }

		public void ToggleState()
		{
			if (controlToHide == null)
			{
				return;
			}
			controlToHide.Visible = !controlToHide.Visible;
			if (ToggleChanged != null)
			{
				ToggleChanged(this, EventArgs.Empty);
			}
		}

		private bool dragging;

		/// <summary>
		/// A collapsed splitter is not dragged, nor is a release without a press on the expanded
		/// splitter taken as the end of a drag: either would size the control to nothing.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			dragging = !IsCollapsed;
			if (dragging)
			{
				base.OnMouseDown(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (dragging)
			{
				base.OnMouseUp(e);
			}
			dragging = false;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			ToggleState();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, borderStyle3D);
		}
	}
}
