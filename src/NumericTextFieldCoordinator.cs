/*
 * Binds a numeric text field to a numeric proxy: typing, commits, mouse wheel, rotary knob steps,
 * candidate picks and a modal keypad all read or write the proxy, and the field text is then
 * rewritten from what the proxy returns. The last committed text is cached without and with its
 * unit, so committing that same text again skips the proxy. Entering the field attaches the knob
 * and itemizer, shows candidates and strips the unit for editing. Leaving the field reverses this
 * and hides the keypad. Typed text is first parsed as a number with a unit prefix and is sent as a
 * script when that fails. Errors go to the messenger.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.DataModels;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Coordinates between TextField and Model.
	/// </summary>
	public class NumericTextFieldCoordinator : FieldCoordinator, INumericTextFieldCoordinator, ITextFieldCoordinator, IKeypadCoordinator
	{
		/// <summary>
		/// Interceptor used when none is set; it ignores every call, so Intercept can be called
		/// without a null check.
		/// </summary>
		private class DefaultInterceptor : INumericTextFieldInterceptor
		{
			public void Intercept(string sourceText, string destinationText, bool fieldFocused, string valueText, double value, ITextField target) {}
		}

		/// <summary>
		/// Step storage used when none is set: it buffers nothing and reports a zero period, and
		/// Store raises StoragePeriodElapsed at once with the same step, so each wheel notch is
		/// applied immediately.
		/// </summary>
		private class DefaultMouseWheelStorage : INumericValueStepStorage
		{
			private NumericValueStepStoragePeriodElapsedEventHandler onElapsed;

			public DefaultMouseWheelStorage()
			{
				// Starting with an empty handler lets Store invoke onElapsed without a null check,
				// even after every subscriber has been removed.
				onElapsed = new NumericValueStepStoragePeriodElapsedEventHandler(Fallback);
			}

			public event NumericValueStepStoragePeriodElapsedEventHandler StoragePeriodElapsed
			{
				add { onElapsed += value; }
				remove { onElapsed -= value; }
			}

			public int StoragePeriodOfMillsecond
			{
				get { return 0; }
			}

			public void Store(int step)
			{
				onElapsed(this, new NumericValueStepStoragePeriodElapsedEventArgs(step));
			}

			public void ForceElapsed()
			{}

			public void SetSynchronizingObject(Control sync) {}

			private static void Fallback(object sender, NumericValueStepStoragePeriodElapsedEventArgs args) {}
		}

		/// <summary>
		/// Itemizer menus used when there are no candidates. The referenced names are constants, so
		/// these initializers can use them although they are declared below.
		/// </summary>
		private static readonly string[] copyGroup = { Copy };
		private static readonly string[] editGroup = { Cut, Copy, Paste };
		private static readonly string[] editSelectGroup = { Cut, Copy, Paste, SelectAll };
		private const string Cut = "Cut";
		private const string Copy = "Copy";
		private const string Paste = "Paste";
		private const string SelectAll = "Select All";
		/// <summary>
		/// One keypad shared by all coordinators that have none of their own; GetDefaultKeypad
		/// creates it on first use and again after it has been disposed.
		/// </summary>
		private static NumericKeyPad keypad = null;

		private ITextFieldWithKeypad textField;
		private INumericProxy proxy;
		/// <summary>
		/// currentValue holds the last committed text without its unit and currentValueWithUnit the
		/// same text with the unit appended; both hold the same string when there is no unit or the
		/// text is a script.
		/// </summary>
		private string currentValue;
		private string currentValueWithUnit;

		private INumericTextFieldInterceptor interceptor;
		private INumericValueStepStorage mouseWheelStepStorage;
		private IItemizer itemizer;
		/// <summary>
		/// Stays null until SetKeypad or the first button click assigns one.
		/// </summary>
		private NumericKeyPad myKeypad;

		/// <summary>
		/// Itemizer page, saved when candidates are hidden or the keypad closes, restored when they
		/// are shown again, and reset to 1 when the candidates change.
		/// </summary>
		private int pageOfItemizer;
		/// <summary>
		/// Set only by the string overload of NotifyMessage, so ClearMessage blanks the messenger
		/// just once after such a message.
		/// </summary>
		private bool msgNotified;
		private string message;
		private bool isEditSelectAll;

		/// <summary>
		/// The constructor sets each of these to Fallback, so they can be raised without a null
		/// check.
		/// </summary>
		protected EventHandler onGotFocus, onLostFocus, onValueChanged, onTextChanged, onKeypadOpen, onKeypadClosed;

		#region Beep
		/// <summary>
		/// Win32 Beep, used as the only feedback when a knob or wheel step fails with an
		/// NlsException.
		/// </summary>
		[DllImport("kernel32.dll")]
		static extern bool Beep(uint dwFreq, uint dwDuration);
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public NumericTextFieldCoordinator(ITextFieldWithKeypad textField) : base(textField.Control)
		{
			if (textField == null) {
				throw new ArgumentNullException();
			}

			this.textField = textField;
			this.textField.Enter += new EventHandler(EnableCoordinator);
			this.textField.Leave += new EventHandler(DisableCoordinator);
			this.textField.Applied += new EventHandler(ValidateValue);
			// The cancelable Validating event records errors with SetValidationError and keeps the
			// focus on failure, while Applied reports them to the messenger.
			this.textField.Validating +=new CancelEventHandler(ValidateValue);
			this.textField.MouseWheel += new MouseEventHandler(IncrementAndDecrementValue);
			this.textField.ButtonClick += new EventHandler(textField_ButtonClick);
			this.textField.ItemSelected += new EventHandler(textField_ItemSelected);
			this.textField.TextChanged += new EventHandler(textField_TextChanged);
			this.textField.KeyPress += new KeyPressEventHandler(textField_KeyPress);

			proxy = new NumericProxy();
			currentValue = string.Empty;
			currentValueWithUnit = string.Empty;
			interceptor = new DefaultInterceptor();
			mouseWheelStepStorage = new DefaultMouseWheelStorage();
			// Each step the storage releases is applied through HandleRotateAction, the same path
			// as the rotary knob.
			mouseWheelStepStorage.StoragePeriodElapsed += new NumericValueStepStoragePeriodElapsedEventHandler(mouseWheelStepStorage_StoragePeriodElapsed);
			itemizer = new ItemizerBase();
			myKeypad = null;
			pageOfItemizer = 1;
			msgNotified = false;
			message = string.Empty;
			isEditSelectAll = false;

			onGotFocus = new EventHandler(Fallback);
            onLostFocus = new EventHandler(Fallback);
            onValueChanged = new EventHandler(Fallback);
            onTextChanged = new EventHandler(Fallback);
            onKeypadOpen = new EventHandler(Fallback);
            onKeypadClosed = new EventHandler(Fallback);
		}

		/// <summary>
		/// Occurs when field is focused.
		/// </summary>
		public event EventHandler GotFocus
		{
			add { onGotFocus += value; }
			remove { onGotFocus -= value; }
		}

		/// <summary>
		/// Occurs when focus is moved from field.
		/// </summary>
		public event EventHandler LostFocus
		{
			add { onLostFocus += value; }
			remove { onLostFocus -= value; }
		}

		/// <summary>
		/// Occurs when field is committed.
		/// </summary>
		public event EventHandler ValueChanged
		{
			add { onValueChanged += value; }
			remove { onValueChanged -= value; }
		}

		/// <summary>
		/// Occurs when cotrol text is changed.
		/// </summary>
		public event EventHandler TextChanged
		{
			add { onTextChanged += value; }
			remove { onTextChanged -= value; }
		}

		/// <summary>
		/// Occurs when keypad has been opened.
		/// </summary>
		public event EventHandler KeypadOpen
		{
			add { onKeypadOpen += value; }
			remove { onKeypadOpen -= value; }
		}

		/// <summary>
		/// Occurs when keypad has been closed.
		/// </summary>
		public event EventHandler KeypadClosed
		{
			add { onKeypadClosed += value; }
			remove { onKeypadClosed -= value; }
		}

		#region INumericTextFieldCoordinator impl

		INumericProxy INumericTextFieldCoordinator.Proxy
		{
			get { return proxy; }
			set
			{
				// Removing a new delegate over the same method detaches the earlier subscription,
				// because delegates compare equal by target and method.
				if (proxy != null) {
					proxy.ValueChanged -= new EventHandler(Value_Changed);
					proxy.CandidatesChanged -= new EventHandler(Candidates_Changed);
				}

				// Null installs a fresh NumericProxy with no handlers and leaves the text
				// unchanged. A real proxy is subscribed and its value is shown at once, with its
				// unit.
				if (value == null) {
					proxy = new NumericProxy();
				} else {
					proxy = value;
					proxy.ValueChanged += new EventHandler(Value_Changed);
					proxy.CandidatesChanged += new EventHandler(Candidates_Changed);
					UpdateField(false);
				}
			}
		}

		INumericTextFieldInterceptor INumericTextFieldCoordinator.Interceptor
		{
			get { return interceptor; }
			set { interceptor = (value == null) ? new DefaultInterceptor() : value; }
		}

		INumericValueStepStorage INumericTextFieldCoordinator.MouseWheelStepStorage
		{
			get { return mouseWheelStepStorage; }
			set {
				// The outgoing storage is told to elapse while this coordinator is still
				// subscribed, so any step it releases at that point is still handled here.
				mouseWheelStepStorage.ForceElapsed();
				mouseWheelStepStorage.StoragePeriodElapsed -= new NumericValueStepStoragePeriodElapsedEventHandler(mouseWheelStepStorage_StoragePeriodElapsed);
				mouseWheelStepStorage = (value == null) ? new DefaultMouseWheelStorage() : value;
				mouseWheelStepStorage.SetSynchronizingObject(textField.Control);
				mouseWheelStepStorage.StoragePeriodElapsed += new NumericValueStepStoragePeriodElapsedEventHandler(mouseWheelStepStorage_StoragePeriodElapsed);
			}
		}

		#endregion

		#region ITextFieldCoordinator impl

		IMessenger ITextFieldCoordinator.Messenger
		{
			get { return Messenger; }
			// Null is ignored and the previous messenger stays.
			set { if (value != null) Messenger = value; }
		}

		IItemizer ITextFieldCoordinator.Itemizer
		{
			get { return itemizer; }
			set { if (value != null) itemizer = value; }
		}

		string ITextFieldCoordinator.FieldText
		{
			get { return textField.Text; }
		}

		bool ITextFieldCoordinator.FieldEnabled
		{
			get { return textField.Enabled; }
			set { textField.Enabled = value; }
		}

		bool ITextFieldCoordinator.FieldFocused
		{
			get { return textField.Focused; }
		}

		bool ITextFieldCoordinator.FocusField()
		{
			return textField.Focus();
		}
		#endregion

		/// <summary>
		/// Gets the default keypad
		/// </summary>
		/// <returns>the default keypad</returns>
		public static NumericKeyPad GetDefaultKeypad()
		{
			if (keypad == null || keypad.IsDisposed) {
				keypad = new NumericKeyPad();
			}
			return keypad;
		}

		/// <summary>
		/// Validates field.
		/// </summary>
		public void ValidateField()
		{
			// The interceptor sees the pending text before it is committed. SetValue rethrows its
			// errors, so ClearMessage runs only after a successful commit.
			interceptor.Intercept(currentValue, textField.Text, textField.Focused, currentValue, -1, textField);
			SetValue(textField.Text.Trim(), false);
			ClearMessage();
		}

        /// <summary>
        /// Same as ValidateField, but failures are recorded with SetValidationError instead of
        /// being sent to the messenger.
        /// </summary>
        public void ValidateFieldWithoutReport()
        {
            interceptor.Intercept(currentValue, textField.Text, textField.Focused, currentValue, -1, textField);
            SetValueForValidating(textField.Text.Trim(), false);
            ClearMessage();
        }

		/// <summary>
		/// Assigns the keypad to this coordinator.
		/// </summary>
		/// <param name="keypad">the keypad to assign</param>
		public void SetKeypad(NumericKeyPad keypad)
		{
			// Null is ignored, so a keypad once assigned can't be cleared here.
			if (keypad != null) {
				myKeypad = keypad;
			}
		}

		/// <summary>
		/// Mode of display edit item
		/// </summary>
		public bool IsEditSelectAll
		{
			get { return isEditSelectAll; }
			set { isEditSelectAll = value; }
		}

		protected override Control GetFieldControl()
		{
			return textField.Control;
		}

		#region Rotaryknob handling
		protected override void OnRotaryKnobClicked(object sender, EventArgs e)
		{
			textField.ValidateValue();
		}

		protected override void OnRotaryKnobSteppedRight(object sender, Agilent.BELDEREX.GuiModels.RotaryKnob.StepEventArgs e)
		{
			HandleRotateAction((int)e.Step);
		}

		protected override void OnRotaryKnobSteppedLeft(object sender, Agilent.BELDEREX.GuiModels.RotaryKnob.StepEventArgs e)
		{
			// Left steps are negated, so HandleRotateAction receives one signed count.
			HandleRotateAction(-(int)e.Step);
		}
		#endregion

		/// <summary>
		/// The sign selects Increment or Decrement and the magnitude is passed as uint, e.g. -3
		/// becomes Decrement(3). The result is shown without its unit and cached, and ValueChanged
		/// is raised only after the step succeeds. An NlsException only beeps; any other error goes
		/// to the messenger.
		/// </summary>
		private void IncrementAndDecrement(int step)
		{
			try {
				if (step >= 0) {
					UpdateFieldValue(proxy.Increment((uint)step), true);
				} else {
					UpdateFieldValue(proxy.Decrement((uint)-step), true);
				}
				onValueChanged(this, EventArgs.Empty);
			}
			catch (NlsException) {
				NumericTextFieldCoordinator.Beep(300, 100);
			}
			catch (Exception e) {
				NotifyMessage(e);
			}
		}

		/// <summary>
		/// The proxy value is read before the text changes, so the interceptor gets the old text,
		/// the new text and the current number; it gets NaN when the proxy can't give one.
		/// </summary>
		private void SetText(string text)
		{
			double currentDoubleValue;

			try {
				currentDoubleValue = proxy.GetValue().Value;
			}
			catch {
				currentDoubleValue = Double.NaN;
			}

			string sourceText = textField.Text;
			textField.Text = text;
			interceptor.Intercept(sourceText,
								  text,
								  textField.Focused,
								  currentValue,
								  currentDoubleValue,
								  textField);
		}

		/// <summary>
		/// True when the text is the cached value, with or without its unit.
		/// </summary>
		private bool IsCurrentValue(string text)
		{
			return text == currentValue || text == currentValueWithUnit;
		}

		private void SetValue(string text, bool nonUnit)
		{
			// Text equal to the cached value (with or without its unit) skips the proxy and only
			// restores the display with its unit.
			if (!IsCurrentValue(text)) {
				try {
					SetValueInternal(text, nonUnit);
				} catch (NlsException e) {
					NotifyMessage(e);
					throw e;
				} catch (Exception e) {
					NotifyMessage(e);
					throw e;
				}
			} else {
				// The text is not committed again; the field only shows the cached value with its
				// unit.
				SetText(currentValueWithUnit);
			}
		}

        private void SetValueForValidating(string text, bool nonUnit)
        {
            if (!IsCurrentValue(text))
            {
                try
                {
                    SetValueInternal(text, nonUnit);
                }
                catch (NlsException e)
                {
                    SetValidationError(e);
                    throw e;
                }
                catch (Exception e)
                {
                    SetValidationError(e);
                    throw e;
                }
            } else
            {
                SetText(currentValueWithUnit);
            }
        }

		/// <summary>
		/// The unit is stripped before parsing. A FormatException means the text is not a number
		/// and is sent to the proxy as a script instead. ValueChanged is raised after either path
		/// succeeds, and any other exception skips it.
		/// </summary>
		private void SetValueInternal(string text, bool nonUnit)
		{
			string stripped = RemovePhysicalUnit(text);

			try {
				double d = UnitPrefixConverter.ConvertToDouble(stripped);
				proxy.SetValue(new FullScaleQualifiedDouble(d));
				GetValue(nonUnit);
			} catch (FormatException) {
				SetScript(stripped, nonUnit);
			}

			onValueChanged(this, EventArgs.Empty);
		}

		private void SetScript(string text, bool nonUnit)
		{
			proxy.SetScript(text);
			GetScript(nonUnit);
		}

		/// <summary>
		/// Errors are reported but not rethrown, since this runs from the Proxy setter.
		/// </summary>
		private void UpdateField(bool nonUnit)
		{
			try {
				GetScript(nonUnit);
			} catch (NlsException e) {
				NotifyMessage(e);
			} catch (Exception e) {
				NotifyMessage(e);
			}
		}

		/// <summary>
		/// A null script means the proxy holds a plain value, which is shown instead. Otherwise the
		/// script text becomes both cached values as it is, with no unit appended.
		/// </summary>
		private void GetScript(bool nonUnit)
		{
			string text = proxy.GetScript();

			if (text == null) {
				GetValue(nonUnit);
			} else {
				SetText(currentValue = currentValueWithUnit = text);
				textField.Highlight();
			}
		}

		private void GetValue(bool nonUnit)
		{
			UpdateFieldValue(proxy.GetValue(), nonUnit);
		}

		private IQualifiedDouble[] GetCandidates()
		{
			return proxy.GetCandidates();
		}

		private string GetUnit()
		{
			return proxy.GetUnit();
		}

		/// <summary>
		/// Parsing qd.ToString with the invariant culture only tests it: numeric or too large for a
		/// double, it is formatted with prefix and unit and cached; on FormatException the raw
		/// string is shown and cached. Highlight sits in finally, so the text is selected even when
		/// formatting throws.
		/// </summary>
		private void UpdateFieldValue(IQualifiedDouble qd, bool nonUnit)
		{
			try {
				try {
					Double.Parse(qd.ToString(), CultureInfo.InvariantCulture);
					SetText(ConvertToString(qd, nonUnit, true));
				}
				catch (OverflowException) {
					SetText(ConvertToString(qd, nonUnit, true));
				}
				catch (FormatException) {
					SetText(currentValue = currentValueWithUnit = qd.ToString());
				}
			} finally {
				textField.Highlight();
			}
		}

		/// <summary>
		/// Removes the unit only when it ends the trimmed text, e.g. unit "V": "12 V" gives "12".
		/// Unlike RemovePhysicalUnit, it does not check that the rest is a number.
		/// </summary>
		private string RemovePhysicalUnitString(string text)
		{
			string unitedString = text.Trim();
			string unit = GetUnit();
			int lastIndexOfUnit = unitedString.LastIndexOf(unit);

			if ((lastIndexOfUnit != -1) && lastIndexOfUnit == unitedString.Length - unit.Length) {
				unitedString = unitedString.Substring(0, lastIndexOfUnit);
				unitedString = unitedString.Trim();
			}
			return unitedString;
		}

		/// <summary>
		/// Strips a trailing unit only when the rest is numeric. Example with unit "V": "5 V"
		/// leaves "5", which parses, so "5" is returned; "AV" leaves "A", which fails, so "AV" is
		/// kept. If SearchUnitPrefix reports a prefix, its last character is dropped only for the
		/// parse test; the returned text keeps it.
		/// </summary>
		private string RemovePhysicalUnit(string text)
		{
			string unitedString = text.Trim();
			string unit = GetUnit();

			// Empty text or an empty unit is returned trimmed and unchanged.
			if ((unitedString.Length > 0) && (unit.Length > 0)) {
				int lastIndexOfUnit = unitedString.LastIndexOf(unit);

				if ((lastIndexOfUnit != -1) && lastIndexOfUnit == unitedString.Length - unit.Length) {
					string tmpString = unitedString.Substring(0, lastIndexOfUnit);
					string retString = tmpString = tmpString.Trim();

					if (UnitPrefix.None != UnitPrefixConverter.SearchUnitPrefix(tmpString)) {
						tmpString = tmpString.Substring(0, tmpString.Length - 1);
					}

					try {
						Double.Parse(tmpString, CultureInfo.InvariantCulture);
						return retString;
					}
					catch (OverflowException) {
						return retString;
					}
					catch (FormatException) {
						return unitedString;
					}
				}
			}

			return unitedString;
		}

		/// <summary>
		/// With a unit set, the unit is appended straight to the converted literal. When saved is
		/// set, both cached values are updated. When nonUnit is set, the trimmed literal is
		/// returned. FormatCandidates passes saved as false, so listing candidates never touches
		/// the cache.
		/// </summary>
		private string ConvertToString(IQualifiedDouble qd, bool nonUnit, bool saved)
		{
			string unit = GetUnit();
			string retString;

			if (unit != PhysicalUnit.None.ToString()) {
				string literal = UnitPrefixConverter.ConvertToString(qd);
				string unitedLiteral = literal + unit;
				if (saved) {
					currentValue = literal.Trim();
					currentValueWithUnit = unitedLiteral;
				}

				if (nonUnit) {
					return literal.Trim();
				}

				return unitedLiteral;
			}

			retString = qd.ToString();
			if (saved) {
				currentValue = currentValueWithUnit = retString;
			}

			return retString;
		}

		private void ShowMessage()
		{
			NotifyMessage(message);
		}

		private void NotifyMessage(NlsException e)
		{
			Messenger.Notify(e);
		}

		private void NotifyMessage(Exception e)
		{
			Messenger.Notify(e);
		}

		/// <summary>
		/// Only string messages are remembered and flagged; exceptions are passed on without
		/// setting msgNotified.
		/// </summary>
		private void NotifyMessage(string message)
		{
			this.message = message;
			Messenger.Notify(message);
			msgNotified = true;
		}

		private void ClearMessage()
		{
			if (msgNotified) {
				Messenger.Notify(string.Empty);
				msgNotified = false;
			}
		}

		private void ShowCandidates()
		{
			try {
				string [] candidates = FormatCandidates(GetCandidates());

				itemizer.CurrentPage = pageOfItemizer;
				// A read-only field gets the copy menu even when candidates exist. Otherwise the
				// candidates are shown, and the edit menu only when there are none. The field
				// receives the candidates in every case.
				itemizer.Items = (textField.ReadOnly) ? copyGroup : 
								 (candidates.Length > 0) ? candidates : 
								 (isEditSelectAll) ? editSelectGroup : editGroup;
				textField.SetCandidates(candidates);
			} catch (NlsException e) {
				NotifyMessage(e);
			} catch (Exception e) {
				NotifyMessage(e);
			}
		}

		private void HideCandidates()
		{
			// The page is read before Items is cleared, so the next ShowCandidates returns to it.
			pageOfItemizer = itemizer.CurrentPage;
			itemizer.Items = null;
		}

		/// <summary>
		/// Uses the same numeric test as UpdateFieldValue, but any failure, overflow included,
		/// falls back to the raw string, and nothing is cached.
		/// </summary>
		private string [] FormatCandidates(IQualifiedDouble [] items)
		{
			string [] formattedItems = new string[items.Length];

			for (int i = 0; i < items.Length; i++) {
				IQualifiedDouble item = items[i];

				try {
					Double.Parse(item.ToString(), CultureInfo.InvariantCulture);
					formattedItems[i] = ConvertToString(item, false, false);
				} catch (Exception) {
					formattedItems[i] = item.ToString();
				}
			}

			return formattedItems;
		}

		private void Activate()
		{
			AttachRotaryKnob();
			itemizer.ItemSelected += new EventHandler(Itemizer_ItemSelected);
			// Candidates are shown before the unit is stripped. Editable fields are edited without
			// their unit, while read-only fields keep it.
			ShowCandidates();
			if (!textField.ReadOnly) {
				SetText(RemovePhysicalUnit(textField.Text));
			}
		}

		private void InActivate()
		{
			DetachRotaryKnob();
			itemizer.ItemSelected -= new EventHandler(Itemizer_ItemSelected);
			HideCandidates();
			ClearMessage();
			if (myKeypad != null) {
				myKeypad.Hide();
			}
		}

		private void HandleRotateAction(int step)
		{
			// Numeric text that differs from the cache is committed first, so the step applies to
			// what the user typed, e.g. cache "5" and text "7" sets 7, then steps. For script
			// text, a script that the proxy reads back as null is stepped as a value; otherwise,
			// or on any failure, the cursor moves by the step.
			string text = RemovePhysicalUnit(textField.Text);
			try {
				double d = UnitPrefixConverter.ConvertToDouble(text);
				if (currentValue != text) {
					proxy.SetValue(new FullScaleQualifiedDouble(d));
				}
				IncrementAndDecrement(step);
			} catch (FormatException) {
				try {
					proxy.SetScript(text);
					if (proxy.GetScript() == null) {
						IncrementAndDecrement(step);
					} else {
						textField.MoveCursol(step);
					}
				} catch {
					textField.MoveCursol(step);
				}
			} catch (NlsException e) {
				NotifyMessage(e);
			} catch (Exception e) {
				NotifyMessage(e);
			}
		}

		private void EnableCoordinator(object sender, EventArgs e)
		{
			Activate();
			onGotFocus(this, e);
		}

		private void DisableCoordinator(object sender, EventArgs e)
		{
			InActivate();
			onLostFocus(this, e);
		}

		private void ValidateValue(object sender, EventArgs args)
		{
			try {
                ValidateField();
				// Redisplays the proxy value without its unit after the commit. Errors are
				// swallowed, since ValidateField has already reported them.
				UpdateFieldValue(proxy.GetValue(), true);
			} catch {
			}
		}

        private void ValidateValue(object sender, CancelEventArgs e)
        {
            try
            {
                ValidateFieldWithoutReport();
            }
            catch (Exception)
            {
                // Cancelling keeps the focus in the field, and highlighting selects the rejected
                // text.
                e.Cancel = true;
                textField.Highlight();
            }
        }

		private void IncrementAndDecrementValue(object sender, MouseEventArgs mea)
		{
			// Only the direction counts: each wheel event is one step whatever its Delta, e.g. 240
			// or 120 both give +1.
			mouseWheelStepStorage.Store(mea.Delta >= 0 ? +1 : -1);
		}

		private void mouseWheelStepStorage_StoragePeriodElapsed(object sender, NumericValueStepStoragePeriodElapsedEventArgs args)
		{
			HandleRotateAction(args.Step);
		}

		private void textField_ButtonClick(object sender, EventArgs e)
		{
			textField.Focus();

			// If the field can't take focus, no keypad opens.
			if (textField.Focused) {
				if (myKeypad == null) {
					myKeypad = GetDefaultKeypad();
				}

				myKeypad.ParentField = textField;

				try {
					IQualifiedDouble [] candidates = GetCandidates();
					myKeypad.Itemizer.CurrentPage = pageOfItemizer;
					myKeypad.Itemizer.Items = FormatCandidates(candidates);
				} catch (NlsException e2) {
					NotifyMessage(e2);
				} catch (Exception e2) {
					NotifyMessage(e2);
				}

				onKeypadOpen(this, EventArgs.Empty);
				// ShowDialog blocks until the keypad closes. The page is then saved and the items
				// cleared, so a shared keypad doesn't keep this field's candidates.
				myKeypad.ShowDialog(textField.ParentForm);
				pageOfItemizer = myKeypad.Itemizer.CurrentPage;
				myKeypad.Itemizer.Items = null;
				onKeypadClosed(this, EventArgs.Empty);

				textField.Focus();

				// The field is refocused before validating, so a commit from the keypad behaves
				// like one typed into the field. Errors are ignored here.
				if (myKeypad.EnterPressed) {
					try {
						textField.ValidateValue();
					} catch {
					}
				}
			}
		}

		private void textField_ItemSelected(object sender, EventArgs e)
		{
			try {
				// SetValue raises ValueChanged itself when it commits a new value; the pick of the
				// value already shown is announced here.
				bool shown = IsCurrentValue(textField.Text);
				SetValue(textField.Text, true);
				if (shown) {
					onValueChanged(this, EventArgs.Empty);
				}
				ClearMessage();
			} catch {
			}
		}

		private void textField_TextChanged(object sender, EventArgs e)
		{
			onTextChanged(this, e);
		}

		private void textField_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape discards the typing and restores the last committed value without its
			// unit.
			if (e.KeyChar == (char)Keys.Escape)
			{
				SetText(currentValue);
				textField.Highlight();
				e.Handled = true;
			}
		}

		private void Value_Changed(object sender, EventArgs e)
		{
			// The unit is left out only while the field is focused and editable, matching how
			// Activate shows the text.
			GetScript(textField.Focused && !textField.ReadOnly);
		}

		private void Candidates_Changed(object sender, EventArgs e)
		{
			// A new candidate list always starts on its first page.
			pageOfItemizer = 1;
			if (textField.Focused) {
				ShowCandidates();
			}
		}

		private void Itemizer_ItemSelected(object sender, EventArgs e)
		{
			if ((itemizer.SelectedItems != null) && (itemizer.SelectedItems.Length > 0)) {
				string select = itemizer.SelectedItems[0].ToString();
				// The selection is compared with freshly formatted candidates; text that is not a
				// candidate is read as a menu command by its label, and unknown labels are
				// ignored.
				string[] candidates = FormatCandidates(GetCandidates());

				if (Array.IndexOf(candidates, select) < 0) {
					switch (select) {
					case Cut :
						textField.Cut();
						break;
					case Copy :
						textField.Copy();
						break;
					case Paste :
						textField.Paste();
						break;
					case SelectAll :
						textField.Highlight();
						break;
					default :
						break;
					}
				} else {
					try {
						// The candidate text already carries its unit. SetValue strips the unit,
						// commits the value and raises ValueChanged; the pick of the value already
						// shown is announced here.
						SetText(itemizer.SelectedItems[0].ToString());
						bool shown = IsCurrentValue(textField.Text);
						SetValue(textField.Text, true);
						if (shown) {
							onValueChanged(this, EventArgs.Empty);
						}
						ClearMessage();
					} catch {
					}
				}
			}
		}

		/// <summary>
		/// Empty handler that every event field starts with.
		/// </summary>
		protected static void Fallback(object sender, EventArgs args){}
	}
}
