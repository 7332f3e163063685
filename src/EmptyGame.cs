/*
 * Declares a sealed XNA Game subclass with an empty constructor and no overrides, so an instance
 * behaves just like the base Game class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.VisualBasic.CompilerServices;
using System.IO.Compression;
using System.Runtime.Versioning;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input;

#pragma warning disable 219, 162

public sealed class EmptyGame : Game
{
    public EmptyGame()
    {
    }

}
