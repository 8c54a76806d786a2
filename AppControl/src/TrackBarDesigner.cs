/*
 * Windows Forms designer that MyNewTrackBar names in its Designer attribute; it sets how the
 * control is selected and resized on the design surface and trims the property grid and event
 * list. SelectionRules reads Visible through TypeDescriptor and adds sizing only for a visible
 * control. PostFilterProperties and PostFilterEvents run after the base filtering and remove
 * entries by name. The removed members are only hidden from the designer and stay usable from
 * code.
 */
using System.Collections;

using System.Windows.Forms.Design;


namespace AppControl
{
	/// <summary>
	/// MyTrackBar designer
	/// </summary>
	public class TrackBarDesigner : ControlDesigner
	{
		public TrackBarDesigner()
		{
		}

		public override SelectionRules SelectionRules
		{
			get 
			{
				// Starts from the rules ControlDesigner gives and only adds to them.
				SelectionRules rules = base.SelectionRules;  

				// Get a reference to the control's properties
				// via TypeDescriptor - we need to use the control's properties
				// lock at the control's size and visibility (that it's visible.)
				System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(Control);  
				System.ComponentModel.PropertyDescriptor sizeproperty = pdc["Size"];  
				System.ComponentModel.PropertyDescriptor visibleproperty = pdc["Visible"];   

				// If the control is visible then display a bounding box around the control
				// and allow the user to resize it via vertical and horiz movement.
				// Otherwise the user can only move it.
				if ((bool)visibleproperty.GetValue(Control)==true)
				{
					// A visible control gets a bounding box and can be resized from every side; an
					// invisible one keeps only the base rules.
					rules|=SelectionRules.Visible;
					rules|=SelectionRules.AllSizeable;        
				}
				return rules;
			}
		}

		/// <summary>
		/// Hides the properties that we don't want to show.
		/// </summary>
		/// <param name="Properties"></param>
		protected override void PostFilterProperties(IDictionary Properties) 
		{
			//Overrides the Visual proerties of the control 
			Properties.Remove("Visible");

			// Entries are removed by key, and removing a name that is absent does nothing, so the
			// repeated RightToLeft below is harmless.
			Properties.Remove("TabIndex");
			Properties.Remove("TabStop");
			Properties.Remove("Side");
			Properties.Remove("Cursor");
			Properties.Remove("ContextMenu");
			Properties.Remove("AllowDrop");

			//Overrides the behavior-related properties
			Properties.Remove("Enabled");

			//Overrides the Appearance properties of the control.
			Properties.Remove("ImeMode");
			Properties.Remove("RightToLeft");
			Properties.Remove("BackgroundImage");
			Properties.Remove("BackgroundImageLayout");

			//Overrides the Layout-related properties.
			Properties.Remove("Top");
			Properties.Remove("Left");
			Properties.Remove("RightToLeft");
			Properties.Remove("Anchor");
			Properties.Remove("Dock");

			
			//Overrides the Data-related properties
			Properties.Remove("Text");
			Properties.Remove("DataBindings");

			//Overrides the Accessibility-related properties.
			Properties.Remove("Accessibility");

			//Overrides the Focus-related properties.
			Properties.Remove("CausesValidation");

			//Overrides the Events-related properties that we don't want to expose while in design mode.
			Properties.Remove("Paint");
		}
		
		/// <summary>
		/// Hides standard Control events from the designer's event list, including all mouse and
		/// key events, Click and DoubleClick. ValueChanged and Scroll stay listed, and code can
		/// still subscribe to every hidden event.
		/// </summary>
		protected override void PostFilterEvents(IDictionary events) 
		{
			//Overrides the Events-related properties that we don't want to expose while in design mode.
			events.Remove("AutoSizeChanged");
			events.Remove("BackColorChanged");
			events.Remove("BackgroundImageChanged");
			events.Remove("BackgroundImageLayoutChanged");
			events.Remove("BindingContextChanged");
			events.Remove("CausesValidationChanged");
			events.Remove("Click");
			events.Remove("ContextMenuChanged");
			events.Remove("CursorChanged");
			events.Remove("EnabledChanged");
			events.Remove("FontChanged");
			events.Remove("ForeColorChanged");
			events.Remove("ImeModeChanged");
			events.Remove("KeyDown");
			events.Remove("KeyPress");
			events.Remove("KeyUp");
			events.Remove("LocationChanged");
			events.Remove("Paint");
			events.Remove("RightToLeftChanged");
			events.Remove("MouseWheel");
			events.Remove("MouseUp");
			events.Remove("MouseMove");
			events.Remove("MouseLeave");
			events.Remove("MouseHover");
			events.Remove("MouseEnter");
			events.Remove("MouseDown");
			events.Remove("MouseClick");
			events.Remove("MouseCaptureChanged");
			events.Remove("DragLeave");
			events.Remove("DragOver");
			events.Remove("DragEnter");
			events.Remove("DragDrop");
			events.Remove("DoubleClick");
			events.Remove("DockChanged");

			events.Remove("SizeChanged");
			events.Remove("VisibleChanged");
			events.Remove("Invalidated");
			events.Remove("StyleChanged");
			events.Remove("TextChanged");
			events.Remove("HelpRequested");

		}
	}
}
