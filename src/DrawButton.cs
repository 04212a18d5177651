/*
 * A flat button that shows PressedBackground while pressed by mouse, Space or Enter, and
 * NormalBackground at all other times.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
public class DrawButton:Button
	{
	
	private Image normalImage;
	private Image pressedImage;
	
	public DrawButton()
		{
		this.Click += new EventHandler(this.DrawButton_Click);
		this.FlatStyle = FlatStyle.Flat;
		}
	
	public Image NormalBackground
		{
		get
			{
			return normalImage;
			}
		set
			{
			normalImage = value;
			// The normal image is shown at once; the pressed image is only stored until the next
			// press.
			this.Image =normalImage;
			}
		}
	
	public Image PressedBackground
		{
		get
			{
			return pressedImage;
			}
		
		set
			{
			pressedImage=value;
			}
		}
	
	protected override void OnMouseDown(MouseEventArgs e)
		{
		base.OnMouseDown(e);
		this.Image = pressedImage;
		}
		
	protected override void OnMouseUp(MouseEventArgs e)
		{
		base.OnMouseUp(e);
		this.Image = normalImage;
		}

	protected override void OnKeyDown(KeyEventArgs e)
		{
		base.OnKeyDown(e);
		// KeyData includes modifiers, so Space or Enter pressed with Shift, for example, does not
		// swap the image. Any key release restores the normal image.
		switch(e.KeyData)
			{
			case Keys.Space:
			case Keys.Enter:
			    this.Image = pressedImage;
			    break;
			}
		}


	protected override void OnKeyUp(KeyEventArgs e)
		{
		base.OnKeyUp(e);
		this.Image = normalImage;
		}
		
	/// <summary>
	/// Click also restores the normal image.
	/// </summary>
	private void DrawButton_Click(object sender, EventArgs e)
		{
		this.Image = normalImage;
		}
	
	}

}
