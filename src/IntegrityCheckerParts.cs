// The members of IntegrityChecker that the first commit calls but does not hold. They get only the plainest
// bodies their callers' types need: the string resource they guard is missing and nothing here decodes it.
internal static partial class IntegrityChecker
{
    private sealed partial class ChecksumState
    {
        internal long arx()
        {
            return 0L;
        }

        internal void arx(long value)
        {
        }
    }

    private sealed partial class SeedProvider
    {
        internal static int asb()
        {
            return 0;
        }
    }

    private sealed partial class KeyDerivation
    {
        internal static int asf()
        {
            return 0;
        }
    }

    private static class de
    {
        internal static int ary(int a, int b)
        {
            return 0;
        }

        internal static int arz(int a, int b)
        {
            return 0;
        }

        internal static int asa(int a, int b)
        {
            return 0;
        }
    }
}
