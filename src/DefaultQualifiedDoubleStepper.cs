using Agilent.BELDEREX.DataModels;


namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Default implementation of <see cref="IQualifiedDoubleStepper"/>.
	/// </summary>
	/// <remarks>
	/// This assumes <see cref="NumericValueLinearStepper"/> as the steper.
	/// </remarks>
	public
	class DefaultQualifiedDoubleStepper
		: IQualifiedDoubleStepper
	{
		/// <summary>
		/// Stateless adapter: both operations pass straight to NumericValueLinearStepper, so
		/// behaviour on overflow and the meaning of rounded come from there.
		/// </summary>
		public
		DefaultQualifiedDoubleStepper()
		{}


		#region IQualifiedDoubleStepper Member

		/// <summary>
		/// Increments the value with specified step size in a natural manner that is
		/// consistent with the arguments.
		/// </summary>
		/// <param name="value">The base value.</param>
		/// <param name="step">The step size.</param>
		/// <param name="rounded"><c>false</c> is set when the value got overflows and
		/// is fixed, which means that the returning value is the same as the given one.</param>
		/// <returns>An incremented value.</returns>
		public
		IQualifiedDouble Increment( IQualifiedDouble value, uint step, out bool rounded )
		{
			// The step arrives unsigned; the direction is chosen only by which method is called.
			return NumericValueLinearStepper.Increment( value, step, out rounded );
		}


		/// <summary>
		/// Decrements the value with specified step size in a natural manner that is
		/// consistent with the arguments.
		/// </summary>
		/// <param name="value">The base value.</param>
		/// <param name="step">The step size.</param>
		/// <param name="rounded"><c>false</c> is set when the value got overflows and
		/// is fixed, which means that the returning value is the same as the given one.</param>
		/// <returns>A decremented value.</returns>
		public
		IQualifiedDouble Decrement( IQualifiedDouble value, uint step, out bool rounded )
		{
			return NumericValueLinearStepper.Decrement( value, step, out rounded );
		}

		#endregion
	}
}
