namespace ElleLix.CloudHistorian.Contract
{
    /// <summary>
    /// The historian-access error type that ResultFactory receives with an error code. Type 0 is
    /// no error; NumErrorType counts the types and is never a type itself.
    /// </summary>
    public enum ErrorType
    {
        HistorianAccess_NO = 0,
        NumErrorType
    }
}
