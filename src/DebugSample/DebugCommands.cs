namespace DebugSample
{
    /// <summary>
    /// デバッグコマンドのキャプチャ先を扱う為のインターフェースです。
    /// 直接クラスなどを指定せずに、コールバックを通して処理を行います。
    /// </summary>
    public interface IDebugCommandHost : IEchoListener, ICommandExecutioner
    {
        /// <summary>
        /// デバッグコマンドを登録します。
        /// </summary>
        /// <param name="command">コマンドの名称</param>
        /// <param name="description">コマンドの説明</param>
        /// <param name="callback">コマンド登録する型へのコールバック</param>
        void RegisterCommand(string command, string description, CommandHandler callback);

        /// <summary>
        /// デバッグコマンドの登録を解除します。
        /// </summary>
        /// <param name="command">解除したいコマンドの名称</param>
        void UnregisterCommand(string command);

        /// <summary>
        /// Writes a line to the debug output. EchoWarning and EchoError do the same with a
        /// different message kind.
        /// </summary>
        void Echo(string text);

        void EchoWarning(string text);

        void EchoError(string text);

        /// <summary>
        /// Echoコマンドで入力された文字列を
        /// 受け取るリスナを登録します。
        /// </summary>
        void RegisterEchoListner(IEchoListener listner);

        /// <summary>
        /// Removes a listener added with RegisterEchoListner.
        /// </summary>
        void UnregisterEchoListner(IEchoListener listner);

        /// <summary>
        /// Executioners are pushed and popped, so PopExecutioner removes the most recently pushed
        /// one.
        /// </summary>
        void PushExecutioner(ICommandExecutioner executioner);

        void PopExecutioner();
    }
}

/// <summary>
/// Receives the command line as one unparsed string.
/// </summary>
public interface ICommandExecutioner
{
    void Execute(string command);
}

/// <summary>
/// The kind of a debug console message: Echo, EchoError and EchoWarning.
/// </summary>
public enum DebugMessageType
{
    Standard = 1,
    Error = 2,
    Warning = 3
}

public interface IEchoListener
{
    void Receive(DebugMessageType messageType, string text);
}
