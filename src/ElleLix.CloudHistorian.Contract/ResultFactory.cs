using System.Diagnostics;

namespace ElleLix.CloudHistorian.Contract
{
    public static class ResultFactory
    {
        /// <summary>
        /// Shorthand for MakeResult with both defaults: Success and error type 0.
        /// </summary>
        public static HistorianError MakeGoodResult()
        {
            return MakeResult();
        }

        /// <summary>
        /// The enum value is cast to ulong; the error type defaults to 0.
        /// </summary>
        public static HistorianError MakeResult(ErrorCode error = ErrorCode.Success, byte errorType = 0)
        {
            return new HistorianError
            {
                ErrorCode = (ulong) error,
                ErrorType = errorType
            };
        }

        /// <summary>
        ///     HistorianAccess may throw cross-server timeout exceptions when in the middle of an operation they realize that
        ///     they may not be able to complete it
        ///     in the given time allocation. In these cases even though HistorianAccess was able to return the result but because
        ///     they were slow it's still considered an error.
        ///     In all other circumstances if HistorianAccess throws an exception then it's an unrecoverable error. (i.e. we can
        ///     assume the error is severe).
        ///     That is why HistorianAccess errors are handled differently in this method.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorType"></param>
        /// <returns></returns>
        // ReSharper disable once InconsistentNaming
        public static HistorianError MakeResultFromHistorianAccessError(ulong errorCode, byte errorType)
        {
            // Debug.Assert runs only in debug builds; release builds let NumErrorType through
            // unchanged.
            Debug.Assert(errorType != (int) ErrorType.NumErrorType);

            // if we are in a state to notify upper layer that even though we were able to return some kind of HistorianAccess
            // error but we are still good, does not qualify as an error
            if (errorType == (int) ErrorType.HistorianAccess_NO)
                errorCode = (ulong) ErrorCode.Success;

            // Any nonzero errorType keeps the caller's code; type 0 has already been forced to
            // Success.
            return new HistorianError
            {
                ErrorCode = errorCode,
                ErrorType = errorType
            };
        }
    }
}
