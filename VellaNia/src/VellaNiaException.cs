/*
 * Wraps a LORVILOR_ERROR_CODE in an exception whose message is either the code's name alone or a
 * description of the failing call, written as LORVILOR plus the method name, with each parameter
 * name paired with its supplied value.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using VellaNiaDll;

namespace VellaNia
{
    [Serializable]
    class VellaNiaException : Exception
    {
        public VellaNiaException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        
        public VellaNiaException(LORVILOR_ERROR_CODE errorCode)
            : base(errorCode.ToString()) {}

        public VellaNiaException(LORVILOR_ERROR_CODE errorCode, MethodBase callingMethod, object[] parameters)
            : base(CreateMessage(errorCode, callingMethod, parameters)) {}
        
        private static String CreateMessage(LORVILOR_ERROR_CODE errorCode, MethodBase callingMethod, object[] parameters)
        {
            var message = new StringBuilder();

            message.AppendLine("Error '" + errorCode + "' from call to ");
            message.Append("LORVILOR" + callingMethod.Name + "(");
            var parameterNames = callingMethod.GetParameters().Select(x => x.Name);
            var anyParameter = false;
            // Zip stops at the shorter sequence, so surplus values or parameter names are dropped,
            // and each pair ends with ", ".
            foreach (var namedParameter in parameterNames.Zip(parameters, (s, o) => String.Format("{0}={1}, ", s, o))) {
                message.Append(namedParameter);
                anyParameter = true;
            }
            if (anyParameter) {
                // Strips the trailing ", " left by the last pair, so "a=1, b=2, " becomes "a=1,
                // b=2"; with no pairs the output is just "()".
                message.Remove(message.Length - 2, 2);
            }
            message.Append(")");

            return message.ToString();
        }
    }
}
