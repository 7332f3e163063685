using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// VertexStream is internal to the game, so it is reached by reflection; a Vector3 is 12 bytes.
public class VertexStreamTests
{
    private static readonly Type Stream = typeof(ScreenLayout).Assembly.GetType("VertexStream");

    private static object Make(int bytes, int buffers) =>
        Activator.CreateInstance(Stream, new GraphicsDevice(new PresentationParameters()), bytes, buffers);

    private static object Call(object s, string name, params object[] args)
    {
        MethodInfo m = Stream.GetMethod(name);
        // Generic methods are closed over Vector3. The inner exception is rethrown so
        // Assert.Throws sees the ArgumentOutOfRangeException itself.
        try { return (m.IsGenericMethod ? m.MakeGenericMethod(typeof(Vector3)) : m).Invoke(s, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    [Fact]
    public void EachBufferOfTheRingKeepsItsOwnWriteOffset()
    {
        object s = Make(1200, 3);
        Vector3[] ten = new Vector3[10];
        object first = Call(s, "GetCurrent");
        // Offsets are in bytes, so after ten Vector3 (120 bytes) the next write starts at 120.
        Assert.Equal(0, Call(s, "AppendRange", ten, 0, 10));
        Assert.Equal(120, Call(s, "AppendRange", ten, 0, 10));
        Call(s, "Advance");
        Assert.NotSame(first, Call(s, "GetCurrent"));
        // The next buffer in the ring starts from its own offset of 0.
        Assert.Equal(0, Call(s, "AppendRange", ten, 0, 5));
        Call(s, "Advance");
        Call(s, "Advance");
        // Three advances on a ring of three return to the first buffer, whose offset of 240 was
        // kept.
        Assert.Same(first, Call(s, "GetCurrent"));
        Assert.Equal(240, Call(s, "Append", new object[] { ten }));
    }

    [Fact]
    public void AWriteThatWouldRunPastTheEndStartsAgainAtByteZero()
    {
        object s = Make(240, 2);
        Vector3[] ten = new Vector3[10];
        Assert.Equal(0, Call(s, "AppendRange", ten, 0, 10));
        Assert.Equal(120, Call(s, "AppendRange", ten, 0, 10));
        // 120 + 120 fills all 240 bytes, so one more Vector3 would overrun and the write wraps to
        // 0.
        Assert.Equal(0, Call(s, "AppendRange", ten, 0, 1));
    }

    [Fact]
    public void AWriteLargerThanTheBufferOrHalfOfALoneBufferIsRefused()
    {
        Vector3[] ten = new Vector3[10];
        Assert.Throws<ArgumentOutOfRangeException>(() => Call(Make(119, 2), "AppendRange", ten, 0, 10));
        // With a single buffer, 120 bytes in 239 is refused while 240 is accepted.
        Assert.Throws<ArgumentOutOfRangeException>(() => Call(Make(239, 1), "AppendRange", ten, 0, 10));
        Assert.Equal(0, Call(Make(240, 1), "AppendRange", ten, 0, 10));
    }
}
