/// <summary>
/// P/Invoke binding to the Win32 MessageBox in user32.dll, returning the code of the chosen button.
/// </summary>
internal sealed class NativeMessageBox {
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "MessageBox", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern uint MessageBox(nint hWnd, string text, string caption, uint type);
    public NativeMessageBox() {
    }
}
