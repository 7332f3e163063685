/*
 * Persists game state as XML under StorageContainer.TitleLocation, with every folder and file name
 * taken from StringTable. Progress and the debug menu are serialized from their MainGame statics
 * to a plain XML file, then copied through a DeflateStream into a file whose name has an extra
 * suffix. Their loaders inflate a compressed file to disk, then deserialize a named file back into
 * MainGame. Config and the uncompressed debug menu use plain XML. Seed records are deflated UTF-16
 * text lines, one file per player name and mode, and screenshots are saved as numbered BMP files.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Versioning;
using System.Text;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using _3DSTG;

public sealed class SaveGame : Game
{
    public SaveGame()
    {
    }

    /// <summary>
    /// The XML is written in full and closed before it is reopened, so the deflate pass reads the
    /// complete file.
    /// </summary>
    public void SaveProgress() //save data(scoreファイル)をCOPYして、圧縮して、保存
    {
        // 現在のscoreファイルの場所
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643779));
        str = Path.Combine(str, StringTable.GetString(-1576643763));
        // 一応、アクセス出来ないときのために、すでに同じファイルがないか確認
        if (File.Exists(str))
        {
            File.Delete(str);
        }
        FileStream fsout;
        Type[] type = { typeof(Scoredata) };
        // Scoredata is passed as an extra type so the serializer can handle Scoredata instances
        // held inside SaveData.
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.SaveData), type);
        // SaveData をファイルに保存する
        fsout = File.Open(str, System.IO.FileMode.Create);
        serializer.Serialize(fsout, MainGame.Save);
        fsout.Close();
        //read file
        FileStream stream = new FileStream(str, FileMode.Open);

        // 圧縮時の一時ファイルが残ってたら(そうありえないけど)消す
        if (File.Exists(str))
        {
            // File.Delete does nothing when the file is missing, and the suffixed file has to be
            // gone because the next line opens it with CreateNew, which throws if it exists.
            File.Delete(str + StringTable.GetString(-1576643741));

        }
        // ファイルの作成(圧縮先のファイル)
        FileStream responseStream = new FileStream(str + StringTable.GetString(-1576643741), FileMode.CreateNew);
        DeflateStream zipStream = new DeflateStream(responseStream, CompressionMode.Compress);
        byte[] buffer = new byte[512];
        int read;
        // Each pass reads at most 512 bytes; the final pass reads 0 and writes nothing, which ends
        // the loop.
        do
        {
            // 圧縮元ファイルから512バイトづつ読む
            read = stream.Read(buffer, 0, buffer.Length);
            // 1回DEFLATEストリームに書き込む
            zipStream.Write(buffer, 0, read);
        }
        while (read != 0);
        // 最後の処理
        stream.Close();
        // Closing the DeflateStream writes its final compressed block and, with leaveOpen false,
        // also closes responseStream.
        zipStream.Close();
        responseStream.Close();

        // 現在のscoreファイルの場所
        str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643779));
        str = Path.Combine(str, StringTable.GetString(-1576643763));
        // 圧縮ファイルが出来たので、削除
        if (File.Exists(str))
        {
            // Removes the uncompressed XML, leaving only the suffixed compressed copy.
            File.Delete(str);
        }
    }
    #region saveconfig
    /// <summary>
    /// Writes MainGame.Config as uncompressed XML; FileMode.Create truncates any existing file.
    /// </summary>
    public void SaveConfig() //private void SaveConfigData()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643779));
        str = Path.Combine(str, StringTable.GetString(-1576643733));
        FileStream output = new FileStream(str, FileMode.Create);
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.ConfigData));
        serializer.Serialize(output, MainGame.Config);
        output.Close();
    }

    /// <summary>
    /// When no config file exists, the in-memory MainGame.Config is written out instead, so the
    /// file exists on the next call and the current values stay in use.
    /// </summary>
    public void LoadConfig() //void LoadConfigData()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643779));
        str = Path.Combine(str, StringTable.GetString(-1576643733));
        if (File.Exists(str))
        {
            FileStream input = new FileStream(str, FileMode.Open);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(MainGame.ConfigData)); ;
            MainGame.Config = (MainGame.ConfigData)xmlSerializer.Deserialize(input);
            input.Close();
            return;
        }
        SaveConfig();
    }

    /// <summary>
    /// When the compressed file is missing, this returns without touching MainGame.Save, so the
    /// in-memory data stays in use.
    /// </summary>
    public void LoadProgress() //void LoadSaveData()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643779));
        str = Path.Combine(str, StringTable.GetString(-1576643716));
        //無かったらスルー初期化
        if (!File.Exists(str) )
        {
            return;
        }
        {
            FileStream _zipStream = new FileStream(str, FileMode.Open);
            DeflateStream zipStream = new DeflateStream(_zipStream, CompressionMode.Decompress);
            // The inflated bytes go to the input path plus a table suffix; FileMode.Create
            // overwrites any leftover file.
            FileStream forUnzipStream = new FileStream(str + StringTable.GetString(-1576643693), FileMode.Create);
            byte[] buffer = new byte[512];
            int count;
            do
            {
                // 読む(size不明)
                count = zipStream.Read(buffer, 0, buffer.Length);
                // レスポンスストリームに書き込む
                forUnzipStream.Write(buffer, 0, count);

            }
            while (count != 0);
            _zipStream.Close();
            zipStream.Close();
            forUnzipStream.Close();
        }


        //save dataのロード
        str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643779));
        str = Path.Combine(str, StringTable.GetString(-1576643682));
        // Deserializes from the path named by a separate table entry, and any open or XML error
        // propagates to the caller, since nothing here catches it.
        FileStream file = File.Open(str, FileMode.Open);
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.SaveData));
        MainGame.Save = (MainGame.SaveData)serializer.Deserialize(file);
        file.Close();


        if (File.Exists(str))
        {
            File.Delete(str);
        }
        //save dataを新しくロードするから
        MainGame.DataファイルをCheckする = false;
    }
    
    /// <summary>
    /// Uses the same write-then-deflate scheme as SaveProgress, for MainGame.DebugMenu, in the
    /// folder named by a different table entry.
    /// </summary>
    public void SaveDebugMenu()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643663));
        str = Path.Combine(str, StringTable.GetString(-1576643648));
        // 一応、アクセス出来ないときのために、すでに同じファイルがないか確認
        if (File.Exists(str))
        {
            File.Delete(str);
        }
        FileStream fsout;
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.DebugMenuData));
        // DebugMenuData をファイルに保存する
        fsout = File.Open(str, System.IO.FileMode.OpenOrCreate);
        serializer.Serialize(fsout, MainGame.DebugMenu);
        fsout.Close();

        //read file
        FileStream stream = new FileStream(str, FileMode.Open);

        // 圧縮時の一時ファイルが残ってたら(そうありえないけど)消す
        if (File.Exists(str))
        {
            File.Delete(str + StringTable.GetString(-1576643635));

        }
        // ファイルの作成(圧縮先のファイル)
        FileStream responseStream = new FileStream(str + StringTable.GetString(-1576643635), FileMode.CreateNew);
        DeflateStream zipStream = new DeflateStream(responseStream, CompressionMode.Compress);
        byte[] buffer = new byte[512];
        int read;
        do
        {
            // 圧縮元ファイルから512バイトづつ読む
            read = stream.Read(buffer, 0, buffer.Length);
            // 1回DEFLATEストリームに書き込む
            zipStream.Write(buffer, 0, read);
        }
        while (read != 0);
        // 最後の処理
        stream.Close();
        zipStream.Close();
        responseStream.Close();

        str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643627));
        // 圧縮ファイルが出来たので、削除
        if (File.Exists(str))
        {
            File.Delete(str);
        }
    }

    /// <summary>
    /// Mirrors LoadProgress for MainGame.DebugMenu and returns early, leaving it unchanged, when
    /// the compressed file is missing.
    /// </summary>
    public void LoadDebugMenu()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643663));
        str = Path.Combine(str, StringTable.GetString(-1576643602));
        //無かったらスルー初期化
        if (!File.Exists(str) )
        {
            return;
        }
        {
            FileStream _zipStream = new FileStream(str, FileMode.Open);
            DeflateStream zipStream = new DeflateStream(_zipStream, CompressionMode.Decompress);
            FileStream forUnzipStream = new FileStream(str + StringTable.GetString(-1576643693), FileMode.Create);
            byte[] buffer = new byte[512];
            int count;
            do
            {
                // 読む(size不明)
                count = zipStream.Read(buffer, 0, buffer.Length);
                // レスポンスストリームに書き込む
                forUnzipStream.Write(buffer, 0, count);

            }
            while (count != 0);
            _zipStream.Close();
            zipStream.Close();
            forUnzipStream.Close();
        }


        //data file load
        str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643663));
        str = Path.Combine(str, StringTable.GetString(-1576643592));
        // The file is opened read-only, then deleted once loaded.
        FileStream file = File.Open(str, FileMode.Open, System.IO.FileAccess.Read);
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.DebugMenuData));
        MainGame.DebugMenu = (MainGame.DebugMenuData)serializer.Deserialize(file);
        file.Close();


        if (File.Exists(str))
        {
            File.Delete(str);
        }
    }

    /// <summary>
    /// Writes MainGame.DebugMenu as plain XML with no compression; the delete before OpenOrCreate
    /// again keeps stale trailing bytes out.
    /// </summary>
    public void SaveDebugMenuUncompressed() //void SaveDebugMenuDefaultData()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643663));
        str = Path.Combine(str, StringTable.GetString(-1576641522));
        // 一応、アクセス出来ないときのために、すでに同じファイルがないか確認
        if (File.Exists(str))
        {
            File.Delete(str);
        }
        FileStream fsout;
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.DebugMenuData));
        // DebugMenuData をファイルに保存する
        fsout = File.Open(str, System.IO.FileMode.OpenOrCreate);
        serializer.Serialize(fsout, MainGame.DebugMenu);
        fsout.Close();
    }

    /// <summary>
    /// Reads the plain XML that SaveDebugMenuUncompressed writes; a missing file leaves
    /// MainGame.DebugMenu as it is.
    /// </summary>
    public void LoadDebugMenuUncompressed() //void LoadDebugMenuDefaultData()
    {
        string str = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576643663));
        str = Path.Combine(str, StringTable.GetString(-1576641522));
        if (!File.Exists(str))
        {
            return;
        }
        FileStream stream = File.Open( str, FileMode.Open, FileAccess.Read);
        XmlSerializer serializer = new XmlSerializer(typeof(MainGame.DebugMenuData));
        MainGame.DebugMenu = (MainGame.DebugMenuData)serializer.Deserialize(stream);
        stream.Close();
    }

    /// <summary>
    /// Writes MainGame.SeedHistory as one decimal number per line, encoded as UTF-16 and deflated,
    /// into a folder chosen by ScoreDisplayMode, in a file named from the player name, str and a
    /// table suffix.
    /// </summary>
    public void SaveRecords(string str)
    {
        string str2 = string.Empty;
        // If ScoreDisplayMode is neither Normal nor Endless, str2 stays empty and Path.Combine
        // returns just the file name, so the path is relative to the current directory.
        if( MainGame.ScoreDisplayMode == (MainGame.FillState.Normal) )
        {
            str2 = Path.Combine( StorageContainer.TitleLocation, StringTable.GetString( -1576637515 ) );
        }
        if( MainGame.ScoreDisplayMode == (MainGame.FillState.Endless) )
        {
            str2 = Path.Combine( StorageContainer.TitleLocation, StringTable.GetString( -1576637495 ) );
        }
        str2 = Path.Combine( str2, MainGame.Save.name + str + StringTable.GetString( -1576637472 ) );
        StringBuilder stringBuilder = new StringBuilder();
        for( int i = 0; i < MainGame.SeedHistory.Count; i++ )
        {
            stringBuilder.AppendLine( MainGame.SeedHistory[i].ToString() );
        }
        byte[] buffer = Encoding.Unicode.GetBytes( stringBuilder.ToString() );
        if( File.Exists( str2 ) )
        {
            File.Delete( str2 );
        }
        // The existing file is deleted first because CreateNew throws if the file exists.
        FileStream base_stream = new FileStream( str2, FileMode.CreateNew );
        // Since leaveOpen is true, base_stream must be closed separately, and the DeflateStream is
        // closed first so its last block reaches the file.
        DeflateStream deflate_stream = new DeflateStream( base_stream, CompressionMode.Compress, true );
        deflate_stream.Write( buffer, 0, buffer.Length );
        deflate_stream.Close();
        base_stream.Close();
    }

    /// <summary>
    /// Reads a record file back into MainGame.SeedHistory. Any failure sets DownloadFailed, so later
    /// calls do nothing until it is reset. str3 and flag are unused.
    /// </summary>
    public void LoadRecords(string str, string str2, string str3, int num, bool flag)
    {
        if( !MainGame.DownloadFailed )
        {
            try
            {
                string str4 = string.Empty;
                // num 0 and 1 pick the same folders that Normal and Endless pick in SaveRecords;
                // any other value leaves the path relative.
                if( num == 0 )
                {
                    str4 = Path.Combine( StorageContainer.TitleLocation, StringTable.GetString( -1576637515 ) );
                }
                if( num == 1 )
                {
                    str4 = Path.Combine( StorageContainer.TitleLocation, StringTable.GetString( -1576637495 ) );
                }
                // The name is str plus MainGame.ExtractScoreText(str2) plus the suffix, and it has
                // to match the name SaveRecords built for the file to be found.
                str4 = Path.Combine( str4, str + MainGame.ExtractScoreText( str2 ) + StringTable.GetString( -1576637472 ) );
                FileStream base_sr;
                base_sr = new FileStream( str4, FileMode.Open, System.IO.FileAccess.Read );
                DeflateStream zipStream = new DeflateStream( base_sr, CompressionMode.Decompress );
                MemoryStream forUnzipStream = new MemoryStream();
                for( ; ; )
                {
                    // Inflates byte by byte into memory; ReadByte returns -1 only at the end of
                    // the data.
                    int forByte = zipStream.ReadByte();
                    if( forByte == -1 ) break; // 終了条件はzipStreamがバイト型のキャストのContent外を返したら
                    forUnzipStream.WriteByte( (byte)forByte );
                }
                string str5 = Encoding.Unicode.GetString( forUnzipStream.ToArray(), 0, (int)forUnzipStream.Length );
                StringReader stringReader = new StringReader( str5 );
                int num2 = 0;
                // SeedHistory is cleared before parsing, so a line that uint.Parse rejects leaves
                // the list partly filled when the catch sets DownloadFailed.
                MainGame.SeedHistory.Clear();
                while( stringReader.Peek() > -1 )
                {
                    // Each line is expected to be a decimal uint, as SaveRecords writes it;
                    // anything else throws and is caught below.
                    MainGame.SeedHistory.Add( uint.Parse( stringReader.ReadLine() ) );
                    num2++;
                }
                stringReader.Close();
                base_sr.Close();
                forUnzipStream.Close();
                zipStream.Close();
            }
            catch
            {
                MainGame.DownloadFailed = true;
                MainGame.SetError( Dialog.LoadFailed );
            }
        }
    }
    #endregion
    /// <summary>
    /// Picks the first unused numbered file name, starting from 1, and saves the texture of
    /// MainGame.sceneTargetMain there as a BMP.
    /// </summary>
    public void SaveScreenshot()
    {
        string path = string.Empty;
        // path starts empty, so combining gives just the table entry, a location relative to the
        // current directory.
        path = System.IO.Path.Combine(path, StringTable.GetString(-1576641502));
        int num = 0;
        string str;
        do
        {
            num++;
            str = num.ToString();
            // One-digit and two-digit numbers get different table-string prefixes: 7 and 42 are
            // prefixed, while 123 is used as it is.
            if (str.Length == 2)
            {
                str = StringTable.GetString(-1576634946) + str;
            }
            if (str.Length == 1)
            {
                str = StringTable.GetString(-1576637024) + str;
            }
        }
        while(System.IO.File.Exists(path + str + StringTable.GetString(-1576641483)));
        path = path + str + StringTable.GetString(-1576641483);
        MainGame.sceneTargetMain.GetTexture().Save(path, ImageFileFormat.Bmp);
    }
}
