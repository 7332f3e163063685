// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.GamerServices): the namespace only. The game imports
// it but calls nothing from it, so Guide is here only so that
// `using Microsoft.Xna.Framework.GamerServices;` resolves; it has no members.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
    }
}
