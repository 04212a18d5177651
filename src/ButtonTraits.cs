/*
 * Loads a font from the class's resources and pairs it with an empty text color and the system
 * control background, then copies those three values onto a Label or Button. Construction fills
 * the style, the properties expose it, and each ApplyTo overload rejects a null target before the
 * shared Adjust step writes all three values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// コントロールの外観スタイルを定義するツールクラスです。
	/// </summary>
	public class ButtonTraits
	{
		#region 定義済みスタイル...
		/// <summary>
		/// These fields are static, so every instance shares them and each new ButtonTraits
		/// overwrites them for all others.
		/// </summary>
		private static System.Drawing.Font font;
		private static System.Drawing.Color foreColor;
		private static System.Drawing.Color backColor;
		#endregion

        #region Public Contruction...
		public ButtonTraits()
		{
            ResourceManager manager = new ResourceManager(typeof(ButtonTraits));
            // The font comes from the resource entry named "$this.Font", and ApplyTo assigns this
            // font to every target.
            font = (System.Drawing.Font)manager.GetObject("$this.Font");
            // Color.Empty lets a styled control take its text color from its parent rather than
            // from a fixed color.
            foreColor = Color.Empty;
            backColor = System.Drawing.SystemColors.Control;
		}
		#endregion

		#region Public Properties ...
		/// <summary>
		/// スタイルの定義するフォント
		/// </summary>
		public Font Font
		{
			get
			{
				return font;
			}
		}

		/// <summary>
		/// スタイルの定義する文字色
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return foreColor;
			}
		}

		/// <summary>
		/// スタイルの定義する背景色
		/// </summary>
		public Color BackColor
		{
			get
			{
				return backColor;
			}
		}
		#endregion

		#region Public Method ...
		/// <summary>
		/// 定義済みのスタイルをLabelへ適応させます。
		/// </summary>
		/// <param name="target"></param>
		public void ApplyTo(System.Windows.Forms.Label target)
		{
			// Null is rejected here because Adjust uses the target without checking it.
			if (target == null)
			{
				throw new ArgumentNullException();
			}
			
			Adjust(target);
		}

		/// <summary>
		/// 定義済みのスタイルをButtonへ適応させます。
		/// </summary>
		/// <param name="target"></param>
		public void ApplyTo(System.Windows.Forms.Button target)
		{
			if (target == null)
			{
				throw new ArgumentNullException();
			}
			Adjust(target);
		}
		#endregion

		#region Private Method...
		
		/// <summary>
		/// 定義済みのスタイルをコントロールに適応します。
		/// </summary>
		/// <param name="target">コントロール</param>
		private static void Adjust(System.Windows.Forms.Control target)
		{
			target.Font = font;
			target.ForeColor = foreColor;
			target.BackColor = backColor;
		}
		#endregion
	}
}
