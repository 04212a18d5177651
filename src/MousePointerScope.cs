/*
 * Turns a scope control's mouse and focus events into overridable hooks and records whether the
 * mouse is over any target control. Derived classes override the OperateOn methods and show or
 * hide the targets with SetTargetsVisible and SetTargetsInvisible. Dispose unhooks every handler
 * once.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Tracks mouse and focus events of a scope control and its targets.
	/// </summary>
	public abstract class MousePointerScope : IDisposable
	{
		/// <summary>
		/// Set on any target's MouseEnter and cleared on any target's MouseLeave.
		/// </summary>
		protected bool isMouseOnTargets;
		private Control scope;
		private Control[] targets;

		// for Dispose pattern
		private bool disposed;

		public MousePointerScope(Control scope, Control[] targets)
		{
			// Both arguments are required; a null element in targets would fail when its handlers
			// are attached.
			if(scope == null || targets == null) throw new ArgumentNullException();
			this.scope = scope;
			this.targets = targets;
			this.isMouseOnTargets = false;
			// register event handler
			this.scope.MouseEnter += new EventHandler(scope_MouseEnter);
			this.scope.MouseLeave += new EventHandler(scope_MouseLeave);
			this.scope.Enter += new EventHandler(scope_Enter);
			this.scope.Leave += new EventHandler(scope_Leave);
			for(int i=0; i<targets.Length; i++)
			{
				targets[i].MouseEnter += new EventHandler(target_MouseEnter);
				targets[i].MouseLeave += new EventHandler(target_MouseLeave);
			}
			this.disposed = false;
		}

		#region Dispose pattern
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unhooks only on the first disposing call and then drops the references; after that
		/// SetTargetsVisible and SetTargetsInvisible cannot be used because the targets array is
		/// null.
		/// </summary>
		protected virtual void Dispose(Boolean disposing)
		{
			if(disposing)
			{
				if(!disposed)
				{
					// revoke event handler registration.
					this.scope.MouseEnter -= new EventHandler(scope_MouseEnter);
					this.scope.MouseLeave -= new EventHandler(scope_MouseLeave);
					this.scope.Enter -= new EventHandler(scope_Enter);
					this.scope.Leave -= new EventHandler(scope_Leave);
					for(int i=0; i<targets.Length; i++)
					{
						targets[i].MouseEnter -= new EventHandler(target_MouseEnter);
						targets[i].MouseLeave -= new EventHandler(target_MouseLeave);
					}
					this.scope = null;
					this.targets = null;
				}
				this.disposed = true;
			}
		}
		#endregion

		/// <summary>
		/// Empty defaults, so a derived class overrides only the hooks it needs.
		/// </summary>
		protected virtual void OperateOnMouseEnter() {}
		protected virtual void OperateOnMouseLeave() {}
		protected virtual void OperateOnEnter() {}
		protected virtual void OperateOnLeave() {}

		protected void SetTargetsVisible()
		{
			foreach(Control target in this.targets) target.Visible = true;
		}
		protected void SetTargetsInvisible()
		{
			foreach(Control target in this.targets) target.Visible = false;
		}

		#region event handlers
		private void scope_MouseEnter(object sender, EventArgs e)
		{
			OperateOnMouseEnter();
		}
		private void scope_MouseLeave(object sender, EventArgs e)
		{
			OperateOnMouseLeave();
		}
		private void scope_Enter(object sender, EventArgs e)
		{
			OperateOnEnter();
		}
		private void scope_Leave(object sender, EventArgs e)
		{
			OperateOnLeave();
		}
		private void target_MouseEnter(object sender, EventArgs e)
		{
			this.isMouseOnTargets = true;
		}
		private void target_MouseLeave(object sender, EventArgs e)
		{
			this.isMouseOnTargets = false;
		}
		#endregion
	}
}
