/*
 * Adapts up to five caller-supplied delegates to the descriptor proxy interface, and fills any
 * omitted one with a default so every call has a target. GetValue and GetCandidates never return
 * null: a null from a delegate becomes an empty Descriptor or DescriptorSet. GetScript may return
 * null, which the coordinator reads as a request to show the value instead. AssertValueChange and
 * AssertCandidatesChange let the owner raise the events the coordinator listens to.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels {
	public class DescriptorProxy : ProxyBase, IDescriptorProxy, IDescriptorProxyManip {
		// delegate of IDescriptorProxy methods
		public delegate void SetValueMethod(IDescriptor dsc);
		public delegate void SetScriptMethod(string text);
		public delegate IDescriptor GetValueMethod();
		public delegate string GetScriptMethod();
		public delegate IDescriptorSet EnumeratingMethod();
		
		SetValueMethod    	 setValue;
		GetValueMethod 		 getValue;
		SetScriptMethod 	 setScript;
		GetScriptMethod      getScript;
		EnumeratingMethod    enumerating;

		public DescriptorProxy() {
			setValue = new SetValueMethod(DefaultSetValue);
			getValue = new GetValueMethod(DefaultGetValue);
			setScript = new SetScriptMethod(DefaultSetScript);
			getScript = new GetScriptMethod(DefaultGetScript);
			enumerating = new EnumeratingMethod(DefaultGetCandidates);
		}

		public DescriptorProxy(SetValueMethod setValue, GetValueMethod getValue,
		SetScriptMethod setScript, GetScriptMethod getScript,
		EnumeratingMethod enumerating) : this(){
			if(setValue != null) this.setValue = setValue;
			if(getValue != null) this.getValue = getValue;
			// The two constructors treat an omitted script setter differently. In this one it
			// becomes a setter that throws NotCandidateInputException, so non-matching text is
			// rejected. The parameterless constructor instead accepts such text and ignores it.
			this.setScript = (setScript != null)? setScript
			: new SetScriptMethod(SubstituteSetScript);
			if(getScript != null) this.getScript = getScript;
			if(enumerating != null) this.enumerating = enumerating;
		}

		// IDescriptorProxy
		void IDescriptorProxy.SetValue(IDescriptor dsc) {
			setValue(dsc);
		}
		IDescriptor IDescriptorProxy.GetValue() {
			IDescriptor dsc = getValue();
			if(dsc != null) return dsc;
			return new Descriptor();
		}
		void IDescriptorProxy.SetScript(string text) {
			setScript(text);
		}
		string IDescriptorProxy.GetScript() {
			return getScript();
		}
		IDescriptorSet IDescriptorProxy.GetCandidates() {
			IDescriptorSet candidates = enumerating();
			if(candidates != null) return candidates;
			return new DescriptorSet();
		}

		// IDescriptorProxyManip
		void IDescriptorProxyManip.AssertValueChange() {
			onValueChanged(this, EventArgs.Empty);
		}
		void IDescriptorProxyManip.AssertCandidatesChange() {
			onCandidatesChanged(this, EventArgs.Empty);
		}

		#region default handler
		void DefaultSetValue(IDescriptor dsc) {}
		IDescriptor DefaultGetValue() {
			return new Descriptor();
		}
		void DefaultSetScript(string text) {}
		void SubstituteSetScript(string text) {
			throw new NotCandidateInputException();
		}
		string DefaultGetScript() {
			return null;
		}
		IDescriptorSet DefaultGetCandidates() {
			return new DescriptorSet();
		}
		#endregion
	}
}
