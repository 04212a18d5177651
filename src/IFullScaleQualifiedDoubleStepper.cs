/*
 * Steps an IQualifiedDouble up or down by an unsigned step count and returns the new value; unlike
 * IQualifiedDoubleStepper it gives no rounding flag.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IFullScaleQualifiedDoubleStepper
	{
		#region Methods ----------------------------------------------------
		IQualifiedDouble Increment(IQualifiedDouble value, UInt32 step);
		IQualifiedDouble Decrement(IQualifiedDouble value, UInt32 step);
		#endregion Methods
	}
}
