/*
 * Applies shared item colours, and in the detailed subclass a shared font, to ListViewItem
 * objects. ApplyTo rejects null and then runs the overridable Adjust.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
public abstract class ListViewItemTraits
	{
	private static Color foreColor;
	private static Color backColor;
	
	static ListViewItemTraits()
		{
		// Both colours stay Color.Empty, since nothing in this type changes them, so Adjust sets
		// each item's colours to Color.Empty.
		ListViewItemTraits.foreColor =Color.Empty;	
		ListViewItemTraits.backColor = Color.Empty;
		}
	
	public Color ForeColor
		{
		get
			{
			return foreColor;
			}
		}
	public Color BackColor
		{
		get
			{
			return backColor;
			}
		}
	
	public abstract Font Font
		{
		get;
		}
		
	public void ApplyTo(ListViewItem target)
		{
		if(target == null) throw new ArgumentNullException();
		this.Adjust(target);
		}
	
	protected virtual void Adjust(ListViewItem target)
		{
		target.ForeColor = foreColor;
		target.BackColor  =backColor;
		}
	}
	
public class DetailedListViewItemTraits:ListViewItemTraits
	{
	private static Font font;

	static DetailedListViewItemTraits()
		{
		// The font is loaded once for all instances from the "$this.Font" entry in this type's
		// resources.
		System.Resources.ResourceManager Rsrc =new System.Resources.ResourceManager(typeof(GuiModels.DetailedListViewItemTraits));
		font = (Font)Rsrc.GetObject("$this.Font");
		}
	
	public override Font Font
		{
		get{return font;}
		}
	
	protected override void Adjust(ListViewItem target)
		{
		base.Adjust(target);
		target.Font = font;
		}
	}

}
