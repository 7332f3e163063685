using System;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Threading;

/// <summary>
/// Enforces a single instance of the application.
/// </summary>
internal sealed class SingleInstanceGuard
{
    /// <summary>
    /// The mutex is named, so every process that opens the same name shares it.
    /// </summary>
    private readonly Mutex mutex = new Mutex(false, StringTable.GetString(-1576643263));

    //--------------------------------------------------
    // Constructor - Destructor
    //--------------------------------------------------

    /// <summary>
    /// Initializes a SingleInstanceGuard object.
    /// </summary>
    public SingleInstanceGuard()
    {
        // A zero timeout tests the mutex without waiting; if another instance holds it,
        // construction throws.
        if (!mutex.WaitOne(0, false))
        {
            throw new ApplicationException(StringTable.GetString(-1576643241) + Environment.NewLine);
        }
    }

    /// <summary>
    /// Closes the mutex.
    /// </summary>
    ~SingleInstanceGuard()
    {
        // Releases the handle only when the object is finalized, so the guard must stay referenced
        // for the life of the program.
        mutex.Close();
    }
}
