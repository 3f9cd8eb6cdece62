using System;
using RALSATOR.UI;
using System.Resources;

namespace RALSATOR.UI
{
    /// <summary>
    /// This class is a specialized singleton for the Error messages
    /// </summary>
    public class ErrorMessagesResourceProxy
    {
        /// <summary>
        /// Null until Init is first called; later Init calls keep this same object.
        /// </summary>
        private static ErrorMessagesResourceProxy _instance;

        //Sometimes in the process the Resource string should not be translated, so you can implement another strategy
        //that just returns resourceName itself
        private IResourceStrategy _resourceStrategy;

        /// <summary>
        /// private constructor
        /// </summary>
        /// <param name="resourceStrategy"></param>
        private ErrorMessagesResourceProxy(IResourceStrategy resourceStrategy) { _resourceStrategy = resourceStrategy; }

        /// <summary>
        /// This method needs to be called once before accessing Instance.
        /// </summary>
        /// <param name="resourceStrategy"></param>
        public static void Init(IResourceStrategy resourceStrategy)
        {
            //We can't just set _instance to a new instance because _instance is cached by some classes. We can only update its
            //internal state.
            if (_instance == null)
                _instance = new ErrorMessagesResourceProxy(resourceStrategy);
            else
                _instance._resourceStrategy = resourceStrategy;
        }

        /// <summary>
        /// This property accesses the instance of the ErrorMessagesResourceProxy
        /// </summary>
        public static ErrorMessagesResourceProxy Instance
        {
            // Returns null if Init has not been called yet.
            get { return _instance; }
        }

        /// <summary>
        /// This method gets the Resource string 
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public string GetResourceString(string resourceName)
        {
            // Every lookup goes through the strategy most recently passed to Init.
            return _resourceStrategy.GetResourceString(resourceName);
        }

        /// <summary>
        /// This method gets the value at the key
        /// </summary>
        public string this[string resourceName]
        {
            get { return GetResourceString(resourceName); }
        }
                
        /// <summary>
        /// This method is used to format a specific format. It takes our resource label and an array of objects that make up the arguments for the formatting.
        /// It also catches a format exception and returns the unformatted string
        /// </summary>
        /// <param name="resourceName">Resource Label/Key</param>
        /// <param name="arg">Arguments for the formatting</param>
        /// <returns></returns>
        public string Format(string resourceName, params object[] arg)
        {
            // Example: a resource "Host {0}" with the argument "pc1" gives "Host pc1". A resource
            // "{0} on {1}" with only one argument makes string.Format throw. The unformatted text
            // is then returned.
            string str = GetResourceString(resourceName);
            string returnString = str;
            try
            {
                returnString = string.Format(str, arg);
            }
            catch (Exception)
            {
                //This catches a formatting exception, but just returns the unformatted string
            }
            return returnString;
        }
    }
}
