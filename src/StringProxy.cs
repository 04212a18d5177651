/*
 * Adapts five optional delegates into a string proxy. Each delegate not given falls back to a
 * default that ignores writes, returns an empty value or empty candidate list, or returns a null
 * script. Reads turn null into an empty string or empty array, except GetScript, which passes null
 * through so callers can tell that no script exists. The manip methods raise the inherited value
 * and candidate change events.
 */
using System;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class StringProxy
		: ProxyBase
		, IStringProxy
		, IStringProxyManip
	{

		#region Construction

		public
		StringProxy()
		{
			setValue = new SetValueMethod( DefaultSetValue );
			getValue = new GetValueMethod( DefaultGetValue );
			setScript = new SetScriptMethod( DefaultSetScript );
			getScript = new GetScriptMethod( DefaultGetScript );
			enumerating = new EnumeratingMethod( DefaultGetCandidates );
		}


		public
		StringProxy
		(
			SetValueMethod setValue,
			GetValueMethod getValue,
			SetScriptMethod setScript,
			GetScriptMethod getScript,
			EnumeratingMethod enumerating
		)
			: this()
		{
			// Null arguments keep the defaults set by the chained parameterless constructor, so
			// each delegate field stays non-null.
			if( setValue != null ) { this.setValue = setValue; }
			if( getValue != null ) { this.getValue = getValue; }
			if( setScript != null ) { this.setScript = setScript; }
			if( getScript != null ) { this.getScript = getScript; }
			if( enumerating != null ) { this.enumerating = enumerating; }
		}
		
		#endregion


		#region IStringProxy Member

		void IStringProxy.SetValue( string text )
		{
			setValue( text );
		}


		string IStringProxy.GetValue()
		{
			string value = getValue();
			return ( value != null ? value : String.Empty );
		}


		void IStringProxy.SetScript( string text )
		{
			setScript( text );
		}


		string IStringProxy.GetScript()
		{
			return getScript(); /* may return null */
		}


		string[] IStringProxy.GetCandidates()
		{
			string[] value = enumerating();
			return ( value != null ? value : new string[ 0 ] );
		}

		#endregion


		#region IStringProxyManip Member

		void IStringProxyManip.AssertValueChange()
		{
			onValueChanged( this, EventArgs.Empty );
		}


		void IStringProxyManip.AssertCandidatesChange()
		{
			onCandidatesChanged( this, EventArgs.Empty );
		}
		#endregion
		
		
		#region Default Pseudo Delegate Implementation

		private
		void DefaultSetValue( string text ) {}


		private
		string DefaultGetValue()
		{
			return String.Empty;
		}


		private
		void DefaultSetScript( string text ) {}


		private
		string DefaultGetScript()
		{
			// Null here means no script, which makes the selection coordinator fall back to
			// reading the plain value.
			return null;
		}


		private
		string[] DefaultGetCandidates()
		{
			return new string[ 0 ];
		}
		#endregion


		#region Nested Delegate


		/// <summary>
		/// These are the delegate types for the five operations a caller can supply to the second
		/// constructor.
		/// </summary>
		public
		delegate void SetValueMethod( string text );


		public
		delegate string GetValueMethod();


		public
		delegate void SetScriptMethod( string text );


		public
		delegate string GetScriptMethod();


		public
		delegate string[] EnumeratingMethod();
		
		#endregion


		#region Private Members

		private SetValueMethod setValue;

		private GetValueMethod getValue;

		private SetScriptMethod setScript;

		private GetScriptMethod getScript;

		private EnumeratingMethod enumerating;

		#endregion
	}
}
