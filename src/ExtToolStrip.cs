using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
/// <summary>
/// A toolstrip that acts on the first click even when its window is not yet active.
/// </summary>
public class ExtToolStrip : System.Windows.Forms.ToolStrip
	{
	// 33 = 0x21 = WM_MOUSEACTIVATE
	private const uint WM_MOUSEACTIVATE = 0x21;

	// 1 = 0x01 = MA_ACTIVATE
	private const uint MA_ACTIVATE = 0x01;

	// 2 = 0x02 = MA_ACTIVATEANDEAT
	private const uint MA_ACTIVATEANDEAT = 0x02;

	/* 
	 * Container that holds the components contained within this
	 * window which receives design-time components and the management
	 * for the components.
	 */
	private System.ComponentModel.IContainer components;

	/* 
	 * Default Constructor.
	 */
	public ExtToolStrip()
		{
		//
		// Required for the GUI display environment.
		//
		InitializeComponent();
		}

	/* 
	 * Tracks Window messages.
	 * @param  tracked message to track.
	 */
	protected override void WndProc(ref Message m)
		{
		// Always call the base class WndProc first.
		base.WndProc(ref m);

		// Check to see if the message is a WM_MOUSEACTIVATE
		if (m.Msg == WM_MOUSEACTIVATE)
			{
			// Check to see if the previous return value was
			// MA_ACTIVATEANDEAT
			if (m.Result == (IntPtr)MA_ACTIVATEANDEAT)
				{
				// Change the return value to MA_ACTIVATE
				m.Result = (IntPtr)MA_ACTIVATE;
				}
			}
		}

	/// <summary>
	/// Releases the components container together with the toolstrip.
	/// </summary>
	protected override void Dispose(bool disposing)
		{
		// If components need to be removed...
		if (disposing && components != null)
			{
			//Have the container remove required components.
			components.Dispose();
			}
		base.Dispose( disposing );
		}

	private void InitializeComponent()
		{
		// 
		// ExtToolStrip
		// 
		this.components = new System.ComponentModel.Container();
		}
	}
}
