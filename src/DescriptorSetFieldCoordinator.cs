/*
 * Binds a multi-selection field to a descriptor-set proxy. Typed text is split on commas into a
 * DescriptorSet and stored through the proxy. A selection made in the multi-selector is turned
 * into text and stored the same way. The field text and selected items are reloaded from the proxy
 * whenever it reports a change. The Validating path records errors as validation errors and
 * cancels the event, while ValidateField and ValidateSelection report through the messenger.
 */
using System;
using System.ComponentModel;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.Nls.Local;

namespace Agilent.BELDEREX.GuiModels {
	public class DescriptorSetFieldCoordinator : DescriptorFieldCoordinatorBase, IDescriptorSetFieldCoordinator, ITextFieldCoordinator {	
			IDescriptorSetProxy proxy;

			public DescriptorSetFieldCoordinator(IMultiSelectionField selectionField) : base(selectionField) {
				selectionField.MultiSelectorClosed += new EventHandler(SelectorClosed);
				selectionField.MultiSelectionValidating += new EventHandler(ValidateSelection);
				proxy = new DescriptorSetProxy();
			}

			/// <summary>
			/// Unlike the single-choice proxy, null is not accepted here; the old proxy is
			/// unsubscribed before a replacement.
			/// </summary>
			IDescriptorSetProxy IDescriptorSetFieldCoordinator.Proxy{
				get{ return proxy; }
				// After a switch, candidates and text are reloaded at once from the new proxy.
				set{
					if(proxy != null){
						proxy.ValueChanged -= new EventHandler(Value_Changed);
						proxy.CandidatesChanged -= new EventHandler(Candidates_Changed);
					}
					proxy = value;
					proxy.ValueChanged += new EventHandler(Value_Changed);
					proxy.CandidatesChanged += new EventHandler(Candidates_Changed);
					GetCandidates(); UpdateFieldText();
				}
			}

			protected void SetValues(IDescriptorSet dscSet){
				try{ proxy.SetValues(dscSet); }
				catch(NlsException e){ NotifyMessage(e); throw e; }
				catch(Exception e){ NotifyMessage(e); throw e; }
			}
			protected void SetValuesForValidating(IDescriptorSet dscSet){
				try{ proxy.SetValues(dscSet); }
				catch(NlsException e){ SetValidationError(e); throw e; }
				catch(Exception e){ SetValidationError(e); throw e; }
			}

			/// <summary>
			/// The text and the selector's items both come from the same set, so they stay in step.
			/// The cast relies on the constructor having received an IMultiSelectionField.
			/// </summary>
			protected void GetValues(){
				IDescriptorSet dscSet = proxy.GetValues();
				selectionField.Text = currentValue = dscSet.ToString();
				((IMultiSelectionField)selectionField).SelectedItems = dscSet.ToArray();
			}

			protected override IDescriptorSet GetCandidates() {
				IDescriptorSet dscSet = proxy.GetCandidates();
				selectionField.Items = dscSet.ToArray();
				return dscSet;
			}

			protected override void ShowCandidates() {
				IDescriptorSet dscSet = GetCandidates();
				itemizer.CurrentPage = pageOfItemizer;
				itemizer.Items = dscSet.ToArray();
			}
			protected override void UpdateCandidates() {
				IDescriptorSet dscSet = GetCandidates();
				itemizer.Items = dscSet.ToArray();
			}

			protected override void UpdateFieldText() {
				GetValues();
			}

			/// <summary>
			/// Unlike the single-choice coordinator, a failure cancels the event without
			/// highlighting the field.
			/// </summary>
			protected override void ValidateValue(object sender, CancelEventArgs e) {
				try{ ValidateFieldForValidating(); }
				catch(Exception){ e.Cancel = true; }
			}

			/// <summary>
			/// currentValue takes the text as typed, not the set's string form, and only after
			/// SetValues succeeds. For example, "a, b" stays as entered until the proxy reports a
			/// value change.
			/// </summary>
			public override void ValidateField() {
				if(selectionField.Text != currentValue){
					DescriptorSet dscSet = ParseToDescriptorSet(selectionField.Text);
					SetValues(dscSet);	currentValue = selectionField.Text;
					((IMultiSelectionField)selectionField).SelectedItems = dscSet.ToArray();
					onValueChanged(this, EventArgs.Empty);
				}
				ClearMessage();
			}
			
			protected void ValidateFieldForValidating(){
				if(selectionField.Text != currentValue){
					DescriptorSet dscSet = ParseToDescriptorSet(selectionField.Text);
					SetValuesForValidating(dscSet); currentValue = selectionField.Text;
					((IMultiSelectionField)selectionField).SelectedItems = dscSet.ToArray();
					onValueChanged(this, EventArgs.Empty);
				}
				ClearMessage();
			}
			/// <summary>
			/// Rebuilds the set from the selector's items, writes its string form into the field,
			/// and commits only if that text differs from currentValue. Subscribers hear
			/// ValueChanged before currentValue is updated. Any item that is not an IDescriptor
			/// fails the cast, and that error is reported and rethrown.
			/// </summary>
			protected void ValidateSelection(object sender, EventArgs e){
				try{
					object[] objSet = ((IMultiSelectionField)selectionField).SelectedItems;
					DescriptorSet dscSet = new DescriptorSet();
					for(int i = 0; i < objSet.Length; i++) dscSet.Add((IDescriptor)objSet[i]);
					selectionField.Text = dscSet.ToString();
					if(selectionField.Text != currentValue){
						SetValues(dscSet); onValueChanged(this, e);
						currentValue = selectionField.Text;
					}
					ClearMessage();
				}
				catch(Exception exception){
					NotifyMessage(exception);
					throw exception;
				}
			}
			/// <summary>
			/// Closing the multi-selector returns focus to the field.
			/// </summary>
			protected void SelectorClosed(object sender, EventArgs e){
				selectionField.Focus();
			}

			/// <summary>
			/// Only the first itemizer selection is used. It replaces the whole text, which is then
			/// validated as a new set.
			/// </summary>
			protected override void Item_Selected(object sender, EventArgs e) {
				if(itemizer.SelectedItems != null && itemizer.SelectedItems.Length > 0){
					IDescriptor dsc = (IDescriptor)itemizer.SelectedItems[0];
					selectionField.Text = dsc.ToString();
					ValidateValue(this, new CancelEventArgs());
				}
				selectionField.Highlight();
			}
		}
}
