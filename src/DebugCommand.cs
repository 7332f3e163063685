using System.Collections.Generic;

/// <summary>
/// デバッグコマンドに対応するメソッドの実行結果を呼び出し側に返す為のデリゲートです。
/// </summary>
/// <param name="host">デバッグコマンドを結果を受ける相手</param>
/// <param name="command">実行されたデバッグコマンドの名称</param>
/// <param name="parameter">入力された引数</param>
public delegate void CommandHandler(DebugSample.IDebugCommandHost host, string command, IList<string> parameter);

/// <summary>
/// A callback with no arguments and no return value, visible only inside this assembly.
/// </summary>
internal delegate void VoidCallback();
