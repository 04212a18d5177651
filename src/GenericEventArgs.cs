/*
 * Event data carrying one read-only value of any type.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
public class GenericEventArgs<TValue>:System.EventArgs
	{
	public readonly TValue Value;
	
	public GenericEventArgs(TValue value)
		{
		this.Value = value;
		}
	}
}
