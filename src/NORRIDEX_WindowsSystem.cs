/*
 * Declares user32 window functions for P/Invoke and adds small helper types that snapshot window
 * and process details. WindowInfo records a window's rectangle once, when it is built, and can
 * read the live position again later. ProcessInfo wraps a Process and provides a name comparison
 * for sorting.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

using System.Diagnostics;


public class NORRIDEX_WindowsSystem
{
	public delegate Boolean EnumWindowsCallBack(IntPtr hwnd, IntPtr lParam);

	[DllImport("user32.dll", EntryPoint = "MoveWindow")]
	public static extern Int32 MoveWindow(IntPtr hwnd, Int32 x, Int32 y,
		Int32 nWidth, Int32 nHeight, Int32 bRepaint);

	//矩形《くけい》
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct RECT
	{
#pragma warning disable 0649
		public Int32 left;
		public Int32 top;
		public Int32 right;
		public Int32 bottom;
#pragma warning restore 0649
	}

	[DllImport("User32.Dll", EntryPoint = "GetWindowRect")]
	public static extern Int32 GetWindowRect(IntPtr hWnd, out RECT rect);

	[DllImport("User32.Dll", EntryPoint = "GetWindowText", CharSet = CharSet.Unicode)]
	public static extern Int32 GetWindowText(IntPtr hWnd, StringBuilder s, Int32 nMaxCount);

	[DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
	public static extern IntPtr GetForegroundWindow();

	[DllImport("user32.Dll", EntryPoint = "EnumWindows")]
	public static extern Int32 EnumWindows(EnumWindowsCallBack x, IntPtr y);

	[DllImport("User32.Dll", EntryPoint = "GetClassName", CharSet = CharSet.Unicode)]
	public static extern Int32 GetClassName(IntPtr hWnd, StringBuilder s, Int32 nMaxCount);

	[DllImport("User32.Dll", EntryPoint = "IsWindowVisible")]
	public static extern Int32 IsWindowVisible(IntPtr hWnd);

	/// <summary>
	/// Suits EnumWindows as its callback; returning true asks for enumeration to continue, so every
	/// top-level window is visited.
	/// </summary>
	public static Boolean DefaultExsampleEnumerateWindow(IntPtr hwnd, IntPtr lParam)
	{

		// A capacity of 256 bounds how much class name and title text the calls can copy, so
		// longer names are cut short.
		StringBuilder sbClassName = new StringBuilder(256);
		StringBuilder sbTitle = new StringBuilder(256);

		GetClassName(hwnd, sbClassName, sbClassName.Capacity);
		GetWindowText(hwnd, sbTitle, sbTitle.Capacity);

		if (sbClassName.Length > 0)
		{
			//クラス名が無い場合はIsWindowVisibleしない
			IsWindowVisible(hwnd);
		}

		return true;
	}

	public class WindowInfo
	{
		public IntPtr handle;
		public String title;
		public String className;
		/// <summary>
		/// Taken in the constructor and never refreshed; GetWindowPosition queries the window again
		/// each time.
		/// </summary>
		public RECT initRect;

		public WindowInfo(IntPtr handle, String title, String className)
		{
			this.handle = handle;
			this.title = title;
			this.className = className;

			GetWindowRect(handle, out initRect);
		}

		public Point GetWindowPosition()
		{
			RECT rect = new RECT();
			GetWindowRect(this.handle, out rect);
			return new Point(rect.left, rect.top);
		}
	}


	public class ProcessInfo
	{
		Process cachedProcessInfo;

		public Process Process
		{
			get { return this.cachedProcessInfo; }
		}

		public ProcessInfo(Process process)
		{
			this.cachedProcessInfo = process;
		}

		public String GetProcessID()
		{
			return this.cachedProcessInfo.Id.ToString();
		}
		public String GetProcessName()
		{
			return this.cachedProcessInfo.ProcessName;
		}

		/// <summary>
		/// Has the Comparison&lt;T&gt; shape, so it can be passed to List.Sort to order processes
		/// by name using string CompareTo.
		/// </summary>
		public static Int32 SortAlgo(NORRIDEX_WindowsSystem.ProcessInfo thisP, NORRIDEX_WindowsSystem.ProcessInfo thatP)
		{
			return thisP.GetProcessName().CompareTo(thatP.GetProcessName());
		}
	}
}
