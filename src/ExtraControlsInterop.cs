/*
 * Calls SHInitExtraControls from aygshell, then creates a window of class SipWndClass as a child
 * of the given control, with zero position and size; both return values are discarded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public static class ExtraControlsInterop
{
    readonly static string inputPanelClassName = "SipWndClass";
    /// <summary>
    /// 0x40000000 is the Win32 WS_CHILD style.
    /// </summary>
    readonly static UInt32 inputPanelWindowStyle = 0x40000000;

    [DllImport("aygshell.dll")]
    static extern int SHInitExtraControls();

    [DllImport("coredll.dll")]
    static extern IntPtr CreateWindowEx(UInt32 dwExStyle, string lpszClassName, string lpszWindowName, UInt32 style, int x, int y, int width, int height, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr pvParam);

    public static void CreateHostWindow(Control control)
    {
        SHInitExtraControls();
        // Reading control.Handle creates the control's native window if it has none yet.
        CreateWindowEx(0, inputPanelClassName, String.Empty, inputPanelWindowStyle, 0, 0, 0, 0, control.Handle, System.IntPtr.Zero, System.IntPtr.Zero, IntPtr.Zero);
    }

}
