namespace Boersenlupe
{
    /// <summary>
    /// Hält die Listener und benachrichtigt sie, wenn neue Daten geladen wurden
    /// </summary>
    public abstract class AbstractShareEvaluation
    {
        public delegate void listener();

        public listener listeners;

        /// <summary>
        /// informs all registered listeners about new data
        /// </summary>
        protected void broadcast()
        {
            if (listeners != null) listeners();
        }
    }
}
