using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static partial class IntegrityChecker
{
    private static ChecksumState state = new ChecksumState();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long ComputeKey()
    {
        // Callers from another assembly or from an unexpected stack frame get a fixed constant
        // rather than the real key.
        bool untrusted = Assembly.GetCallingAssembly() != typeof(IntegrityChecker).Assembly || !IntegrityChecker.IsCallerTrusted();
        if (untrusted)
        {
            return 5038234971328056794L;
        }
        long result;
        lock (state)
        {
            // A stored value of zero means not computed yet; the hash is built once and then
            // reused.
            long key = state.arx();
            if (key == 0L)
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                List<byte> list = new List<byte>();
                AssemblyName name = executingAssembly.GetName();
                byte[] publicKeyToken = name.GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length == 0)
                {
                    publicKeyToken = null;
                }
                if (publicKeyToken != null)
                {
                    list.AddRange(publicKeyToken);
                }
                // The input covers the public key token (if any), the UTF-16 name, and the
                // interleaved bytes of the type token and seed, so changing any of them changes
                // the key.
                list.AddRange(Encoding.Unicode.GetBytes(name.Name));
                int typeToken = IntegrityChecker.GetToken(typeof(IntegrityChecker));
                int seed = IntegrityChecker.SeedProvider.asb();
                list.Add((byte)(typeToken >> 24));
                list.Add((byte)(seed >> 16));
                list.Add((byte)(typeToken >> 8));
                list.Add((byte)seed);
                list.Add((byte)(typeToken >> 16));
                list.Add((byte)(seed >> 8));
                list.Add((byte)typeToken);
                list.Add((byte)(seed >> 24));
                int count = list.Count;
                ulong hash = 0UL;
                // Each input byte is cleared after it is mixed in, so the list holds no key input
                // once the loop ends.
                for (int i = 0; i != count; i++)
                {
                    hash += (ulong)list[i];
                    hash += hash << 20;
                    hash ^= hash >> 12;
                    list[i] = 0;
                }
                // Final avalanche steps; the arithmetic is unchecked ulong and wraps on overflow.
                hash += hash << 6;
                hash ^= hash >> 22;
                hash += hash << 30;
                key = (long)hash;
                key ^= -8963407912768618911L;
                state.arx(key);
            }
            result = key;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsCallerTrusted()
    {
        return IntegrityChecker.CheckCallerFrame();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool CheckCallerFrame()
    {
        StackTrace stackTrace = new StackTrace();
        // Frame 3 is the method three calls above this one; it must belong to this assembly and
        // not be a runtime reflection frame.
        StackFrame frame = stackTrace.GetFrame(3);
        MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
        Type type = (methodBase == null) ? null : methodBase.DeclaringType;
        return type != typeof(RuntimeMethodHandle) && type != null && type.Assembly == typeof(IntegrityChecker).Assembly;
    }

    private static int GetToken(Type type)
    {
        return type.MetadataToken;
    }

    private sealed partial class ChecksumState
    {
        internal ChecksumState()
        {
            arx(0L);
        }

        private int arv;

        private int arw;
    }

    private sealed partial class SeedProvider
    {
        public SeedProvider()
        {
        }
    }

    private sealed class FrameProbe
    {
        public FrameProbe()
        {
        }
    }

    private sealed class TypeTokenProbe
    {
        public TypeTokenProbe()
        {
        }
    }

    private sealed class ProbeInfo
    {
        public ProbeInfo()
        {
        }
    }

    private sealed partial class KeyDerivation
    {
        public KeyDerivation()
        {
        }
    }

    private sealed class ProbeDerivation
    {
        public ProbeDerivation()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeSeed()
        {
            // Untrusted callers get a fixed constant seed, as in ComputeKey.
            bool untrusted = Assembly.GetCallingAssembly() != typeof(IntegrityChecker.ProbeDerivation).Assembly || !IntegrityChecker.IsCallerTrusted();
            if (untrusted)
            {
                return 1106695601;
            }
            return IntegrityChecker.de.ary(IntegrityChecker.GetToken(typeof(IntegrityChecker.ProbeDerivation)), IntegrityChecker.de.asa(IntegrityChecker.de.arz(IntegrityChecker.GetToken(typeof(IntegrityChecker.KeyDerivation)), IntegrityChecker.GetToken(typeof(IntegrityChecker.SeedProvider))), IntegrityChecker.de.asa(IntegrityChecker.GetToken(typeof(IntegrityChecker.TypeTokenProbe)) ^ 1412178127, IntegrityChecker.KeyDerivation.asf())));
        }
    }
}
