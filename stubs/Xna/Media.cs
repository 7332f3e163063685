// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Media): the namespace only. The game imports it but
// calls nothing from it, so MediaPlayer is here only so that `using Microsoft.Xna.Framework.Media;`
// resolves; it has no members.
namespace Microsoft.Xna.Framework.Media
{
    public static class MediaPlayer
    {
    }
}
