using System;

namespace _3DSTG
{
    /// <summary>
    /// The program's start: creates the game and runs it until it exits.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            using (MainGame game = new MainGame())
            {
                game.Run();
            }
        }
    }
}
