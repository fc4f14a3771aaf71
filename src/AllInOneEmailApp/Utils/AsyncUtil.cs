namespace AllInOneEmailApp.Utils
{
    public static class AsyncUtil
    {
        /// <summary>
        /// Subject of the error mail sent when the saved proxy file can't be read.
        /// </summary>
        public const string HttpErrorSubject = "Proxy file error";
    }
}
