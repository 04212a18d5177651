/*
 * An abstract base for slider geometry. Subclasses take a model through SetModel, work out the
 * knob point, rail rectangle and tick points in Update, and call OnChanged to raise Changed. The
 * size comes from a delegate that is called on each read, so it follows the host's current size.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
public abstract class SliderUIFrame :ISliderUIFrame
	{
	public delegate Size GetSizeMethod();
	
	public event EventHandler Changed
		{
		add
			{
			this.onChanged +=value;
			}
		
		remove
			{
			this.onChanged -=value;
			}
		}
	
	public SliderUIFrame(GetSizeMethod getSize)
		{
		if(getSize == null)throw new ArgumentNullException();
		this.getSize = getSize;
		// Changed starts as the no-op Fallback, so OnChanged never has to check for null.
		this.onChanged =new EventHandler(Fallback);
		}
	
	public abstract PointF Knob
		{
		get;
		}
		
	public abstract RectangleF KnobRail
		{
		get;
		}
		
	public abstract ReadOnlyCollection<PointF> Ticks
		{
		get;
		}
		
	public abstract void Update();
	
	public abstract void SetModel(ISliderModel model);
	
	protected Size Size
		{
		get
			{
			return getSize();
			}
		}
	
	protected void OnChanged()
		{
		this.onChanged(this, EventArgs.Empty);
		}
		
	private static void Fallback(object sender,EventArgs args)
		{
		
		}
	
	private GetSizeMethod getSize;
	private EventHandler onChanged;
	}

}
