// Stand-in for SMO's FailedOperationException: what Backup and Restore throw when the work fails.
using System;

namespace Microsoft.SqlServer.Management.Smo
{
    public sealed class FailedOperationException : Exception
    {
        public FailedOperationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
