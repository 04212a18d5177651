using System;
using System.Drawing;
using System.Runtime.Serialization;

using Agilent.BELDEREX.Nls;





namespace Agilent.BELDEREX.GuiModels
{

	/// <summary>
	/// Instance of this class is thrown when a pasting operation failed because of invalid arguments.
	/// </summary>
	[Serializable()]
	public
	class PasteDataOutOfRangeException
		: NlsException
	{
		private Point pivot;

		private Size pasteSize;

		private Size validSize;


		public
		PasteDataOutOfRangeException( Point pivot, Size pasteSize, Size validSize )
		{
			this.pivot = pivot;
			this.pasteSize = pasteSize;
			this.validSize = validSize;
		}
		
		
		/// <summary>
		/// Constructs an instance from serialized data. This is called by .NET runtime internally.
		/// </summary>
		/// <param name="info">Where serialized data are stored.</param>
		public
		PasteDataOutOfRangeException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Field names go through Qualify so the values added in GetObjectData are read back
			// under the same keys; both places must stay in step.
			pivot = (Point)info.GetValue( Qualify("pivot"), typeof(Point) );
			pasteSize = (Size)info.GetValue( Qualify("pasteSize"), typeof(Size) );
			validSize = (Size)info.GetValue( Qualify("validSize"), typeof(Size) );
		}


		/// <summary>Gets the position where the clipboard data were supposed to be pasted.</summary>
		public
		Point Pivot
		{
			get { return pivot; }
		}
		
		
		/// <summary>Gets the size of the clipboard data.</summary>
		public
		Size PasteSize
		{
			get { return pasteSize; }
		}
		
		
		/// <summary>
		/// Gets the size of the area that pasting may fill, as compared against PasteSize from
		/// Pivot.
		/// </summary>
		public
		Size ValidSize
		{
			get { return validSize; }
		}
		
		
		public override
		void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( Qualify("pivot"), pivot, typeof(Point) );
			info.AddValue( Qualify("pasteSize"), pasteSize, typeof(Size) );
			info.AddValue( Qualify("validSize"), validSize, typeof(Size) );
		}

		/// <summary>
		/// The message receives seven arguments in a fixed order: key, pivot X and Y, paste width
		/// and height, valid width and height. Message texts index them by position.
		/// </summary>
		protected override NlsMessage CreateNlsMessage( string key )
		{
			return new NlsMessage(
				key,
				pivot.X, pivot.Y,
				pasteSize.Width, pasteSize.Height,
				validSize.Width, validSize.Height
				);
		}
	}
}
