/*
 * Adapts three caller-supplied delegates, for setting values, getting values and listing
 * candidates, to the descriptor-set proxy interface. Any delegate left null gets a do-nothing or
 * empty-set default. A null returned from a delegate becomes an empty DescriptorSet, so the
 * getters never return null. The manipulation interface lets the owner raise ValueChanged and
 * CandidatesChanged, which make the set coordinator reload its text and candidates.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels {
	public class DescriptorSetProxy : ProxyBase, IDescriptorSetProxy, IDescriptorSetProxyManip {
		// delegate of IDescriptorSetProxy methods
		public delegate void SetValuesMethod(IDescriptorSet set);
		public delegate IDescriptorSet GetValuesMethod();
		public delegate IDescriptorSet EnumeratingMethod();
		
		SetValuesMethod setValues;
		GetValuesMethod getValues;
		EnumeratingMethod enumerating;

		public DescriptorSetProxy() {
			setValues = new SetValuesMethod(DefaultSetValues);
			getValues = new GetValuesMethod(DefaultGetValues);
			enumerating = new EnumeratingMethod(DefaultGetCandidates);
		}

		public DescriptorSetProxy(SetValuesMethod setValues, GetValuesMethod getValues,
		EnumeratingMethod enumerating) : this(){
			if(setValues != null) this.setValues = setValues;
			if(getValues != null) this.getValues = getValues;
			if(enumerating != null) this.enumerating = enumerating;
		}

		// IDescriptorSetProxy
		void IDescriptorSetProxy.SetValues(IDescriptorSet set) {
			// Exceptions from the delegate pass straight through to the coordinator, which reports
			// them.
			setValues(set);
		}
		IDescriptorSet IDescriptorSetProxy.GetValues() {
			IDescriptorSet set =  getValues();
			if(set != null) return set;
			return new DescriptorSet();
		}
		IDescriptorSet IDescriptorSetProxy.GetCandidates() {
			IDescriptorSet candidates = enumerating();
			if(candidates != null) return candidates;
			return new DescriptorSet();
		}

		// IDescriptorSetProxyManip
		void IDescriptorSetProxyManip.AssertValueChange() {
			onValueChanged(this, EventArgs.Empty);
		}
		void IDescriptorSetProxyManip.AssertCandidatesChange() {
			onCandidatesChanged(this, EventArgs.Empty);
		}

		#region default handler
		void DefaultSetValues(IDescriptorSet set) {}
		IDescriptorSet DefaultGetValues() {
			return new DescriptorSet();
		}
		IDescriptorSet DefaultGetCandidates() {
			return new DescriptorSet();
		}
		#endregion
	}
}
