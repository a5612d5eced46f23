using System.Collections.Generic;

namespace ClassLib_Utilities
{
    /// <summary>
    /// This class is a singleton that holds a list of centralized systemwide alarms that have the 
    /// highest (and therefore can override previous) priority and thus can be used as feedback
    /// to the user regardless of what process produced them.  To use it,
    /// add to its Alarm list.
    /// </summary>
    public class clsAlertQueue
    {
        /// <summary>
        /// Used to verify that only one instance of this class is in the program
        /// </summary>
        public static clsAlertQueue Instance
        {
            // There is one shared instance, created by the static initializer. The private
            // constructor stops any other being made.
            get { return instance; }
        }

        /// <summary>
        /// Singleton instance of this class
        /// </summary>
        private static clsAlertQueue instance = new clsAlertQueue();

        /// <summary>
        /// The list of alarms in the program
        /// </summary>
        public List<string> AlertMessages
        {
            get { return alertMessages; }
        }
        /// <summary>
        /// Every caller reads and adds to this same list instance. Entries stay until some caller
        /// removes them.
        /// </summary>
        private List<string> alertMessages = new List<string>();

        /// <summary>
        /// Default constructor
        /// </summary>
        private clsAlertQueue() 
        {
        }
    }
}
