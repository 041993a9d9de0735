/*
 * Describes one message carried in a response: text, numeric code, severity and an optional caught
 * exception. It is a plain data class, not an Exception subtype. Every constructor funnels into
 * the three-argument one, and the shorter ones default to no exception and Info kind. Code is
 * never set by a constructor and stays 0 unless assigned.
 */
namespace Utility.Comunication
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable]
    [DataContract()]
    public class MessageResponseException
    {
        private Exception exc;
        /// <summary>
        /// Included in data-contract serialization but excluded by XmlIgnore from XmlSerializer
        /// output.
        /// </summary>
        [DataMember()]
        [XmlIgnore()]
        public Exception InnerException
        {
            get { return exc; }
            set { exc = value; }
        }

        private string description;
        [DataMember()]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private int code;
        [DataMember()]
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        private ResponseKind kind;
        [DataMember()]
        public ResponseKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        /// <summary>
        /// Chain result: null description, Info kind, null InnerException, Code 0.
        /// </summary>
        public MessageResponseException() : this(null)
        {
        }

        public MessageResponseException(string description) : this(description, ResponseKind.Info)
        {
        }

        public MessageResponseException(string description, ResponseKind kindException)
            : this(null, description, kindException)
        {
        }

        public MessageResponseException(Exception exception, string description, ResponseKind kindException)
        {
            this.InnerException = exception;
            this.Kind = kindException;
            this.Description = description;
        }
    }
}
