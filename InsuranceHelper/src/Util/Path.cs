namespace InsuranceHelper.Util
{
    public static class Path
    {
        /// <summary>
        /// The folder of the program's assembly, without a trailing separator.
        /// </summary>
        public static string GetDllPath()
        {
            return System.IO.Path.GetDirectoryName(typeof(Path).Assembly.Location);
        }
    }
}
