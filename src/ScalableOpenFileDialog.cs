using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Represents a common dialog box that displays a control that allows the user to select a file to open.
	/// </summary>
	public class ScalableOpenFileDialog : CommonDialog
	{
		private const int WM_GETTEXT = 0x000D;
		private const int WM_GETTEXTLENGTH = 0x000E;
		private const int WM_NOTIFY = 0x004E;
		private const int WM_INITDIALOG = 0x0110;
		private const int WM_COMMAND = 0x0111;
		private const int WM_USER = 0x0400;
		private const int CDM_FIRST = WM_USER + 100;
		private const int CDM_GETSPEC = CDM_FIRST + 0x0000;
		private const int CDM_GETFOLDERPATH = CDM_FIRST + 0x0002;
		/// <summary>
		/// The subtraction wraps: 0 - 601 as uint is 0xFFFFFDA7, the unsigned form of -601. The
		/// codes below count down from it, so CDN_SELCHANGE is 0xFFFFFDA6 and CDN_FILEOK is
		/// 0xFFFFFDA2. They are compared with NMHDR.code, which is a uint.
		/// </summary>
		private const uint CDN_FIRST = unchecked(0U - 601U);
		private const uint CDN_INITDONE = CDN_FIRST - 0x0000;
		private const uint CDN_SELCHANGE = CDN_FIRST - 0x0001;
		private const uint CDN_FOLDERCHANGE = CDN_FIRST - 0x0002;
		private const uint CDN_HELP = CDN_FIRST - 0x0004;
		private const uint CDN_FILEOK = CDN_FIRST - 0x0005;
		private const int GW_CHILD = 5;
		private const int DWL_MSGRESULT = 0;
		private const int FNERR_BUFFERTOOSMALL = 12291;
		private const int IDC_COMBO_FILENAME = 1148;

		private const int defaultBufferSize = 8192;
		private IntPtr pointerOfSetup;
		private OPENFILENAME setup;
		private OPENFILENAMEFLAG setupFlag;
		private string defaultExtension;
		private string filter;
		private string initialDirectory;
		private string title;
		private bool addExtension;
		private bool restoreDirectory;
		private string[] fileNames;
		private CancelEventHandler onFileOk;
		private EventHandler onHelpRequest;

		private delegate uint Hook(IntPtr hDlg, uint uiMsg,
			uint wParam, uint lParam);

		/// <summary>
		/// This is a class so that it passes by reference. Field order and types must match the
		/// native structure exactly, because the dialog reads the fields by position.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,	CharSet = CharSet.Auto)]
		private class OPENFILENAME
		{
			public uint lStructSize;
			public IntPtr hwndOwner;
			public IntPtr hInstance;
			public IntPtr lpstrFilter = IntPtr.Zero;
			public IntPtr lpstrCustomFilter;
			public uint nMaxCustFilter;
			public uint nFilterIndex;
			public IntPtr lpstrFile;
			public uint nMaxFile;
			public IntPtr lpstrFileTitle;
			public uint nMaxFileTitle;
			public IntPtr lpstrInitialDir;
			public IntPtr lpstrTitle;
			public uint Flags;
			public UInt16 nFileOffset;
			public UInt16 nFileExtension;
			public IntPtr lpstrDefExt;
			public uint lCustData;
			/// <summary>
			/// This field holds the hook delegate, which keeps it reachable while the native dialog
			/// calls back into it.
			/// </summary>
			public Hook lpfnHook;
			public IntPtr lpTemplateName;
			public IntPtr pvReserved;
			public uint dwReserved;
			public uint FlagsEx;

			public OPENFILENAME()
			{
				// 88 is the byte total of the fields below when pointers are 4 bytes: 21 four-byte
				// fields plus two 2-byte offsets.
				lStructSize = 88;
				hwndOwner = IntPtr.Zero;
				hInstance = IntPtr.Zero;
				lpstrFilter = IntPtr.Zero;
				lpstrCustomFilter = IntPtr.Zero;
				nMaxCustFilter = 0;
				nFilterIndex = 0;
				lpstrFile = IntPtr.Zero;
				nMaxFile = 0;
				lpstrFileTitle = IntPtr.Zero;
				nMaxFileTitle = 0;
				lpstrInitialDir = IntPtr.Zero;
				lpstrTitle = IntPtr.Zero;
				Flags = 0;
				nFileOffset = 0;
				nFileExtension = 0;
				lpstrDefExt = IntPtr.Zero;
				lCustData = 0;
				lpfnHook = null;
				lpTemplateName = IntPtr.Zero;
				pvReserved = IntPtr.Zero;
				dwReserved = 0;
				FlagsEx = 0;
			}
		}

		private class OPENFILENAMEFLAG
		{
			private const uint OFN_READONLY = 0x00000001;
			private const uint OFN_HIDEREADONLY = 0x00000004;
			private const uint OFN_SHOWHELP = 0x00000010;
			private const uint OFN_ENABLEHOOK = 0x00000020;
			private const uint OFN_NOVALIDATE = 0x00000100;
			private const uint OFN_ALLOWMULTISELECT = 0x00000200;
			private const uint OFN_PATHMUSTEXIST = 0x00000800;
			private const uint OFN_FILEMUSTEXIST = 0x00001000;
			private const uint OFN_EXPLORER = 0x00080000;
			private const uint OFN_NODEREFERENCELINKS = 0x00100000;
			private const uint OFN_ENABLESIZING = 0x00800000;
			private const uint OFN_FORCESHOWHIDDEN = 0x10000000;

			private const uint allSet = 0xFFFFFFFF;

			private uint flags;

			public OPENFILENAMEFLAG()
			{
				// HookProcedure only runs while OFN_ENABLEHOOK is set, and all file-name
				// collection and buffer growth happen there. OFN_EXPLORER routes the CDN_
				// notifications to the hook through WM_NOTIFY.
				flags = OFN_EXPLORER | OFN_ENABLEHOOK | OFN_ENABLESIZING | OFN_PATHMUSTEXIST | OFN_HIDEREADONLY | OFN_FORCESHOWHIDDEN;
			}

			public bool CheckFileExists
			{
				get
				{
					// OFN_FILEMUSTEXIST is never set. This always reads false, and writes are
					// ignored.
					return false;
				}
				set
				{
				}
			}

			public bool CheckPathExists
			{
				get
				{
					return IsFlagOn(OFN_PATHMUSTEXIST);
				}
				set
				{
					SetFlag(OFN_PATHMUSTEXIST, value);
				}
			}

			/// <summary>
			/// This property, ShowReadOnly and ValidateNames store their flags inverted: true here
			/// means the native bit is clear.
			/// </summary>
			public bool DereferenceLinks
			{
				get
				{
					return !IsFlagOn(OFN_NODEREFERENCELINKS);
				}
				set
				{
					SetFlag(OFN_NODEREFERENCELINKS, !value);
				}
			}

			public bool MultiSelect
			{
				get
				{
					return IsFlagOn(OFN_ALLOWMULTISELECT);
				}
				set
				{
					SetFlag(OFN_ALLOWMULTISELECT, value);
				}
			}

			public bool ReadOnlyChecked
			{
				get
				{
					return IsFlagOn(OFN_READONLY);
				}
				set
				{
					SetFlag(OFN_READONLY, value);
				}
			}

			public bool ShowHelp
			{
				get
				{
					return IsFlagOn(OFN_SHOWHELP);
				}
				set
				{
					SetFlag(OFN_SHOWHELP, value);
				}
			}

			public bool ShowReadOnly
			{
				get
				{
					return !IsFlagOn(OFN_HIDEREADONLY);
				}
				set
				{
					SetFlag(OFN_HIDEREADONLY, !value);
				}
			}

			public bool ValidateNames
			{
				get
				{
					return !IsFlagOn(OFN_NOVALIDATE);
				}
				set
				{
					SetFlag(OFN_NOVALIDATE, !value);
				}
			}

			public uint Flags
			{
				get
				{
					return flags;
				}
				set
				{
					flags = value;
				}
			}

			private bool IsFlagOn(uint flag)
			{
				// True only when every bit of flag is set.
				return (flags & flag) == flag;
			}

			private void SetFlag(uint flag, bool enable)
			{
				if (enable)
				{
					flags = flags | flag;
				}
				else
				{
					// flag ^ allSet is the bitwise complement. For example, clearing 0x00000200
					// ands the flags with 0xFFFFFDFF.
					flags = flags & (flag ^ allSet);
				}
			}
		}

		private struct NMHDR
		{
			public IntPtr hwndFrom;
			public uint idFrom;
			public uint code;
		}

		private class ExceptionMessage
		{
			public ExceptionMessage()
			{
			}

			public static string FileIsNotSelected = "File is not selected.";
			public static string TooManyFilesSelected = "Too many files selected. Please select fewer files and try again.";
			public static string InvalidFilterString = "The provider filter string is invalid. The filter string should contain a description of the filter, followed by the vertical bar(|) and the filter pattern. The string for different filtering options should also be separated by the vertical bar. Example: \"Text files (*.txt)|*.txt|All files (*.*)|*.*\".";
			public static string CommonDialogError = "The error occurred in the common dialog. The error code is ";
		}

		[DllImport("Comdlg32.dll", EntryPoint = "GetOpenFileName", CharSet = CharSet.Auto)]
		private static extern bool GetOpenFileName([In, Out] OPENFILENAME ofn);

		[DllImport("Comdlg32.dll", EntryPoint = "CommDlgExtendedError")]
		private static extern int CommDlgExtendedError();

		[DllImport("User32", EntryPoint = "EnableWindow")]
		private static extern bool EnableWindow(IntPtr hWnd, bool hEnable);

		[DllImport("User32", EntryPoint = "GetParent")]
		private static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("User32", EntryPoint = "GetWindow")]
		private static extern IntPtr GetWindow(IntPtr hWnd, uint uiCmd);

		[DllImport("User32", EntryPoint = "SetWindowLong")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport( "User32", EntryPoint = "GetDlgItem" )]
		public static extern IntPtr GetDlgItem( IntPtr hDlg, int nIDDlgItem );

		[DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, uint uiMsg, uint wParam, IntPtr lParam);

		[DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, uint uiMsg, uint wParam, System.Text.StringBuilder lParam);

		/// <summary>
		/// Initializes a new instance of the ScalableOpenFileDialog class.
		/// </summary>
		public ScalableOpenFileDialog()
		{
			Initialize(this);
			// The empty handlers keep both delegates non-null. The hook can then invoke them
			// without a null check, even after every subscriber has been removed.
			onFileOk = new CancelEventHandler(Fallback);
			onHelpRequest = new EventHandler(Fallback);
		}

		/// <summary>
		/// Occurs when the user clicks the Open or Save button on a file dialog box.
		/// </summary>
		public event CancelEventHandler FileOk
		{
			add
			{
				this.onFileOk += value;
			}
			remove
			{
				this.onFileOk -= value;
			}
		}

		/// <summary>
		/// Occurs when the user clicks the Help button on a common dialog box.
		/// </summary>
		public event EventHandler HelpRequest
		{
			add
			{
				this.onHelpRequest += value;
			}
			remove
			{
				this.onHelpRequest -= value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box automatically adds an extension to a file name if the user omits the extension.
		/// </summary>
		public bool AddExtension
		{
			get
			{
				return addExtension;
			}
			set
			{
				addExtension = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that does not exist.
		/// </summary>
		public bool CheckFileExists
		{
			get
			{
				return setupFlag.CheckFileExists;
			}
			set
			{
				setupFlag.CheckFileExists = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a path that does not exist.
		/// </summary>
		public bool CheckPathExists
		{
			get
			{
				return setupFlag.CheckPathExists;
			}
			set
			{
				setupFlag.CheckPathExists = value;
			}
		}

		/// <summary>
		/// Gets or sets the default file extension.
		/// </summary>
		public string DefaultExt
		{
			get
			{
				return defaultExtension;
			}
			set
			{
				defaultExtension = NullToEmpty(value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box returns the location of the file referenced by the shortcut or whether it returns the location of the shortcut (.lnk).
		/// </summary>
		public bool DereferenceLinks
		{
			get
			{
				return setupFlag.DereferenceLinks;
			}
			set
			{
				setupFlag.DereferenceLinks = value;
			}
		}

		/// <summary>
		/// Gets the file name selected in the file dialog box.
		/// </summary>
		public string FileName
		{
			get
			{
				return GetFileName();
			}
		}

		/// <summary>
		/// Gets the file names of all selected files in the dialog box.
		/// </summary>
		public string[] FileNames
		{
			get
			{
				return fileNames;
			}
		}

		/// <summary>
		/// Gets or sets the current file name filter string.
		/// </summary>
		public string Filter
		{
			get
			{
				return ConvertSeparatorNullToLine(filter);
			}
			set
			{
				// The filter is stored null-separated with a trailing null, and the getter
				// converts it back. "A|*.a" round-trips unchanged.
				filter = ConvertSeparatorLineToNull(NullToEmpty(value));
			}
		}

		/// <summary>
		/// Gets or sets the index of the filter currently selected in the file dialog box.
		/// </summary>
		public int FilterIndex
		{
			get
			{
				return (int)setup.nFilterIndex;
			}
			set
			{
				// Negative values are stored as 0, so the cast to uint never wraps.
				if (value < 0)
				{
					setup.nFilterIndex = 0;
				}
				else
				{
					setup.nFilterIndex = (uint)value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the initial directory displayed by the file dialog box.
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return initialDirectory;
			}
			set
			{
				initialDirectory = NullToEmpty(value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box allows multiple files to be selected.
		/// </summary>
		public bool Multiselect
		{
			get
			{
				return setupFlag.MultiSelect;
			}
			set
			{
				setupFlag.MultiSelect = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the read-only check box is selected.
		/// </summary>
		public bool ReadOnlyChecked
		{
			get
			{
				return setupFlag.ReadOnlyChecked;
			}
			set
			{
				setupFlag.ReadOnlyChecked = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box restores the current directory before closing.
		/// </summary>
		public bool RestoreDirectory
		{
			get
			{
				return restoreDirectory;
			}
			set
			{
				restoreDirectory = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Help button is displayed in the file dialog box.
		/// </summary>
		public bool ShowHelp
		{
			get
			{
				return setupFlag.ShowHelp;
			}
			set
			{
				setupFlag.ShowHelp = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box contains a read-only check box.
		/// </summary>
		public bool ShowReadOnly
		{
			get
			{
				return setupFlag.ShowReadOnly;
			}
			set
			{
				setupFlag.ShowReadOnly = value;
			}
		}

		/// <summary>
		/// Gets or sets the file dialog box title.
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = NullToEmpty(value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog box accepts only valid win32 file names.
		/// </summary>
		public bool ValidateNames
		{
			get
			{
				return setupFlag.ValidateNames;
			}
			set
			{
				setupFlag.ValidateNames = value;
			}
		}

		/// <summary>
		/// Opens the file selected by the user, with read-only permission. The file is specified by the FileName property.
		/// </summary>
		/// <returns>A Stream that specifies the file selected by the user, with read-only permission.</returns>
		public Stream OpenFile()
		{
			// Only the first selected file is opened. This throws when no selection has been
			// accepted.
			if (0 < fileNames.Length)
			{
				return new FileStream(fileNames[0], FileMode.Open, FileAccess.Read);
			}
			else
			{
				throw new ArgumentNullException("FileName", ExceptionMessage.FileIsNotSelected);
			}
		}

		/// <summary>
		/// Resets all ScalableOpenFileDialog settings to their default values.
		/// </summary>
		public override void Reset()
		{
			Initialize(this);
		}

		/// <summary>
		/// Shows the file dialog box.
		/// </summary>
		/// <param name="hwndOwner">The handle of the owner window.</param>
		/// <returns>true if the user selected a file; otherwise, false.</returns>
		protected override bool RunDialog(IntPtr hwndOwner)
		{
			// Flags are copied when the dialog is shown, so flag properties changed later do not
			// reach this run.
			setup.hwndOwner = hwndOwner;
			setup.Flags = setupFlag.Flags;
			// The dialog can change the process working directory while the user browses. The
			// saved value is put back only when RestoreDirectory is true.
			string currentDirectory = Environment.CurrentDirectory;

			try
			{
				// Allocation happens inside try so that finally frees the buffers even when
				// GetOpenFileName or the error mapping throws.
				AllocateBuffer();

				if (GetOpenFileName(setup))
				{
					return true;
				}

				int errorCode = CommDlgExtendedError();
				// A zero extended error means the user cancelled or closed the dialog. That is
				// reported as false rather than as an exception.
				if (errorCode == 0)
				{
					return false;
				}
				else if (errorCode == FNERR_BUFFERTOOSMALL)
				{
					// The selection did not fit in lpstrFile, even with the growth done on
					// CDN_SELCHANGE.
					throw new InvalidOperationException(ExceptionMessage.TooManyFilesSelected);
				}
				else
				{
					throw new InvalidOperationException(ExceptionMessage.CommonDialogError + errorCode.ToString() + ".");
				}
			}
			finally
			{
				if (restoreDirectory)
				{
					Environment.CurrentDirectory = currentDirectory;
				}
				DeAllocateBuffer();
			}
		}

		/// <summary>
		/// Specifies the common dialog box hook procedure that shadows the FileOk event.
		/// </summary>
		/// <param name="hDlg">The handle of the file dialog box.</param>
		/// <param name="uiMsg">The Windows message.</param>
		/// <param name="wParam">Depends on the message.</param>
		/// <param name="lParam">Depends on the message.</param>
		/// <returns>Returns a nonzero value if the default dialog box procedure is to ignore the Windows message; otherwise, 0.</returns>
		private uint HookProcedure(IntPtr hDlg, uint uiMsg,
			uint wParam, uint lParam)
		{
			switch (uiMsg)
			{
				case WM_NOTIFY:
					// lParam is a 32-bit value, widened to long to build the pointer to the
					// notification header.
					NMHDR hdr = (NMHDR)Marshal.PtrToStructure(new IntPtr((long)lParam), typeof(NMHDR));

					switch (hdr.code)
					{
						case CDN_FILEOK:

							// Re-reads the structure the dialog is using (captured at
							// WM_INITDIALOG), because lpstrFile may have been replaced on
							// CDN_SELCHANGE and now holds the chosen names. Assigning it to setup
							// also means the pointers later freed by DeAllocateBuffer are the ones
							// current here.
							setup = (OPENFILENAME)Marshal.PtrToStructure(pointerOfSetup, typeof(OPENFILENAME));
							// Flag bits changed by the dialog become visible through the flag
							// properties.
							setupFlag.Flags = setup.Flags;
							// fileNames is set only here. FileName and FileNames therefore report
							// the last selection that reached the Open button, or an empty array
							// before any selection.
							Format(Marshal.PtrToStringBSTR(setup.lpstrFile), GetFileNameDialogItemText(hDlg));

							CancelEventArgs ce = new CancelEventArgs();
							try
							{
								onFileOk(this, ce);
							}
							catch (Exception exception)
							{
								// A throwing handler is treated like a cancel. The result is set
								// before the finally reports the exception through
								// Application.OnThreadException.
								try
								{
									// Ensures at least defaultBufferSize characters before the
									// user chooses again.
									ReAllocateFilePathsBuffer(setup, defaultBufferSize);
									// false leaves the native copy's previous contents alone. The
									// file buffer it pointed to was already released by
									// ReAllocateFilePathsBuffer when a larger one replaced it.
									Marshal.StructureToPtr(setup, pointerOfSetup, false);
									SetWindowLong(hDlg, DWL_MSGRESULT, -1);
									return 1;
								}
								finally
								{
									Application.OnThreadException(exception);
								}
							}

							if(ce.Cancel)
							{
								ReAllocateFilePathsBuffer(setup, defaultBufferSize);
								Marshal.StructureToPtr(setup, pointerOfSetup, false);
								// -1 in DWL_MSGRESULT plus a nonzero return rejects the file name
								// and keeps the dialog open.
								SetWindowLong(hDlg, DWL_MSGRESULT, -1);
								return 1;
							}
							break;

						case CDN_HELP:

							try
							{
								onHelpRequest(this, EventArgs.Empty);
							}
							catch (Exception exception)
							{
								Application.OnThreadException(exception);
							}
							break;

						case CDN_INITDONE:

							// The hook's hDlg is a child of the visible dialog, so the file-name
							// box is reached through its parent.
							EnableWindow(GetDlgItem(GetParent(hDlg), IDC_COMBO_FILENAME), true);
							break;

						case CDN_SELCHANGE:

							// Grows lpstrFile whenever the selection changes, so large
							// multi-selections fit, and it never shrinks. A local copy is written
							// back here, so the setup field is not updated at this point.
							OPENFILENAME ofn = (OPENFILENAME)Marshal.PtrToStructure(pointerOfSetup, typeof(OPENFILENAME));
							ReAllocateFilePathsBuffer(ofn, GetFilePathsSize(hDlg));
							Marshal.StructureToPtr(ofn, pointerOfSetup, false);
							break;

						case CDN_FOLDERCHANGE:
							break;

					}
					break;
				case WM_INITDIALOG:
					// For explorer-style hooks, this lParam points to the OPENFILENAME the dialog
					// is using. Later notifications read and write through it.
					pointerOfSetup = new IntPtr((long)lParam);
					break;
			}
			// Zero lets the default dialog procedure handle every message, including the ones
			// handled above.
			return 0;
		}

		/// <summary>
		/// Converts a null string to an empty string.
		/// </summary>
		/// <param name="target">The source string.</param>
		/// <returns>An empty string if target is null; otherwise, target.</returns>
		private string NullToEmpty(string target)
		{
			if (target == null)
			{
				return string.Empty;
			}
			else
			{
				return target;
			}
		}

		/// <summary>
		/// Obtains the selected filename.
		/// </summary>
		/// <returns>The selected filename.</returns>
		private string GetFileName()
		{
			if (fileNames.Length == 0)
			{
				return string.Empty;
			}
			else
			{
				return fileNames[0];
			}
		}

		/// <summary>
		/// Obtains the text of the ComboBox describing a filename.
		/// </summary>
		/// <param name="hDlg">The handle of the file dialog box.</param>
		/// <returns>The ComboBox text describing a filename.</returns>
		private string GetFileNameDialogItemText(IntPtr hDlg)
		{
			IntPtr cb = GetDlgItem(GetParent(hDlg), IDC_COMBO_FILENAME);

			int textLen = SendMessage(cb, WM_GETTEXTLENGTH, 0, IntPtr.Zero);

			System.Text.StringBuilder textBuffer = new System.Text.StringBuilder(textLen);

			SendMessage(cb, WM_GETTEXT, (uint)textLen, textBuffer);

			return textBuffer.ToString();
		}

		/// <summary>
		/// Separates the source to the file paths and the filenames and sets the fileNames field.
		/// </summary>
		/// <param name="filePathsLine">The source string containing one file path and one or more filenames.</param>
		/// <param name="filesLine">The source string containing one or more filenames.</param>
		private void Format(string filePathsLine, string filesLine)
		{
			string[] filePaths = FormatFilePathsLine(filePathsLine);

			// One element means the buffer holds a single full path. With more, as in
			// "C:\d\0a.txt\0b.txt\0\0", the first element is the folder, and the names come from
			// the file-name box text rather than the buffer.
			if (filePaths.Length <= 1)
			{
				fileNames = filePaths;
			}
			else
			{
				Format(filePaths, FormatFilesLine(filesLine));
			}
		}

		/// <summary>
		/// Arranges filePaths and files and sets the fileNames field.
		/// </summary>
		/// <param name="filePaths">The source string array containing only one file path.</param>
		/// <param name="files">The source string array containing one or more files.</param>
		private void Format(string[] filePaths, string[] files)
		{
			StringCollection systemPaths = new StringCollection();
			for (int i = 0; i < files.Length; i++)
			{
				// Path.Combine returns the name alone when the name is already rooted.
				systemPaths.Add(Path.Combine(filePaths[0], files[i]));
			}

			fileNames = new string[systemPaths.Count];
			systemPaths.CopyTo(fileNames, 0);
		}

		/// <summary>
		/// Separates filePathsLine to the file paths.
		/// </summary>
		/// <param name="filePathsLine">The source string containing one file path and one or more filenames.</param>
		/// <returns>A String array containing file paths.</returns>
		private string[] FormatFilePathsLine(string filePathsLine)
		{
			// PtrToStringBSTR returns the whole allocated length, so the list is followed by
			// padding nulls, and cutting at the first "\0\0" drops them. Without a "\0\0",
			// Substring throws.
			return filePathsLine.Substring(0, filePathsLine.IndexOf("\0\0")).Split('\0');
		}

		/// <summary>
		/// Arranges filesLine and separates it to the files.
		/// </summary>
		/// <param name="filesLine">The source string containing one or more filenames.</param>
		/// <returns>A String array containing files.</returns>
		private string[] FormatFilesLine(string filesLine)
		{
			char Quotemark = '"';

			// `"a.txt" "b.txt"` becomes `a.txt" "b.txt`, then `a.txt"b.txt`, then {a.txt, b.txt}.
			// A single unquoted name comes back as one element.
			string filesString = filesLine.Trim();

			filesString = filesString.TrimEnd(Quotemark);
			filesString = filesString.TrimStart(Quotemark);
			filesString = filesString.Replace("\" \"", Quotemark.ToString());

			return filesString.Split(Quotemark);
		}

		/// <summary>
		/// Obtains the size of filenames and the file paths.
		/// </summary>
		/// <param name="DialogHandle">The handle of the file dialog box.</param>
		/// <returns>The size (character count).</returns>
		private int GetFilePathsSize(IntPtr DialogHandle)
		{
			// With a null buffer, CDM_GETSPEC and CDM_GETFOLDERPATH return the size needed in
			// characters, terminator included. One more character is added for the list's final
			// null. Folder "C:\data" gives 8 and spec `"a.txt" "b.txt"` gives 16, for 25, enough
			// for "C:\data\0a.txt\0b.txt\0\0" (21).
			return GetFilesSize(DialogHandle) + GetPathSize(DialogHandle) + "\0".Length;
		}

		/// <summary>
		/// Obtains the size of filenames.
		/// </summary>
		/// <param name="DialogHandle">The handle of the file dialog box.</param>
		/// <returns>The size (character count).</returns>
		private int GetFilesSize(IntPtr DialogHandle)
		{
			return SendMessage(GetParent(DialogHandle), CDM_GETSPEC, 0, IntPtr.Zero);
		}

		/// <summary>
		/// Obtains the size of the file paths.
		/// </summary>
		/// <param name="DialogHandle">The handle of the file dialog box.</param>
		/// <returns>The size (character count).</returns>
		private int GetPathSize(IntPtr DialogHandle)
		{
			return SendMessage(GetParent(DialogHandle), CDM_GETFOLDERPATH, 0, IntPtr.Zero);
		}

		/// <summary>
		/// Determines whether to save the source string to the returning BSTR or not based on the length of the source string.
		/// </summary>
		/// <param name="target">The source string.</param>
		/// <returns>
		/// Returns zero buffer pointer if the length of the source string equals zero; 
		/// otherwise, returns the buffer pointer containing the source string.
		/// </returns>
		private IntPtr StringToBSTR(string target)
		{
			// Empty strings map to a zero pointer, so the dialog uses its own default. Releasing
			// that zero in DeAllocateBuffer does nothing.
			if (target == string.Empty)
			{
				return IntPtr.Zero;
			}
			else
			{
				return Marshal.StringToBSTR(target);
			}
		}

		/// <summary>
		/// Allocates the filename and dialog setting structure' members buffers which are used by the common dialog object.
		/// </summary>
		private void AllocateBuffer()
		{
			// With a previous selection, the buffer holds that path padded with nulls to
			// defaultBufferSize, so the box opens pre-filled and a longer name typed into it still
			// fits. CDN_SELCHANGE grows the buffer when more room is needed.
			if (GetFileName() != string.Empty)
			{
				AllocateFilePathsBuffer(setup, GetFileName());
			}
			else
			{
				AllocateFilePathsBuffer(setup, defaultBufferSize);
			}

			// AddExtension only decides whether DefaultExt is passed. An empty DefaultExt still
			// yields zero.
			if (addExtension == true)
			{
				setup.lpstrDefExt = StringToBSTR(defaultExtension);
			}
			else
			{
				setup.lpstrDefExt = IntPtr.Zero;
			}

			// filter already ends with a null, and the BSTR's own terminator supplies the second
			// null the native list needs.
			setup.lpstrFilter = StringToBSTR(filter);
			setup.lpstrInitialDir = StringToBSTR(initialDirectory);
			setup.lpstrTitle = StringToBSTR(title);
		}

		/// <summary>
		/// Frees all members constructed in BSTR format.
		/// </summary>
		private void DeAllocateBuffer()
		{
			DeAllocateFilePathsBuffer(setup);
			Marshal.FreeBSTR(setup.lpstrDefExt);
			Marshal.FreeBSTR(setup.lpstrFilter);
			Marshal.FreeBSTR(setup.lpstrInitialDir);
			Marshal.FreeBSTR(setup.lpstrTitle);
		}

		/// <summary>
		/// Allocates the filename buffers which are used by the common dialog object.
		/// </summary>
		/// <param name="target">The dialog setting structure.</param>
		/// <param name="size">The size of the filename buffers.</param>
		private void AllocateFilePathsBuffer(OPENFILENAME target, int size)
		{
			// The buffer is null-filled so the dialog starts with an empty name and the cut at
			// "\0\0" finds the end.
			string buffer = new string('\0', size);

			target.lpstrFile = Marshal.StringToBSTR(buffer);
			target.nMaxFile = (uint)size;
		}

		/// <summary>
		/// Allocates the filename buffers which are used by the common dialog object.
		/// </summary>
		/// <param name="target">The dialog setting structure.</param>
		/// <param name="filePath">The file path of the file to which the system will open property.</param>
		private void AllocateFilePathsBuffer(OPENFILENAME target, string filePath)
		{
			string buffer = (filePath + "\0" + "\0").PadRight(defaultBufferSize, '\0');

			target.lpstrFile = Marshal.StringToBSTR(buffer);
			target.nMaxFile = (uint)buffer.Length;
		}

		/// <summary>
		/// Frees the pointer members.
		/// </summary>
		/// <param name="target">The dialog setting structure.</param>
		private void DeAllocateFilePathsBuffer(OPENFILENAME target)
		{
			Marshal.FreeBSTR(target.lpstrFile);
		}

		/// <summary>
		/// Reallocates the members whose size is size if objects's buffer size is smaller than size.
		/// </summary>
		/// <param name="target">The dialog setting structure.</param>
		/// <param name="size">The size of the buffer.</param>
		private void ReAllocateFilePathsBuffer(OPENFILENAME target, int size)
		{
			// The buffer only grows. A smaller request keeps the current buffer and its contents.
			if (target.nMaxFile < size)
			{
				// target ends up pointing at a new, empty buffer. The caller must write target
				// back to the native structure.
				DeAllocateFilePathsBuffer(target);
				AllocateFilePathsBuffer(target, size);
			}
		}

		/// <summary>
		/// Converts the separator of target from "|" to NULL and adds one more NULL to the end of the target.
		/// </summary>
		/// <param name="target">The separator description string.</param>
		/// <returns>The converted string.</returns>
		private string ConvertSeparatorLineToNull(string target)
		{
			// "A|*.a" becomes "A\0*.a\0". Empty input gives a lone "\0".
			return ConvertSeparator(target, '|', '\0') + '\0';
		}

		/// <summary>
		/// Converts the separator of target from NULL to "|" and removes one NULL from the end of the target.
		/// </summary>
		/// <param name="target">The separator description string.</param>
		/// <returns>The converted string.</returns>
		private string ConvertSeparatorNullToLine(string target)
		{
			// TrimEnd removes every trailing null, not just one.
			return ConvertSeparator(target.TrimEnd('\0'), '\0', '|');
		}

		/// <summary>
		/// Converts the source separator to the destination separator.
		/// </summary>
		/// <param name="target">The separator description string.</param>
		/// <param name="source">The source separator.</param>
		/// <param name="destination">The destination separator.</param>
		/// <returns>The converted string.</returns>
		private string ConvertSeparator(string target, char source, char destination)
		{
			if (target == string.Empty)
			{
				return string.Empty;
			}

			string[] filterParts = target.Split(source);

			// Description and pattern pairs always split into an even count. "A|*.a|B" splits into
			// 3 and is rejected.
			if (filterParts.Length % 2 != 0)
			{
				throw new ArgumentException(ExceptionMessage.InvalidFilterString);
			}

			return target.Replace(source, destination);
		}

		/// <summary>
		/// Initializes all the members.
		/// </summary>
		/// <param name="dialog">An instance of ScalableOpenFileDialog.</param>
		private static void Initialize(ScalableOpenFileDialog dialog)
		{
			// Shared by the constructor and Reset. Reset replaces setup and setupFlag, so
			// FilterIndex and the flags return to defaults, but FileOk and HelpRequest subscribers
			// are kept.
			dialog.pointerOfSetup = IntPtr.Zero;
			dialog.setup = new OPENFILENAME();
			dialog.setup.lpfnHook = new Hook(dialog.HookProcedure);
			dialog.setupFlag = new OPENFILENAMEFLAG();
			dialog.defaultExtension = string.Empty;
			dialog.filter = string.Empty;
			dialog.initialDirectory = string.Empty;
			dialog.title = string.Empty;
			dialog.addExtension = true;
			dialog.restoreDirectory = false;
			dialog.fileNames = new string[0];
		}

		/// <summary>
		/// Is blank event handler for onFileOk field.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A CancelEventArgs that contains the event data.</param>
		private static void Fallback(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Is blank event handler for onHelpRequest field.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A EventArgs that contains the event data.</param>
		private static void Fallback(object sender, EventArgs e)
		{
		}
	}
}
