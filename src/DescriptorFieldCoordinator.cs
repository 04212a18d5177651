/*
 * Binds a single-choice selection field to a descriptor proxy. Typed text is committed either as a
 * matching candidate descriptor or as free script text, and the field text is then reloaded from
 * the proxy's script or value. There are two parallel paths: ValidateField reports failures
 * through the messenger, while the Validating-event path records them as a validation error,
 * cancels the event and highlights the field. Once a proxy is assigned, its ValueChanged and
 * CandidatesChanged events reload the text and the candidate list. currentValue holds the last
 * committed text and decides whether an entry counts as a change.
 */
using System;
using System.ComponentModel;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.Nls.Local;

namespace Agilent.BELDEREX.GuiModels {
	public class DescriptorFieldCoordinator : DescriptorFieldCoordinatorBase, IDescriptorFieldCoordinator, ITextFieldCoordinator {
			
			/// <summary>
			/// Never null: the constructor creates a default proxy, and the setter replaces a null
			/// assignment with a new default.
			/// </summary>
			IDescriptorProxy proxy;

			public DescriptorFieldCoordinator(ISelectionField selectionField) : base(selectionField) {
				proxy = new DescriptorProxy();
			}

			/// <summary>
			/// Assigning null installs a fresh default proxy without subscribing to it, so that
			/// proxy's events never reach this coordinator. A non-null proxy is subscribed and used
			/// at once to load candidates and field text. Unsubscribing with new delegate instances
			/// works because delegate removal matches on target and method.
			/// </summary>
			IDescriptorProxy IDescriptorFieldCoordinator.Proxy{
				get{ return proxy; }
				set{
					if(proxy != null){
						proxy.ValueChanged -= new EventHandler(Value_Changed);
						proxy.CandidatesChanged -= new EventHandler(Candidates_Changed);
					}
					if(value == null) proxy = new DescriptorProxy();
					else{
						proxy = value;
						proxy.ValueChanged += new EventHandler(Value_Changed);
						proxy.CandidatesChanged += new EventHandler(Candidates_Changed);
						GetCandidates();	UpdateFieldText();
					}
				}
			}

			public override void ValidateField() {
        		// Nothing is committed unless the text differs from the last committed text. If
        		// DescriptorFinder.Find returns a candidate, it is stored as the value; otherwise
        		// the text is tried as a script.
        		if(selectionField.Text != currentValue){
					IDescriptorSet candidates = proxy.GetCandidates();
					IDescriptor dsc = DescriptorFinder.Find(selectionField.Text, candidates);
					if(dsc != null){ SetValue(dsc); onValueChanged(this, EventArgs.Empty); }
					else{
						try{ SetScript(selectionField.Text); onValueChanged(this, EventArgs.Empty); }
						catch(NotCandidateInputException notCandidate){
							// With no candidates to choose from, a rejected script restores the
							// committed text without any message or exception. With candidates,
							// the rejection is reported and rethrown.
							if(candidates.Count == 0) selectionField.Text = currentValue;
							else{ NotifyMessage(notCandidate); throw notCandidate; }
						}
					}
				}
				// Reached only when nothing was thrown above, so a leftover string message is
				// cleared once the entry succeeds or is unchanged.
				ClearMessage();
			}

			/// <summary>
			/// Same steps as ValidateField, but errors go to SetValidationError instead of the
			/// messenger; ValidateValue calls this during the Validating event.
			/// </summary>
			private void ValidateFieldForValidating() {
        		if(selectionField.Text != currentValue){
					IDescriptorSet candidates = proxy.GetCandidates();
					IDescriptor dsc = DescriptorFinder.Find(selectionField.Text, candidates);
					if(dsc != null){ SetValueForValidating(dsc); onValueChanged(this, EventArgs.Empty); }
					else{
						try{ SetScriptForValidating(selectionField.Text); onValueChanged(this, EventArgs.Empty); }
						catch(NotCandidateInputException notCandidate){
							if(candidates.Count == 0) selectionField.Text = currentValue;
							else{ SetValidationError(notCandidate); throw notCandidate; }
						}
					}
				}
				ClearMessage();
			}

			protected void SetValue(IDescriptor dsc){
				try{ SetValueInternal(dsc); }
				catch(NlsException e){ NotifyMessage(e); throw e; }
				catch(Exception e){ NotifyMessage(e); throw e; }
			}
			private void SetValueForValidating(IDescriptor dsc){
				try{ SetValueInternal(dsc); }
				catch(NlsException e){ SetValidationError(e); throw e; }
				catch(Exception e){ SetValidationError(e); throw e; }
			}
			/// <summary>
			/// currentValue changes only after proxy.SetValue returns, so a rejected value keeps
			/// the previous committed text.
			/// </summary>
			private void SetValueInternal(IDescriptor dsc){
				proxy.SetValue(dsc); currentValue = dsc.ToString();
			}

			protected void SetScript(string text){
				// NotCandidateInputException is rethrown without a message so the caller can
				// choose between reverting and reporting; other errors are reported here. After a
				// successful script, the text is reloaded from the proxy.
				try{ proxy.SetScript(text); UpdateFieldText(); }
				catch(NotCandidateInputException notCandidate){ throw notCandidate; }
				catch(NlsException e){ NotifyMessage(e); throw e; }
				catch(Exception e){ NotifyMessage(e); throw e; }
			}
			protected void SetScriptForValidating(string text){
				try{ proxy.SetScript(text); UpdateFieldTextForValidating(); }
				catch(NotCandidateInputException notCandidate){ throw notCandidate; }
				catch(NlsException e){ SetValidationError(e); throw e; }
				catch(Exception e){ SetValidationError(e); throw e; }
			}

			/// <summary>
			/// An NlsException is reported and rethrown, but any other exception is only reported
			/// and then swallowed.
			/// </summary>
			protected void GetScript(){
				try{ GetScriptInternal(); }
				catch(NlsException e){ NotifyMessage(e); throw e; }
				catch(Exception e){ NotifyMessage(e); }
			}

			protected void GetScriptForValidating(){
				try{ GetScriptInternal(); }
				catch(NlsException e){ SetValidationError(e); throw e; }
				catch(Exception e){ SetValidationError(e); }
			}

			/// <summary>
			/// A null script sends the text to the descriptor value instead. Otherwise the script
			/// becomes both the field text and the committed value, e.g. script "abc" leaves the
			/// field showing "abc" and currentValue "abc".
			/// </summary>
			protected void GetScriptInternal(){
				string text = proxy.GetScript();
				if(text == null){ GetValue(); return; }
				selectionField.Text = currentValue = text;
			}

			protected void GetValue(){
				IDescriptor dsc = proxy.GetValue();
				selectionField.Text = currentValue = dsc.ToString();
			}

			/// <summary>
			/// Fills the field's own item list and returns the set, so callers can also fill the
			/// itemizer.
			/// </summary>
			protected override IDescriptorSet GetCandidates() {
				IDescriptorSet dscSet = proxy.GetCandidates();
				selectionField.Items = dscSet.ToArray();
				return dscSet;
			}

			/// <summary>
			/// Reopens the itemizer at the page saved by HideCandidates, or page 1 after
			/// Candidates_Changed; UpdateCandidates below leaves the page as it is.
			/// </summary>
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
				GetScript();
			}
			protected void UpdateFieldTextForValidating(){
				GetScriptForValidating();
			}

			/// <summary>
			/// Any exception cancels the Validating event and highlights the text for correction.
			/// </summary>
			protected override void ValidateValue(object sender, CancelEventArgs e) {
				try{ ValidateFieldForValidating(); }
				catch(Exception){
					e.Cancel = true; selectionField.Highlight();
				}
			}

			/// <summary>
			/// Only the first selected item is used. Its text goes into the field and is validated
			/// through the Validating path, using a fresh CancelEventArgs whose Cancel result is
			/// not read.
			/// </summary>
			protected override void Item_Selected(object sender, EventArgs e) {
				if(itemizer.SelectedItems != null && itemizer.SelectedItems.Length > 0){
					selectionField.Text = itemizer.SelectedItems[0].ToString();
					ValidateValue(this, new CancelEventArgs());
				}
				selectionField.Highlight();
			}
			
	}
}
