/// <summary>
/// Runs a MainGame and disposes it afterwards; any exception's message and type name are passed to
/// NativeMessageBox.MessageBox.
/// </summary>
internal static class Program {
    private static void Main() {
        try {
            using (MainGame game = new MainGame()) {
                game.Run();
            }
        } catch (System.Exception exception) {
            NativeMessageBox.MessageBox(0, exception.Message, exception.GetType().Name, 0);
        }
    }
}
