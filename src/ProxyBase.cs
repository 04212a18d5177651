/*
 * Holds the ValueChanged and CandidatesChanged events shared by both proxies. Each starts with a
 * no-op handler, so derived classes can raise them without a null check. Value_Changed and
 * Candidates_Changed re-raise an incoming event with its original sender.
 */
using System;

namespace Agilent.BELDEREX.GuiModels {
	public abstract class ProxyBase{
		protected EventHandler onValueChanged;
		protected EventHandler onCandidatesChanged;

		protected ProxyBase(){
			onValueChanged = new EventHandler(Fallback);
			onCandidatesChanged = new EventHandler(Fallback);
		}

		public event EventHandler ValueChanged{
			add{ onValueChanged += value; }
			remove{ onValueChanged -= value; }
		}

		public event EventHandler CandidatesChanged{
			add{ onCandidatesChanged += value; }
			remove{ onCandidatesChanged -= value; }
		}

		protected void Value_Changed(object sender, EventArgs e){
			onValueChanged(sender, e);
		}
		protected void Candidates_Changed(object sender, EventArgs e){
			onCandidatesChanged(sender, e);
		}
		

		private static void Fallback(object sender, EventArgs args){}
	}
}
