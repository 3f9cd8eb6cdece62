/*
 * An exception that carries an AmtRedirectorWrapper IMR result code and a RemoteErrorStatus,
 * exposed through read-only properties.
 */
using System;

namespace RALSATOR.RemoteStack
{
    public class AmtRedirectorWrapperException : Exception
    {
        private readonly AmtRedirectorWrapper.IMRResult _imrResult;
        private readonly RemoteErrorStatus _errorStatus;

        /// <summary>
        /// With a message only, the result becomes the generic IMR_RES_ERROR and ErrorStatus keeps
        /// its default value.
        /// </summary>
        public AmtRedirectorWrapperException(string message)
            : base(message)
        {
            _imrResult = AmtRedirectorWrapper.IMRResult.IMR_RES_ERROR;
        }

        /// <summary>
        /// No message is passed to the base class, so Message is the default Exception text.
        /// </summary>
        public AmtRedirectorWrapperException(AmtRedirectorWrapper.IMRResult result, RemoteErrorStatus errorStatus)
        {
            _imrResult = result;
            _errorStatus = errorStatus;
        }

        public AmtRedirectorWrapper.IMRResult ImrResult
        {
            get { return _imrResult; }
        }

        public RemoteErrorStatus ErrorStatus
        {
            get { return _errorStatus; }
        }
    }
}
