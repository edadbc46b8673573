namespace Sample
{
    /// <summary>
    /// Shared delegate types.
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// A popup callback without arguments.
        /// </summary>
        public delegate void SimpleMethod();
    }
}
