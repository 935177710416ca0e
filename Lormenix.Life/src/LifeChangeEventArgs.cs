namespace Lormenix.Life
{
    /// <summary>
    /// Event data for the LifeChange event.
    /// </summary>
    public class LifeChangeEventArgs
    {
        /// <summary>
        /// Fixed at construction; handlers can read which change fired but cannot alter it.
        /// </summary>
        private LifeEvent le;
        /// <summary>
        /// Initializes a new instance of LifeChangeEventArgs.
        /// </summary>
        /// <param name="le">Life event.</param>
        public LifeChangeEventArgs(LifeEvent le)
        {
            // One instance is made per raise of LifeChange, so handlers never share event data.
            this.le = le;
        }
        /// <summary>
        /// Life event. 
        /// </summary>
        public LifeEvent Event
        {
            get { return le; }
        }
    }
}
