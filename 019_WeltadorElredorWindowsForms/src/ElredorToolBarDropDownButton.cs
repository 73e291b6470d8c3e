using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Drawing;
namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// A ElredorToolBarButton that shows a drop down when clicked upon.
	/// </summary>
	public class ElredorToolBarDropDownButton : ElredorToolBarButton, IDisposable
	{
		/// <summary>
		/// Null until InitializeDropDown is called; until then a click only does the base handling.
		/// </summary>
		private WinFormsDropDown dropDown;

		/// <summary>
		/// <see cref="DependencyProperty"/> for <see cref="DropDownArrowBrush"/>.
		/// </summary>
		public static readonly DependencyProperty DropDownArrowBrushProperty = DependencyProperty.Register("DropDownArrowBrush", typeof(System.Windows.Media.Brush), typeof(ElredorToolBarDropDownButton), new FrameworkPropertyMetadata(System.Windows.Media.Brushes.White, FrameworkPropertyMetadataOptions.AffectsRender, null));
		/// <summary>
		/// <see cref="DependencyProperty"/> for <see cref="IsDropDownVisible"/>.
		/// </summary>
		public static readonly DependencyProperty IsDropDownVisibleProperty = DependencyProperty.Register("IsDropDownVisible", typeof(bool), typeof(ElredorToolBarDropDownButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, null));

		/// <summary>
		/// Gets or sets the brush used to render the drop down arrow.
		/// </summary>
		public System.Windows.Media.Brush DropDownArrowBrush
		{
			get
			{
				return (System.Windows.Media.Brush)GetValue(DropDownArrowBrushProperty);
			}
			set
			{
				SetValue(DropDownArrowBrushProperty, value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the drop down is visible.
		/// </summary>
		public bool IsDropDownVisible
		{
			get
			{
				return (bool)GetValue(IsDropDownVisibleProperty);
			}
			
			// Only the drop down's Opened and Closing events change this, so it follows the drop
			// down however it is opened or closed.
			private set
			{
				SetValue(IsDropDownVisibleProperty, value);
			}
		}

		/// <summary>
		/// Initializes the drop down stuff.
		/// </summary>
		/// <param name="owner">The control that the <paramref name="dropDown"/> must be added to.</param>
		/// <param name="dropDown">The drop down shown.</param>
		/// <param name="snap">How to snap the drop down.</param>
		public void InitializeDropDown(System.Windows.Forms.Control owner, System.Windows.Forms.ToolStripDropDown dropDown, DropDownSnapDirection snap)
		{
			this.dropDown = new WinFormsDropDown(owner, dropDown, snap);

			// Handlers go on the ToolStripDropDown passed in, and Dispose detaches them from that
			// same instance.
			dropDown.Opened += dropDown_Opened;
			dropDown.Closing += dropDown_Closing;
		}

		/// <inheritdoc />
		public void Dispose()
		{
			// Only detaches handlers so the drop down stops referencing this button; the drop down
			// itself is not disposed here.
			if (dropDown != null && dropDown.DropDown != null)
			{
				dropDown.DropDown.Opened -= dropDown_Opened;
				dropDown.DropDown.Closing -= dropDown_Closing;
			}
		}

		/// <inheritdoc />
		protected override void OnClick()
		{
			base.OnClick();

			if (dropDown != null)
			{
				// The toggle reads the drop down's own Visible state, not IsDropDownVisible.
				if (!dropDown.DropDown.Visible)
				{
					dropDown.Show(this);
				}
				else
				{
					dropDown.Hide();
				}
			}
		}

		private void dropDown_Opened(object sender, EventArgs e)
		{
			IsDropDownVisible = true;
		}

		private void dropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			IsDropDownVisible = false;
		}

		/// <summary>
		/// Represents a Windows Forms drop down and all local stuff, such as how we snap.
		/// </summary>
		private class WinFormsDropDown
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="WinFormsDropDown"/> class.
			/// </summary>
			/// <param name="owner">The owning winforms control.</param>
			/// <param name="dropDown">The drop down.</param>
			/// <param name="snap">How to snap the drop down.</param>
			public WinFormsDropDown(System.Windows.Forms.Control owner, ToolStripDropDown dropDown, DropDownSnapDirection snap)
			{
				Owner = owner;
				DropDown = dropDown;
				Snap = snap;
			}

			/// <summary>
			/// Gets the drop down.
			/// </summary>
			public ToolStripDropDown DropDown
			{
				get;
				private set;
			}

			/// <summary>
			/// Gets the drop down owner.
			/// </summary>
			public System.Windows.Forms.Control Owner
			{
				get;
				private set;
			}

			/// <summary>
			/// Gets or sets how to snap the drop down.
			/// </summary>
			public DropDownSnapDirection Snap
			{
				get;
				private set;
			}

			/// <summary>
			/// Shows the drop down.
            /// </summary>
            /// <param name="parent">The parent of the drop down, the control from which to get the point for drop down placement.</param>
			public void Show(ElredorToolBarDropDownButton parent)
			{
				System.Windows.Point parentPointInScreen;
				if (Snap == DropDownSnapDirection.Left)
				{
					// Left snap anchors at the button's bottom-left corner and Right at its
					// bottom-right corner, both relative to the button.
					parentPointInScreen = parent.PointToScreen(new System.Windows.Point(0, parent.ActualHeight));
				}
				else
				{
					parentPointInScreen = parent.PointToScreen(new System.Windows.Point(parent.ActualWidth, parent.ActualHeight));
				}

				// The screen point is rounded to whole pixels and mapped into the owner's client
				// coordinates, which ToolStripDropDown.Show expects. Example: a Right-snapped
				// button 80 wide and 24 high at screen (100, 50) gives (180, 74). With the owner's
				// client origin at screen (10, 10) that is (170, 64), and a drop down 120 wide
				// then starts at X 50.
				System.Drawing.Point pointInDropDownOwner = Owner.PointToClient(new System.Drawing.Point((int)Math.Round(parentPointInScreen.X), (int)Math.Round(parentPointInScreen.Y)));
				if (Snap == DropDownSnapDirection.Right)
				{
					pointInDropDownOwner.X -= DropDown.Width;
				}

				// Posted to the owner's message queue, so the drop down is shown on the owner's UI
				// thread after the current click has been handled.
				Owner.BeginInvoke(new Action(() =>
				{
					DropDown.Show(Owner, pointInDropDownOwner);
					DropDown.BringToFront();
				}));
			}

			/// <summary>
			/// Hides the drop down.
			/// </summary>
			public void Hide()
			{
				// Also posted, so a Hide queued after a Show runs after it.
				Owner.BeginInvoke(new Action(() =>
				{
					DropDown.Hide();
				}));
			}
		}

		/// <summary>
		/// Specifies how to snap the drop down when shown from this drop down button.
		/// </summary>
		public enum DropDownSnapDirection
		{
			/// <summary>
			/// Align the left edge of the drop down with the left edge of the drop down button.
			/// </summary>
			Left,

			/// <summary>
			/// Align the right edge of the drop down with the right edge of the drop down button.
			/// </summary>
			Right
		}
	}
}
