/*
 * Shows a list of items as a vertical column of seven soft-key labels and pages through the list
 * when it holds more than seven entries. Setting Items splits the list into pages of six items
 * with a MORE marker in the bottom slot. A list of up to seven items fits on one page with no
 * marker. After the split the page number is brought back into range and the panel is redrawn.
 * Presses come from keyControl's Button3–Button9 events or from clicks on the labels, and each
 * maps to a slot index, top slot 0 to bottom slot 6. A bottom-slot press turns the page when it
 * holds the marker; any other press stores that slot's item in SelectedItems and calls
 * OnItemSelected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using KeyControl;

namespace Agilent.BELDEREX.GuiModels {
	/// <summary>
	/// SoftKeyPanel の概要の説明です。
	/// </summary>
	public class SoftKeyPanel : ItemizerBase {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel basePanel;
		private System.Windows.Forms.Panel panel1st;
		private System.Windows.Forms.Panel panel2nd;
		private System.Windows.Forms.Panel panel3rd;
		private System.Windows.Forms.Panel panel4th;
		private System.Windows.Forms.Panel panel5th;
		private System.Windows.Forms.Panel panel6th;
		private System.Windows.Forms.Panel panel7th;
		private System.Windows.Forms.Label label1st;
		private System.Windows.Forms.Label label2nd;
		private System.Windows.Forms.Label label3rd;
		private System.Windows.Forms.Label label4th;
		private System.Windows.Forms.Label label5th;
		private System.Windows.Forms.Label label6th;
		private System.Windows.Forms.Label label7th;
		/// <summary>
		/// Created in the constructor, not held in components, so Dispose releases it separately.
		/// </summary>
		private KeyControlFiltered keyControl;

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				// Needed because keyControl was never added to the components container.
				keyControl.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1st = new System.Windows.Forms.Label();
			this.label2nd = new System.Windows.Forms.Label();
			this.label3rd = new System.Windows.Forms.Label();
			this.label4th = new System.Windows.Forms.Label();
			this.label5th = new System.Windows.Forms.Label();
			this.label6th = new System.Windows.Forms.Label();
			this.label7th = new System.Windows.Forms.Label();
			this.basePanel = new System.Windows.Forms.Panel();
			this.panel7th = new System.Windows.Forms.Panel();
			this.panel6th = new System.Windows.Forms.Panel();
			this.panel5th = new System.Windows.Forms.Panel();
			this.panel4th = new System.Windows.Forms.Panel();
			this.panel3rd = new System.Windows.Forms.Panel();
			this.panel2nd = new System.Windows.Forms.Panel();
			this.panel1st = new System.Windows.Forms.Panel();
			this.basePanel.SuspendLayout();
			this.panel7th.SuspendLayout();
			this.panel6th.SuspendLayout();
			this.panel5th.SuspendLayout();
			this.panel4th.SuspendLayout();
			this.panel3rd.SuspendLayout();
			this.panel2nd.SuspendLayout();
			this.panel1st.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1st
			// 
			this.label1st.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1st.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1st.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1st.Location = new System.Drawing.Point(3, 7);
			this.label1st.Name = "label1st";
			this.label1st.Size = new System.Drawing.Size(58, 61);
			this.label1st.TabIndex = 0;
			this.label1st.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1st.Click += new System.EventHandler(this.keyControl_Button9Pressed);
			// 
			// label2nd
			// 
			this.label2nd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2nd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2nd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label2nd.Location = new System.Drawing.Point(3, 7);
			this.label2nd.Name = "label2nd";
			this.label2nd.Size = new System.Drawing.Size(58, 61);
			this.label2nd.TabIndex = 1;
			this.label2nd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2nd.Click += new System.EventHandler(this.keyControl_Button8Pressed);
			// 
			// label3rd
			// 
			this.label3rd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3rd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3rd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label3rd.Location = new System.Drawing.Point(3, 7);
			this.label3rd.Name = "label3rd";
			this.label3rd.Size = new System.Drawing.Size(58, 61);
			this.label3rd.TabIndex = 2;
			this.label3rd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label3rd.Click += new System.EventHandler(this.keyControl_Button7Pressed);
			// 
			// label4th
			// 
			this.label4th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4th.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4th.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label4th.Location = new System.Drawing.Point(3, 7);
			this.label4th.Name = "label4th";
			this.label4th.Size = new System.Drawing.Size(58, 61);
			this.label4th.TabIndex = 3;
			this.label4th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label4th.Click += new System.EventHandler(this.keyControl_Button6Pressed);
			// 
			// label5th
			// 
			this.label5th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5th.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label5th.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label5th.Location = new System.Drawing.Point(3, 7);
			this.label5th.Name = "label5th";
			this.label5th.Size = new System.Drawing.Size(58, 61);
			this.label5th.TabIndex = 4;
			this.label5th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label5th.Click += new System.EventHandler(this.keyControl_Button5Pressed);
			// 
			// label6th
			// 
			this.label6th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6th.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label6th.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label6th.Location = new System.Drawing.Point(3, 7);
			this.label6th.Name = "label6th";
			this.label6th.Size = new System.Drawing.Size(58, 61);
			this.label6th.TabIndex = 5;
			this.label6th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label6th.Click += new System.EventHandler(this.keyControl_Button4Pressed);
			// 
			// label7th
			// 
			this.label7th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7th.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label7th.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label7th.Location = new System.Drawing.Point(3, 7);
			this.label7th.Name = "label7th";
			this.label7th.Size = new System.Drawing.Size(58, 61);
			this.label7th.TabIndex = 6;
			this.label7th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label7th.Click += new System.EventHandler(this.keyControl_Button3Pressed);
			// 
			// basePanel
			// 
			this.basePanel.Controls.Add(this.panel7th);
			this.basePanel.Controls.Add(this.panel6th);
			this.basePanel.Controls.Add(this.panel5th);
			this.basePanel.Controls.Add(this.panel4th);
			this.basePanel.Controls.Add(this.panel3rd);
			this.basePanel.Controls.Add(this.panel2nd);
			this.basePanel.Controls.Add(this.panel1st);
			this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.basePanel.Location = new System.Drawing.Point(0, 0);
			this.basePanel.Name = "basePanel";
			this.basePanel.Size = new System.Drawing.Size(64, 525);
			this.basePanel.TabIndex = 7;
			this.basePanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.basePanel_Layout);
			// 
			// panel7th
			// 
			this.panel7th.Controls.Add(this.label7th);
			this.panel7th.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7th.Location = new System.Drawing.Point(0, 450);
			this.panel7th.Name = "panel7th";
			this.panel7th.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel7th.Size = new System.Drawing.Size(64, 75);
			this.panel7th.TabIndex = 6;
			// 
			// panel6th
			// 
			this.panel6th.Controls.Add(this.label6th);
			this.panel6th.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6th.Location = new System.Drawing.Point(0, 375);
			this.panel6th.Name = "panel6th";
			this.panel6th.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel6th.Size = new System.Drawing.Size(64, 75);
			this.panel6th.TabIndex = 5;
			// 
			// panel5th
			// 
			this.panel5th.Controls.Add(this.label5th);
			this.panel5th.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5th.Location = new System.Drawing.Point(0, 300);
			this.panel5th.Name = "panel5th";
			this.panel5th.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel5th.Size = new System.Drawing.Size(64, 75);
			this.panel5th.TabIndex = 4;
			// 
			// panel4th
			// 
			this.panel4th.Controls.Add(this.label4th);
			this.panel4th.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4th.Location = new System.Drawing.Point(0, 225);
			this.panel4th.Name = "panel4th";
			this.panel4th.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel4th.Size = new System.Drawing.Size(64, 75);
			this.panel4th.TabIndex = 3;
			// 
			// panel3rd
			// 
			this.panel3rd.Controls.Add(this.label3rd);
			this.panel3rd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3rd.Location = new System.Drawing.Point(0, 150);
			this.panel3rd.Name = "panel3rd";
			this.panel3rd.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel3rd.Size = new System.Drawing.Size(64, 75);
			this.panel3rd.TabIndex = 2;
			// 
			// panel2nd
			// 
			this.panel2nd.Controls.Add(this.label2nd);
			this.panel2nd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2nd.Location = new System.Drawing.Point(0, 75);
			this.panel2nd.Name = "panel2nd";
			this.panel2nd.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel2nd.Size = new System.Drawing.Size(64, 75);
			this.panel2nd.TabIndex = 1;
			// 
			// panel1st
			// 
			this.panel1st.Controls.Add(this.label1st);
			this.panel1st.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1st.Location = new System.Drawing.Point(0, 0);
			this.panel1st.Name = "panel1st";
			this.panel1st.Padding = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.panel1st.Size = new System.Drawing.Size(64, 75);
			this.panel1st.TabIndex = 0;
			// 
			// SoftKeyPanel
			// 
			this.Controls.Add(this.basePanel);
			this.Items = new object[0];
			this.Name = "SoftKeyPanel";
			this.Size = new System.Drawing.Size(64, 525);
			this.basePanel.ResumeLayout(false);
			this.panel7th.ResumeLayout(false);
			this.panel6th.ResumeLayout(false);
			this.panel5th.ResumeLayout(false);
			this.panel4th.ResumeLayout(false);
			this.panel3rd.ResumeLayout(false);
			this.panel2nd.ResumeLayout(false);
			this.panel1st.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters: InitializeComponent already assigns Items while labels, panels and
		/// PageEnd are still null, which is why the display and font helpers check labels for null.
		/// </summary>
		public SoftKeyPanel() {
			// このメソッド、フォーム デザイナのサポートに必要です。
			// コード エディタを使用してこのメソッドを変更しないでください。
			InitializeComponent();
			// Built after InitializeComponent because the marker refers back to this panel's page
			// counters.
			this.PageEnd = new PageEndMark(this);
			// Each button event is bound to the same handler that the matching label's Click uses,
			// so a key press and a label click behave the same.
			this.keyControl = new KeyControlFiltered(this, 0x1U);
			this.keyControl.OnButton3Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button3Pressed);
			this.keyControl.OnButton4Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button4Pressed);
			this.keyControl.OnButton5Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button5Pressed);
			this.keyControl.OnButton6Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button6Pressed);
			this.keyControl.OnButton7Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button7Pressed);
			this.keyControl.OnButton8Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button8Pressed);
			this.keyControl.OnButton9Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button9Pressed);

			// Index in this array is the slot index used by arrangedItems, DisplayItems and the
			// button handlers, top label first.
			this.labels = new Label [] { 
												 this.label1st,
												 this.label2nd,
												 this.label3rd,
												 this.label4th,
												 this.label5th,
												 this.label6th,
												 this.label7th
											 };
			this.panels = new Panel [] {
												 this.panel1st,
												 this.panel2nd,
												 this.panel3rd,
												 this.panel4th,
												 this.panel5th,
												 this.panel6th,
												 this.panel7th
											 };
			// Pages are counted from 1; AdjustCurrentPageNumber and the array lookups subtract
			// one.
			currentPageNumber = 1;
			// Assigned again now that labels exist, so DisplayItems actually clears the seven
			// labels.
			this.Items = new object[0];
      }

		/// <summary>
		/// A single shared instance marks the paging slot; HandleButton3PressedEvent finds it by
		/// reference comparison, so no item can be mistaken for it.
		/// </summary>
		private class PageEndMark {
			private readonly SoftKeyPanel owner;
			public PageEndMark(SoftKeyPanel owner) { this.owner = owner; }
			public override string ToString() {
				// Shows the page counter of the panel that owns this marker.
				return "MORE\n" + owner.currentPageNumber + " / " + owner.numberOfPages;
			}
		}

		/// <summary>
		/// Total slots per page; when paging, one slot goes to the marker, so each page carries
		/// NumberOfLabels - 1 = 6 items.
		/// </summary>
		private static readonly int NumberOfLabels = 7;
		private readonly PageEndMark PageEnd;
		/// <summary>
		/// Only recomputed by ArrangeItems for a non-empty list; it stays 0 until the first
		/// non-empty list arrives.
		/// </summary>
		private int numberOfPages;
		private int currentPageNumber;

		/// <summary>
		/// Either a one-element array holding the last pressed slot's item or null when that slot
		/// was empty.
		/// </summary>
		private object [] selectedItems;
		private object [] items;
		/// <summary>
		/// Indexed [page - 1, slot]; unused slots hold string.Empty so ToString never meets a null.
		/// </summary>
		private object [,] arrangedItems;
		private Label [] labels;
		private Panel [] panels;

		/// <summary>
		/// Off the control's creating thread, Invoke runs the getter on that thread and blocks the
		/// caller until it returns; the other properties follow the same pattern.
		/// </summary>
		public override object [] SelectedItems {
			get {
				if (this.InvokeRequired) {
					return (object[])this.Invoke(new GetItemsDelegate(this.GetSelectedItems));
				} else {
					return this.GetSelectedItems();
				}
			}
		}
	
		public override object [] Items {
			get {
				if (this.InvokeRequired) {
					return (object [])this.Invoke(new GetItemsDelegate(this.GetItems));
				} else {
					return this.GetItems();
				}
			}
			// Writing Items re-pages, clamps the current page and redraws in one UI-thread call.
			set {
				if (this.InvokeRequired) {
					this.Invoke(new SetItemsDelegate(this.SetItems), new object [] {value});
				} else {
					this.SetItems(value);
				}
			}
		}

		public override int CurrentPage {
			get {
				if (this.InvokeRequired) {
					return (int)this.Invoke(new GetCurrentPageDelegate(this.GetCurrentPage));
				} else {
					return this.GetCurrentPage();
				}
			}
			// An out-of-range page such as 0 or numberOfPages + 1 is reset to page 1 rather than
			// clamped to the nearest end.
			set {
				if (this.InvokeRequired){
					this.Invoke(new SetCurrentPageDelegate(this.SetCurrentPage), new object[] {value});
				} else {
					this.SetCurrentPage(value);
				}
			}
		}

		/// <summary>
		/// ラベルのフォントを変更する
		/// </summary>
		/// <param name="font">変更後のフォント</param>
		public void SetTextFont( System.Drawing.Font font) {
			// Skipped while labels is still null during InitializeComponent.
			if (this.labels != null) {
				for (int i = 0; i < this.labels.Length; i++) {
					this.labels[i].Font = font;
				}
			}
		}

		/// <summary>
		/// Numeric KeyPanelのサイズを変更する
		/// </summary>
		public void SetNumericKeyPadSize() {
			if (this.panels != null) {
				for (int i = 0; i < this.panels.Length; i++) {
					// Example: a 75-pixel panel with top padding 7 becomes 68 pixels, and the new
					// padding below removes the top gap.
					this.panels[i].Height = this.panels[i].Height -
						this.panels[i].Padding.Top;
					// The next basePanel layout pass runs LayoutPanels, which sets every panel
					// back to an equal share of the height, so only this padding change lasts past
					// it.
					this.panels[i].Padding = new Padding(3, 0, 3, 7);
				}
			}
		}

		/// <summary>
		/// Button3～Button9のKeyControlイベントを登録する
		/// </summary>
		public void SetkeyControlEvent() {
			// keyControlのイベントに各ボタンのイベントを設定する。
			this.keyControl.OnButton3Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button3Pressed);
			// The constructor already subscribes these handlers; each further call adds another
			// subscription, so a press would be handled once per subscription unless
			// RemovekeyControlEvent is called first.
			this.keyControl.OnButton4Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button4Pressed);
			this.keyControl.OnButton5Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button5Pressed);
			this.keyControl.OnButton6Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button6Pressed);
			this.keyControl.OnButton7Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button7Pressed);
			this.keyControl.OnButton8Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button8Pressed);
			this.keyControl.OnButton9Pressed += new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button9Pressed);
		}

		/// <summary>
		/// Button3～Button9のKeyControlイベントを登録解除する
		/// </summary>
		public void RemovekeyControlEvent() {
			// keyControlのイベントから各ボタンのイベントを削除する。
			this.keyControl.OnButton3Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button3Pressed);
			// A fresh delegate matches the subscribed one by target and method, so each line
			// removes one earlier subscription.
			this.keyControl.OnButton4Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button4Pressed);
			this.keyControl.OnButton5Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button5Pressed);
			this.keyControl.OnButton6Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button6Pressed);
			this.keyControl.OnButton7Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button7Pressed);
			this.keyControl.OnButton8Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button8Pressed);
			this.keyControl.OnButton9Pressed -= new KeyControlFiltered.ButtonEventHandler(this.keyControl_Button9Pressed);
		}

		#region Private Methods and Delegate Declarations

		private object [] GetSelectedItems() {
			return this.selectedItems;
		}

		private object [] GetItems() {
			return this.items;
		}
	
		private void SetItems(object [] items) {
			this.items = items;
			// ArrangeItems must run before AdjustCurrentPageNumber, since the range check uses the
			// page count it computes.
			this.ArrangeItems();
			this.AdjustCurrentPageNumber();
			this.Display();
		}

		private delegate object [] GetItemsDelegate();
		private delegate void SetItemsDelegate(object[] items);

		/// <summary>
		/// Returns the index number of the current page.
		/// Also see CurrentPage property.
		/// </summary>
		private int GetCurrentPage() {
			return currentPageNumber;
		}
	
		/// <summary>
		/// Sets the index number of the current page. Also modifies the soft key 
		/// panel display.
		/// Also see CurrentPage property.
		/// 
		/// </summary>
		/// <param name="number">The new index number of the current page.</param>
		private void SetCurrentPage(int number) {
			currentPageNumber = number;
			this.AdjustCurrentPageNumber();
			this.Display();
		}
	
		private delegate int GetCurrentPageDelegate();
		private delegate void SetCurrentPageDelegate(int number);
		private delegate void HandleButton3PressedEventDelegate(System.EventArgs e);
		private delegate void HandleButtonPressedEventDelegate(int index);

		/// <summary>
		/// Also runs when the list is empty; numberOfPages then keeps its earlier value, and with
		/// the initial 0 any page resets to 1.
		/// </summary>
		protected void AdjustCurrentPageNumber() {
			if (currentPageNumber > numberOfPages) {
				currentPageNumber = 1;
			} else if (currentPageNumber < 1) {
				currentPageNumber = 1;
			}
		}

		/// <summary>
		/// Suspending every panel first lets all seven size changes apply with one layout pass
		/// afterwards instead of one per panel.
		/// </summary>
		private void LayoutPanels() {
			foreach( Panel panel in panels ) {
				panel.SuspendLayout();
			}

			// Integer division: a 525-pixel base panel gives seven 75-pixel panels, while 530
			// pixels still gives 75 each and leaves 5 pixels unused at the bottom.
			Size panelSize = new Size(
				this.basePanel.Width, 
				this.basePanel.Height / NumberOfLabels );
			foreach( Panel panel in panels ) {
				panel.Size = panelSize;
			}

			foreach( Panel panel in panels ) {
				panel.ResumeLayout(false);
			}
		}
		
		/// <summary>
		/// Bottom slot (index 6); unlike Button4–Button9 it may turn the page instead of selecting.
		/// </summary>
		private void keyControl_Button3Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButton3PressedEventDelegate(
						this.HandleButton3PressedEvent), 
					new object[] { e });
			} else {
				this.HandleButton3PressedEvent(e);
			}
		}

		private void HandleButton3PressedEvent(
			System.EventArgs e) {

			// Items are checked first so the stale or missing arrangedItems is never read for an
			// empty list.
			if (this.items != null 
				&& this.items.Length != 0
				&& this.arrangedItems[currentPageNumber - 1, 6]
					== PageEnd ) {
				// The last page also ends in the marker, so with 3 pages pressing it on page 3
				// returns to page 1.
				currentPageNumber =
					currentPageNumber >= numberOfPages ?
						1 : currentPageNumber + 1;
				this.Display();
			} else {
				// Reached on a single page of up to seven items, where slot 6 holds the seventh
				// item or string.Empty.
				this.FireItemSelectedEvent(6, e);
			}
		}

		/// <summary>
		/// Button4–Button9 map in reverse to slots 5 down to 0, so Button9 selects the top label
		/// and Button4 the sixth.
		/// </summary>
		private void keyControl_Button4Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButtonPressedEventDelegate(
						this.HandleButtonPressedEvent), 
					new object[] { 5 });
			} else {
				this.HandleButtonPressedEvent(5);
			}
		}
		
		private void keyControl_Button5Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButtonPressedEventDelegate(
						this.HandleButtonPressedEvent), 
					new object[] { 4 });
			} else {
				this.HandleButtonPressedEvent(4);
			}
		}
		
		private void keyControl_Button6Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButtonPressedEventDelegate(
						this.HandleButtonPressedEvent), 
					new object[] { 3 });
			} else {
				this.HandleButtonPressedEvent(3);
			}
		}
		
		private void keyControl_Button7Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButtonPressedEventDelegate(
						this.HandleButtonPressedEvent), 
					new object[] { 2 });
			} else {
				this.HandleButtonPressedEvent(2);
			}
		}
		
		private void keyControl_Button8Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButtonPressedEventDelegate(
						this.HandleButtonPressedEvent), 
					new object[] { 1 });
			} else {
				this.HandleButtonPressedEvent(1);
			}
		}
		
		private void keyControl_Button9Pressed(
			object sender, 
			System.EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke(
					new HandleButtonPressedEventDelegate(
						this.HandleButtonPressedEvent), 
					new object[] { 0 });
			} else {
				this.HandleButtonPressedEvent(0);
			}
		}
		
		private void HandleButtonPressedEvent(int index) {
			this.FireItemSelectedEvent(index, EventArgs.Empty);
		}

		private void FireItemSelectedEvent(
			int index, 
			System.EventArgs e) {
			// The left side is the number of items from this page's first slot to the end of the
			// list. Example: 8 items on page 2 gives 8 - 6 = 2, so slots 0 and 1 select items 6
			// and 7 and slot 2 or higher selects nothing.
			if (this.items != null 
				&& this.items.Length 
				- (currentPageNumber - 1) * ( NumberOfLabels - 1 ) 
				> index ) {
				this.selectedItems = new object[] {
										this.arrangedItems[
											currentPageNumber - 1, index ] };
			} else {
				this.selectedItems = null;
			}
			// Called even when selectedItems was cleared to null, so a press on an empty slot is
			// still reported.
			this.OnItemSelected(e);

		}

		/// <summary>
		/// Null or empty input leaves numberOfPages and arrangedItems as they were.
		/// </summary>
		private void ArrangeItems() {
			if ( this.items != null && this.items.Length != 0 ) {
				// Example: 8 items gives (8 - 1) / 6 + 1 = 2 pages; 13 items gives 3 pages of 6, 6
				// and 1.
				numberOfPages =
					this.items.Length <= NumberOfLabels ?
						1 :
						( this.items.Length - 1 ) / ( NumberOfLabels - 1 ) + 1;
				this.arrangedItems = 
					new object[numberOfPages, NumberOfLabels];
				int pageIndex = 0;
				int index = 0;
				int itemsIndex = 0;
				// Walks every cell of the page grid once; the marker branch fills two cells, and
				// the extra i++ keeps the count in step.
				for (int i = 0; i < this.arrangedItems.Length; i++) {
					// The marker is only placed when paging is needed; exactly seven items fill
					// one page with no marker.
					if ( this.items.Length > NumberOfLabels 
							&& index == NumberOfLabels - 1 ) {
						this.arrangedItems[pageIndex, index] = PageEnd;
						index = 0;
						pageIndex++;
						// On the last page no next page exists, so only the marker is written and
						// the loop ends.
						if (pageIndex < numberOfPages ){
							this.arrangedItems[pageIndex, index++] = 
								this.items[itemsIndex++];
							i++;
						}
					} else {
						// After the list runs out the remaining slots get string.Empty. For 8
						// items, page 2 holds items 6 and 7, four empty slots and the marker.
						this.arrangedItems[pageIndex, index++] =
							( itemsIndex < this.items.Length ) ?
								this.items[itemsIndex++] :
								string.Empty;
					}
				}
			}
		}

		protected override void DisplayItems() {
			if (this.items == null || this.items.Length == 0) {
				if (this.labels != null) {
					for (int i = 0; i < this.labels.Length; i++) {
						this.labels[i].Text = string.Empty;
					}
				}
			} else if (this.items.Length != 0 && this.labels != null) {
				for (int i = 0; i < this.labels.Length; i++) {
					// The marker's ToString is evaluated here, so its label shows the current page
					// counter each time the page is drawn.
					this.labels[i].Text = this.arrangedItems[
						currentPageNumber - 1, i ].ToString();
				}
            }
		}

		#endregion

		protected override void OnLoad(System.EventArgs e) {
			base.OnLoad (e);

			foreach( Label label in this.labels ) {
				label.BackColor = ColorPallet.ControlBright;
			}

		}

		/// <summary>
		/// Re-divides the height whenever the base panel lays out, such as after a resize.
		/// </summary>
		private void basePanel_Layout(object sender, LayoutEventArgs e) {
			this.LayoutPanels();
		}
	}
}
