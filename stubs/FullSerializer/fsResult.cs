// Stand-in for FullSerializer's fsResult: success, or failure with its message.
using System;

namespace FullSerializer
{
    public struct fsResult
    {
        private readonly string error;

        internal static readonly fsResult Success = new fsResult(null);

        private fsResult(string error)
        {
            this.error = error;
        }

        internal static fsResult Fail(string message)
        {
            return new fsResult(message ?? "failed");
        }

        // Throws on a failure; this stand-in raises no warnings.
        public fsResult AssertSuccessWithoutWarnings()
        {
            if (error != null)
            {
                throw new Exception(error);
            }
            return this;
        }
    }
}
