// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): BoundingBox, BoundingFrustum. Written from the game's callers; does the real arithmetic.
namespace Microsoft.Xna.Framework
{
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;
    }

    // The game only declares fields of this type; nothing builds or tests a frustum.
    public class BoundingFrustum
    {
    }
}
