/*
 * Steps an IQualifiedDouble by an unsigned count and returns the result, with the out flag telling
 * whether that result was rounded.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IQualifiedDoubleStepper
	{
		#region Methods ----------------------------------------------------
		IQualifiedDouble Increment(IQualifiedDouble value, UInt32 step, out Boolean rounded);
		IQualifiedDouble Decrement(IQualifiedDouble value, UInt32 step, out Boolean rounded);
		#endregion Methods
	}
}
