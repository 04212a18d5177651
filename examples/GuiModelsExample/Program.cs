/*
 * Builds one window that hosts four library fields and connects each one to this program's values.
 * Each field's coordinator gets a proxy made of delegates. The getters read the static fields
 * below, and the setters store the committed value there and print it to standard output. All four
 * coordinators share the one soft-key panel as their itemizer and the one messenger, which also
 * receives exceptions from UI event handlers. Application.Run blocks until the form is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;

namespace GuiModelsExample
{
	/// <summary>
	/// A host of the library: one form with a numeric, a string, a descriptor and a vector field,
	/// each on a proxy of this program's values, sharing one soft-key panel and one messenger.
	/// Every value a field commits is written to standard output.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// These are the current values behind the proxies. Each getter returns one of them and
		/// each setter replaces it, so a field reloads whatever was last committed.
		/// </summary>
		private static IQualifiedDouble level=new QualifiedDouble(1);
		private static string title="Trace 1";
		private static IDescriptor mode=new Descriptor("Normal");
		private static IDescriptor shape=new Descriptor("Sine");
		/// <summary>
		/// Null until a script is committed. The shape setter resets it to null, so after a
		/// descriptor is chosen the script getter returns null again.
		/// </summary>
		private static string shapeScript;
		/// <summary>
		/// The table is held by column, as the tests show: two columns of three values each, so the
		/// first column is 0, 1, 2 and the second is 0.5, -0.5, 1.5, all sharing one qualification.
		/// </summary>
		private static QualifiedDoubleTable points=new QualifiedDoubleTable(
			new double[][] { new double[] { 0, 1, 2 }, new double[] { 0.5, -0.5, 1.5 } }, new QualifiedDouble(0, 3, 0.001, new ValidValidityQualifier()));

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();

			Form form=new Form();
			form.Text="GuiModels example";
			form.ClientSize=new Size(380, 545);

			SoftKeyPanel softKeys=new SoftKeyPanel();
			softKeys.Location=new Point(300, 10);
			DefaultMessenger messenger=new DefaultMessenger(form, true);
			// Subscribed before Application.Run, so an exception escaping a UI event handler goes
			// to the messenger instead of the default Windows Forms error dialog.
			Application.ThreadException+=delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { messenger.Notify(e.Exception); };

			TextBoxNumericField levelField=new TextBoxNumericField();
			// The setter and getter work on level. The other delegates return a fixed array of
			// three values and the text "V". The two nulls leave those proxy slots empty.
			levelField.Coordinator.Proxy=new NumericProxy(
				delegate(IQualifiedDouble value) { level=value; Console.WriteLine("Level: " + value + " V"); },
				delegate() { return level; },
				null, null,
				delegate() { return new IQualifiedDouble[] { new QualifiedDouble(0.5), new QualifiedDouble(1), new QualifiedDouble(2) }; },
				delegate() { return "V"; });

			TextBoxStringField titleField=new TextBoxStringField();
			titleField.Coordinator.Proxy=new StringProxy(
				delegate(string text) { title=text; Console.WriteLine("Title: " + text); },
				delegate() { return title; },
				null, null, null);

			ComboBoxDescriptorField modeField=new ComboBoxDescriptorField();
			modeField.Coordinator.Proxy=new DescriptorProxy(
				delegate(IDescriptor value) { mode=value; Console.WriteLine("Mode: " + value); },
				delegate() { return mode; },
				null, null,
				delegate() { return Candidates("Normal", "Average", "Peak"); });

			TextBoxVectorField shapeField=new TextBoxVectorField();
			// Descriptor, script and table each get their own setter and getter, and choosing a
			// descriptor drops any stored script. The table setter prints on one line:
			// TsvConverter writes one line per depth index, tabs between columns and CRLF between
			// lines, so the initial points print as "0 0.5; 1 -0.5; 2 1.5" with tabs; "\r\n" is
			// replaced before "\n" so a CRLF does not leave a "\r". The table getter builds a new
			// table, and since that constructor copies its columns, edits to it miss points until
			// the setter runs.
			shapeField.Coordinator.Proxy=new VectorProxy(
				delegate(IDescriptor value) { shape=value; shapeScript=null; Console.WriteLine("Shape: " + value); },
				delegate() { return shape; },
				delegate(string script) { shapeScript=script; Console.WriteLine("Shape script: " + script); },
				delegate() { return shapeScript; },
				delegate() { return Candidates("Sine", "Square", "Table"); },
				delegate(QualifiedDoubleTable data) { points=data; Console.WriteLine("Shape table: " + TsvConverter.ToString(ToColumns(data)).Replace("\r\n", "; ").Replace("\n", "; ")); },
				delegate() { return new QualifiedDoubleTable(ToColumns(points), points.Qualification); },
				delegate() { return Range(-10, 10); },
				delegate() { return "V"; },
				delegate() { return Range(1, 16); },
				delegate() { return Range(1, 4); });

			// Every coordinator gets the same itemizer and messenger, so all four fields fill the
			// one soft-key panel and report through the one messenger.
			ITextFieldCoordinator[] coordinators={ levelField.Coordinator, titleField.Coordinator, modeField.Coordinator, shapeField.Coordinator };
			foreach( ITextFieldCoordinator coordinator in coordinators )
			{
				coordinator.Itemizer=softKeys;
				coordinator.Messenger=messenger;
			}

			Control[] fields={ levelField, titleField, modeField, shapeField };
			string[] names={ "Level", "Title", "Mode", "Shape" };
			// Row i sits at y = 10 + 40i, with its label 4 pixels lower. For example, with i = 2
			// the field is at (80, 90) and the label at (10, 94). TabIndex follows the row order,
			// so Tab moves from top to bottom.
			for( int i=0; i<fields.Length; i++ )
			{
				Label label=new Label();
				label.Text=names[i];
				label.Bounds=new Rectangle(10, 14 + i * 40, 60, 20);
				fields[i].Location=new Point(80, 10 + i * 40);
				fields[i].TabIndex=i;
				form.Controls.Add(label);
				form.Controls.Add(fields[i]);
			}
			form.Controls.Add(softKeys);

			Application.Run(form);
		}

		/// <summary>
		/// Adds one new Descriptor per name, in the order given. With no names the set is empty.
		/// </summary>
		private static IDescriptorSet Candidates(params string[] names)
		{
			DescriptorSet set=new DescriptorSet();
			foreach( string name in names )
			{
				set.Add(new Descriptor(name));
			}
			return set;
		}

		/// <summary>
		/// Only the two bounds are set, each as a QualifiedDouble made from the plain number.
		/// </summary>
		private static IQualifiedDoubleRange Range(double min, double max)
		{
			QualifiedDoubleRange range=new QualifiedDoubleRange();
			range.MinValue=new QualifiedDouble(min);
			range.MaxValue=new QualifiedDouble(max);
			return range;
		}

		/// <summary>
		/// data[i] is the table's own column array, since writing through the indexer changes the
		/// table, as the tests show. The result therefore shares its arrays with data, and the
		/// QualifiedDoubleTable constructor in the table getter copies them.
		/// </summary>
		private static double[][] ToColumns(QualifiedDoubleTable data)
		{
			double[][] columns=new double[data.Length][];
			for( int i=0; i<data.Length; i++ )
			{
				columns[i]=data[i];
			}
			return columns;
		}
	}
}
